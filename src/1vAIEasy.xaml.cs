/*
 * A Windows Phone page that runs a tic-tac-toe game in which the player places X and the computer
 * answers with O on a random empty cell. Each click on a cell goes through Tag, which marks X,
 * checks for a win or a full board, then makes the computer's move and checks again. Conditions
 * scans the board's button contents and records the result in the shared winner field, and space
 * counts the marks placed. Refresh returns all of this state to the start for a new game.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace ticTacToe
{
    public partial class _1vAIEasy : PhoneApplicationPage
    {
        /// <summary>
        /// Number of marks on the board, X and O together; 9 means the board is full.
        /// </summary>
        int space;
        /// <summary>
        /// Result kept between moves: -1 none, 1 X won, 0 O won. Only Refresh sets it back to -1.
        /// </summary>
        int winner = -1;

        /// <summary>
        /// One Random shared by all moves, so the computer's picks come from a single sequence.
        /// </summary>
        private System.Random r = new System.Random();

        // Constructor
        public _1vAIEasy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks each of the eight lines (three rows, three columns, two diagonals) for three X
        /// and then for three O, and returns winner. It never sets winner to -1 itself, so with no
        /// complete line it returns the value left from earlier.
        /// </summary>
        private int Conditions()
        {

            //X
            if (space00.Content.ToString() == "X" && space01.Content.ToString() == "X" && space02.Content.ToString() == "X")
            {
                winner = 1;
            }
            if (space10.Content.ToString() == "X" && space11.Content.ToString() == "X" && space12.Content.ToString() == "X")
            {
                winner = 1;
            }
            if (space20.Content.ToString() == "X" && space21.Content.ToString() == "X" && space22.Content.ToString() == "X")
            {
                winner = 1;
            }
            if (space00.Content.ToString() == "X" && space10.Content.ToString() == "X" && space20.Content.ToString() == "X")
            {
                winner = 1;
            }
            if (space01.Content.ToString() == "X" && space11.Content.ToString() == "X" && space21.Content.ToString() == "X")
            {
                winner = 1;
            }
            if (space02.Content.ToString() == "X" && space12.Content.ToString() == "X" && space22.Content.ToString() == "X")
            {
                winner = 1;
            }
            if (space00.Content.ToString() == "X" && space11.Content.ToString() == "X" && space22.Content.ToString() == "X")
            {
                winner = 1;
            }
            if (space02.Content.ToString() == "X" && space11.Content.ToString() == "X" && space20.Content.ToString() == "X")
            {
                winner = 1;
            }
            //O
            if (space00.Content.ToString() == "O" && space01.Content.ToString() == "O" && space02.Content.ToString() == "O")
            {
                winner = 0;
            }
            if (space10.Content.ToString() == "O" && space11.Content.ToString() == "O" && space12.Content.ToString() == "O")
            {
                winner = 0;
            }
            if (space20.Content.ToString() == "O" && space21.Content.ToString() == "O" && space22.Content.ToString() == "O")
            {
                winner = 0;
            }
            if (space00.Content.ToString() == "O" && space10.Content.ToString() == "O" && space20.Content.ToString() == "O")
            {
                winner = 0;
            }
            if (space01.Content.ToString() == "O" && space11.Content.ToString() == "O" && space21.Content.ToString() == "O")
            {
                winner = 0;
            }
            if (space02.Content.ToString() == "O" && space12.Content.ToString() == "O" && space22.Content.ToString() == "O")
            {
                winner = 0;
            }
            if (space00.Content.ToString() == "O" && space11.Content.ToString() == "O" && space22.Content.ToString() == "O")
            {
                winner = 0;
            }
            if (space02.Content.ToString() == "O" && space11.Content.ToString() == "O" && space20.Content.ToString() == "O")
            {
                winner = 0;
            }
            return winner;
        }

        /// <summary>
        /// Disables all nine cells, so no clicks reach Tag after a game ends until Refresh
        /// re-enables them.
        /// </summary>
        private void lockButtons()
        {
            space00.IsEnabled = false;
            space01.IsEnabled = false;
            space02.IsEnabled = false;
            space10.IsEnabled = false;
            space11.IsEnabled = false;
            space12.IsEnabled = false;
            space20.IsEnabled = false;
            space21.IsEnabled = false;
            space22.IsEnabled = false;
        }
        private void unlockButtons()
        {
            space00.IsEnabled = true;
            space01.IsEnabled = true;
            space02.IsEnabled = true;
            space10.IsEnabled = true;
            space11.IsEnabled = true;
            space12.IsEnabled = true;
            space20.IsEnabled = true;
            space21.IsEnabled = true;
            space22.IsEnabled = true;
        }

        /// <summary>
        /// Click handler for every cell: the player's move and the computer's reply both happen
        /// within one click.
        /// </summary>
        private void Tag(object sender, RoutedEventArgs e)
        {
            // A click on an occupied cell is ignored and not counted.
            if ((sender as Button).Content.ToString() != "") return;
            (sender as Button).Content = "X";
            space++;

            // Tested before the draw check, so an X win on the ninth mark is reported as a win,
            // not a draw.
            if (Conditions() == 1)
            {
                Winner.Text = "You win the game";
                lockButtons();
                return;
            }

            // X always moves first, so counts after an X move are odd (1, 3, 5, 7, 9). Only an X
            // move can fill the board, which is why no draw check follows the computer's move.
            if (space == 9)
            {
                Winner.Text = "Draw";
                lockButtons();
                return;
            }
            Button cell;
            // Draws squares until it finds an empty one. Here space is at most 7, so the space !=
            // 9 test is always true and the loop ends only on an empty cell. For example, at space
            // 7 two cells are free, so each draw hits one with chance 2/9.
            do
            {
                // The upper bound is exclusive, so square is 1 to 9. Squares are numbered row by
                // row, e.g. 5 is the centre.
                int square = r.Next(1, 10);
                

                switch (square)
                {
                    case 1: cell = space00; break;
                    case 2: cell = space01; break;
                    case 3: cell = space02; break;
                    case 4: cell = space10; break;
                    case 5: cell = space11; break;
                    case 6: cell = space12; break;
                    case 7: cell = space20; break;
                    case 8: cell = space21; break;
                    case 9: cell = space22; break;
                    default: cell = null; break;
                }
            } while (cell.Content.ToString() != "" && space != 9);

            if (cell.Content.ToString() != "") return;
            cell.Content = "O";
            space++;

            // Only O is checked here because X's position has not changed since the last check.
            if (Conditions() == 0)
            {
                Winner.Text = "Computer wins the game";
                lockButtons();
            }
            
        }

        /// <summary>
        /// Restores the starting state. Resetting winner matters because Conditions never clears
        /// it, so a finished game's result would otherwise carry into the next game.
        /// </summary>
        private void Refresh(object sender, RoutedEventArgs e)
        {
            space = 0;

            Winner.Text = "";
            winner = -1;
            unlockButtons();

            space00.Content = "";
            space01.Content = "";
            space02.Content = "";
            space10.Content = "";
            space11.Content = "";
            space12.Content = "";
            space20.Content = "";
            space21.Content = "";
            space22.Content = "";

        }
    }
}
