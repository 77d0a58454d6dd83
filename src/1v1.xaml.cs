/*
 * Runs a two-player tic-tac-toe game on one device, using nine buttons whose two-digit names give
 * row and column. Each tap goes through Tag, which writes X or O into an empty button, flips the
 * turn and counts filled cells. It then asks Conditions for a completed line and locks the grid on
 * a win or after nine marks. Refresh resets the shared fields winner, turn and space, then clears
 * and unlocks every button, so each new game starts with X.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace ticTacToe
{
    public partial class Page1 : PhoneApplicationPage
    {
        /// <summary>
        /// winner stays -1 until Conditions finds a full line (1 for X, 0 for O); turn is 1 when X
        /// moves next and 0 when O does.
        /// </summary>
        int winner = -1, turn = 1;
        Random r = new Random();
        public Page1()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Tests the eight lines (three rows, three columns, two diagonals) for X and then for O.
        /// It only ever sets winner and never clears it, so it returns -1 while no line is full and
        /// keeps a found result until Refresh resets the field.
        /// </summary>
        private int Conditions()
        {
            if (space00.Content.ToString() == "X" && space01.Content.ToString() == "X" && space02.Content.ToString() == "X")
                winner = 1;

            if (space10.Content.ToString() == "X" && space11.Content.ToString() == "X" && space12.Content.ToString() == "X")
                winner = 1;
            
            if (space20.Content.ToString() == "X" && space21.Content.ToString() == "X" && space22.Content.ToString() == "X")
                winner = 1;
                        
            if (space00.Content.ToString() == "X" && space10.Content.ToString() == "X" && space20.Content.ToString() == "X")
                winner = 1;
            
            if (space01.Content.ToString() == "X" && space11.Content.ToString() == "X" && space21.Content.ToString() == "X")
                winner = 1;
            
            if (space02.Content.ToString() == "X" && space12.Content.ToString() == "X" && space22.Content.ToString() == "X")
                winner = 1;
                        
            if (space00.Content.ToString() == "X" && space11.Content.ToString() == "X" && space22.Content.ToString() == "X")
                winner = 1;
            
            if (space02.Content.ToString() == "X" && space11.Content.ToString() == "X" && space20.Content.ToString() == "X")
                winner = 1;
            


            // O lines are tested after X lines, so if both were full the O result would be the one
            // returned.
            if (space00.Content.ToString() == "O" && space01.Content.ToString() == "O" && space02.Content.ToString() == "O")
                winner = 0;

            if (space10.Content.ToString() == "O" && space11.Content.ToString() == "O" && space12.Content.ToString() == "O")
                winner = 0;

            if (space20.Content.ToString() == "O" && space21.Content.ToString() == "O" && space22.Content.ToString() == "O")
                winner = 0;

            if (space00.Content.ToString() == "O" && space10.Content.ToString() == "O" && space20.Content.ToString() == "O")
                winner = 0;

            if (space01.Content.ToString() == "O" && space11.Content.ToString() == "O" && space21.Content.ToString() == "O")
                winner = 0;

            if (space02.Content.ToString() == "O" && space12.Content.ToString() == "O" && space22.Content.ToString() == "O")
                winner = 0;

            if (space00.Content.ToString() == "O" && space11.Content.ToString() == "O" && space22.Content.ToString() == "O")
                winner = 0;

            if (space02.Content.ToString() == "O" && space11.Content.ToString() == "O" && space20.Content.ToString() == "O")
                winner = 0;
            return winner;
        }

        /// <summary>
        /// Disabling every cell ends the game; only Refresh turns them back on, through
        /// unlockButtons.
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
        /// Counts marks placed in the current game; reaching 9 with no winner means the board is
        /// full, which is a draw.
        /// </summary>
        int space = 0;
        private void Tag(object sender, RoutedEventArgs e)
        {
            // A filled cell is ignored, so its mark stays and the turn does not pass to the other
            // player.
            if ((sender as Button).Content.ToString() != "")
                return;
            if (turn == 1)
            {
                (sender as Button).Content = "X";
                space++;
                turn = 0;
            }
            else
            {
                (sender as Button).Content = "O";
                space++;
                turn = 1;
            }
            // Win checks come before the draw check, so a ninth mark that completes a line reports
            // a win. For example, X's fifth mark is the ninth overall; if it finishes a row, the
            // text reads "X wins the game", not "Draw".
            if (Conditions() == 1)
            {
                Winner.Text = "X wins the game";
                lockButtons();
            }
            else if (Conditions() == 0)
            {
                Winner.Text = "O wins the game";
                lockButtons();
            }
            else if (space == 9)
            {
                Winner.Text = "Draw";
                lockButtons();
            }
        }
        /// <summary>
        /// Clears the counters and puts turn back to 1 so X opens the next game, then re-enables
        /// and empties all nine cells.
        /// </summary>
        private void Refresh(object sender, RoutedEventArgs e)
        {
            space = 0;
            Winner.Text = "";
            winner = -1;
            turn = 1;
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
