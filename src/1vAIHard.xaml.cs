/*
 * Runs a single-player tic-tac-toe page where the human places X on a grid of nine buttons and the
 * computer answers with O. Each button press goes through Tag, which marks the cell, asks
 * Conditions whether X has a line and checks for a full board. Then the computer moves: AIattack
 * completes an O line if it can, otherwise AIdefense blocks an X line, otherwise a random empty
 * cell is chosen. The shared fields space (cells filled) and winner (-1 none, 1 X, 0 O) carry
 * state between these calls, and Refresh clears the grid and both fields for a new game. Every
 * cell button must hold a non-null Content, since all checks call Content.ToString() and compare
 * it to "", "X" or "O".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace ticTacToe
{
    public partial class _1vAIHard : PhoneApplicationPage
    {
        /// <summary>
        /// space counts filled cells from 0 to 9, and every method that writes a mark raises it by
        /// one, so it must grow by exactly one per placed X or O for the draw test in Tag to hold.
        /// winner is -1 while no line is found, 1 once three X are in a line and 0 once three O
        /// are, and it keeps that value until Refresh.
        /// </summary>
        int space = 0, winner = -1;
        /// <summary>
        /// One generator is reused for every random fallback move the computer makes in Tag.
        /// </summary>
        Random r = new Random();

        /// <summary>
        /// InitializeComponent loads the page layout that provides the cell buttons and the Winner
        /// text block, so it must run before any handler touches them.
        /// </summary>
        public _1vAIHard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Looks for a line where O already holds two cells and the third is empty. If it finds
        /// one, it writes O there, adds one to space and returns 1; otherwise it changes nothing
        /// and returns 0. The branches cover each two-of-three pattern of the three rows, three
        /// columns and two diagonals, 24 in all, and only the first match in source order is
        /// played. For example, with O on space00 and space01 and space02 empty, the first branch
        /// puts O on space02 and completes the top row.
        /// </summary>
        private int AIattack()
        {
            if (space00.Content.ToString() == "O" && space01.Content.ToString() == "O" && space02.Content.ToString() == "")
            {
                space02.Content = "O";
                space++;
                return 1;
            }
            else if (space10.Content.ToString() == "O" && space11.Content.ToString() == "O" && space12.Content.ToString() == "")
            {
                space12.Content = "O";
                space++;
                return 1;
            }
            else if (space20.Content.ToString() == "O" && space21.Content.ToString() == "O" && space22.Content.ToString() == "")
            {
                space22.Content = "O";
                space++;
                return 1;
            }
            else if (space00.Content.ToString() == "O" && space10.Content.ToString() == "O" && space20.Content.ToString() == "")
            {
                space20.Content = "O";
                space++;
                return 1;
            }
            else if (space01.Content.ToString() == "O" && space11.Content.ToString() == "O" && space21.Content.ToString() == "")
            {
                space21.Content = "O";
                space++;
                return 1;
            }
            else if (space02.Content.ToString() == "O" && space12.Content.ToString() == "O" && space22.Content.ToString() == "")
            {
                space22.Content = "O";
                space++;
                return 1;
            }
            else if (space00.Content.ToString() == "O" && space11.Content.ToString() == "O" && space22.Content.ToString() == "")
            {
                space22.Content = "O";
                space++;
                return 1;
            }
            else if (space02.Content.ToString() == "O" && space11.Content.ToString() == "O" && space20.Content.ToString() == "")
            {
                space20.Content = "O";
                space++;
                return 1;
            }
            else if (space00.Content.ToString() == "O" && space02.Content.ToString() == "O" && space01.Content.ToString() == "")
            {
                space01.Content = "O";
                space++;
                return 1;
            }
            else if (space01.Content.ToString() == "O" && space02.Content.ToString() == "O" && space00.Content.ToString() == "")
            {
                space00.Content = "O";
                space++;
                return 1;
            }//linie 2
            else if (space10.Content.ToString() == "O" && space12.Content.ToString() == "O" && space11.Content.ToString() == "")
            {
                space11.Content = "O";
                space++;
                return 1;
            }
            else if (space11.Content.ToString() == "O" && space12.Content.ToString() == "O" && space10.Content.ToString() == "")
            {
                space10.Content = "O";
                space++;
                return 1;
            }//linie 3
            else if (space20.Content.ToString() == "O" && space22.Content.ToString() == "O" && space21.Content.ToString() == "")
            {
                space21.Content = "O";
                space++;
                return 1;
            }
            else if (space22.Content.ToString() == "O" && space21.Content.ToString() == "O" && space20.Content.ToString() == "")
            {
                space20.Content = "O";
                space++;
                return 1;
            }//coloana 1
            else if (space00.Content.ToString() == "O" && space20.Content.ToString() == "O" && space10.Content.ToString() == "")
            {
                space10.Content = "O";
                space++;
                return 1;
            }
            else if (space20.Content.ToString() == "O" && space10.Content.ToString() == "O" && space00.Content.ToString() == "")
            {
                space00.Content = "O";
                space++;
                return 1;
            }//coloana 2


            else if (space01.Content.ToString() == "O" && space21.Content.ToString() == "O" && space11.Content.ToString() == "")
            {
                space11.Content = "O";
                space++;
                return 1;
            }
            else if (space21.Content.ToString() == "O" && space11.Content.ToString() == "O" && space01.Content.ToString() == "")
            {
                space01.Content = "O";
                space++;
                return 1;
            }//coloana 3
            else if (space02.Content.ToString() == "O" && space22.Content.ToString() == "O" && space12.Content.ToString() == "")
            {
                space12.Content = "O";
                space++;
                return 1;
            }
            else if (space22.Content.ToString() == "O" && space12.Content.ToString() == "O" && space02.Content.ToString() == "")
            {
                space02.Content = "O";
                space++;
                return 1;
            }//diagonala
            else if (space00.Content.ToString() == "O" && space22.Content.ToString() == "O" && space11.Content.ToString() == "")
            {
                space11.Content = "O";
                space++;
                return 1;
            }
            else if (space22.Content.ToString() == "O" && space11.Content.ToString() == "O" && space00.Content.ToString() == "")
            {
                space00.Content = "O";
                space++;
                return 1;
            }
            else if (space02.Content.ToString() == "O" && space20.Content.ToString() == "O" && space11.Content.ToString() == "")
            {
                space11.Content = "O";
                space++;
                return 1;
            }
            else if (space20.Content.ToString() == "O" && space11.Content.ToString() == "O" && space02.Content.ToString() == "")
            {
                space02.Content = "O";
                space++;
                return 1;
            }
            else
                return 0;
        }

        /// <summary>
        /// Has the same shape as AIattack but matches two X in a line with the third cell empty and
        /// puts O there to block it, returning 1, or returns 0 with the board unchanged. Tag calls
        /// it only when AIattack found no winning move, so a win for O is preferred over a block.
        /// When the player threatens two lines at once, the branch that comes first in source order
        /// decides which threat is blocked.
        /// </summary>
        private int AIdefense()
        {
            // The anti-diagonal is tested first: X on space20 and space11 with space02 empty gives
            // O on space02 before any row or column is tried.
            if (space20.Content.ToString() == "X" && space11.Content.ToString() == "X" && space02.Content.ToString() == "")
            {
                space02.Content = "O";
                space++;
                return 1;
            }
            else if (space00.Content.ToString() == "X" && space01.Content.ToString() == "X" && space02.Content.ToString() == "")
            {
                space02.Content = "O";
                space++;
                return 1;

            }
            else if (space10.Content.ToString() == "X" && space11.Content.ToString() == "X" && space12.Content.ToString() == "")
            {
                space12.Content = "O";
                space++;
                return 1;

            }
            else if (space20.Content.ToString() == "X" && space21.Content.ToString() == "X" && space22.Content.ToString() == "")
            {
                space22.Content = "O";
                space++;
                return 1;

            }
            else if (space00.Content.ToString() == "X" && space10.Content.ToString() == "X" && space20.Content.ToString() == "")
            {
                space20.Content = "O";
                space++;
                return 1;

            }
            else if (space01.Content.ToString() == "X" && space11.Content.ToString() == "X" && space21.Content.ToString() == "")
            {
                space21.Content = "O";
                space++;
                return 1;

            }
            else if (space02.Content.ToString() == "X" && space12.Content.ToString() == "X" && space22.Content.ToString() == "")
            {
                space22.Content = "O";
                space++;
                return 1;

            }
            else if (space00.Content.ToString() == "X" && space11.Content.ToString() == "X" && space22.Content.ToString() == "")
            {
                space22.Content = "O";
                space++;
                return 1;

            }
            else if (space02.Content.ToString() == "X" && space11.Content.ToString() == "X" && space20.Content.ToString() == "")
            {
                space20.Content = "O";
                space++;
                return 1;

            }
            else if (space00.Content.ToString() == "X" && space02.Content.ToString() == "X" && space01.Content.ToString() == "")
            {
                space01.Content = "O";
                space++;
                return 1;

            }
            else if (space01.Content.ToString() == "X" && space02.Content.ToString() == "X" && space00.Content.ToString() == "")
            {
                space00.Content = "O";
                space++;
                return 1;

            }//linie2
            else if (space10.Content.ToString() == "X" && space12.Content.ToString() == "X" && space11.Content.ToString() == "")
            {
                space11.Content = "O";
                space++;
                return 1;

            }
            else if (space11.Content.ToString() == "X" && space12.Content.ToString() == "X" && space10.Content.ToString() == "")
            {
                space10.Content = "O";
                space++;
                return 1;

            }//linie3
            else if (space20.Content.ToString() == "X" && space22.Content.ToString() == "X" && space21.Content.ToString() == "")
            {
                space21.Content = "O";
                space++;
                return 1;

            }
            else if (space22.Content.ToString() == "X" && space21.Content.ToString() == "X" && space20.Content.ToString() == "")
            {
                space20.Content = "O";
                space++;
                return 1;

            }//coloana 1
            else if (space00.Content.ToString() == "X" && space20.Content.ToString() == "X" && space10.Content.ToString() == "")
            {
                space10.Content = "O";
                space++;
                return 1;

            }
            else if (space20.Content.ToString() == "X" && space10.Content.ToString() == "X" && space00.Content.ToString() == "")
            {
                space00.Content = "O";
                space++;
                return 1;

            }//coloana 2
            else if (space01.Content.ToString() == "X" && space21.Content.ToString() == "X" && space11.Content.ToString() == "")
            {
                space11.Content = "O";
                space++;
                return 1;

            }
            else if (space21.Content.ToString() == "X" && space11.Content.ToString() == "X" && space01.Content.ToString() == "")
            {
                space01.Content = "O";
                space++;
                return 1;

            }//coloana 3
            else if (space02.Content.ToString() == "X" && space22.Content.ToString() == "X" && space12.Content.ToString() == "")
            {
                space12.Content = "O";
                space++;
                return 1;

            }
            else if (space22.Content.ToString() == "X" && space12.Content.ToString() == "X" && space02.Content.ToString() == "")
            {
                space02.Content = "O";
                space++;
                return 1;

            }//diagonala
            else if (space00.Content.ToString() == "X" && space22.Content.ToString() == "X" && space11.Content.ToString() == "")
            {
                space11.Content = "O";
                space++;
                return 1;

            }
            else if (space22.Content.ToString() == "X" && space11.Content.ToString() == "X" && space00.Content.ToString() == "")
            {
                space00.Content = "O";
                space++;
                return 1;

            }
            else if (space02.Content.ToString() == "X" && space20.Content.ToString() == "X" && space11.Content.ToString() == "")
            {
                space11.Content = "O";
                space++;
                return 1;

            }
            else
                return 0;
        }


        /// <summary>
        /// Scans the eight lines for three equal marks, records the result in the field winner and
        /// returns it. Nothing here sets winner back to -1, so once a line has been found the value
        /// sticks until Refresh.
        /// </summary>
        private int Conditions()
        {
            // Each test is a separate if rather than else-if, so every line is examined even after
            // an earlier match.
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


            // O lines are checked after X lines, so if both sides somehow held a line, 0 would be
            // the value left.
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

            // Returns -1 only when no line is complete and winner has not been set since the last
            // reset.
            return winner;
        }//verifica daca este un castigator

        /// <summary>
        /// Disabling every cell stops further presses from reaching Tag once a result is shown;
        /// unlockButtons undoes this for the next game.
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

        /// <summary>
        /// Called from Refresh so the cleared grid accepts presses again after a finished game.
        /// </summary>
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
        /// Handles a press on any of the nine cell buttons, so sender must be one of those Buttons.
        /// The steps run in a fixed order: place X, test for an X win, test for a full board, then
        /// make at most one computer move and test for an O win, returning early as soon as the
        /// game ends.
        /// </summary>
        private void Tag(object sender, RoutedEventArgs e)
        {
            // A press on a cell that already shows X or O is ignored, so space is never counted
            // twice for one cell.
            if ((sender as Button).Content.ToString() == "")
            {
                (sender as Button).Content = "X";
                space++;
            }
            else return;

            // This runs before the draw test, so an X move that fills the ninth cell and completes
            // a line is reported as a win, not a draw.
            if (Conditions() == 1)
            {
                Winner.Text = "You win the game";
                lockButtons();
                return;
            }

            // The human moves first, so the board can only fill on an X move (five X and four O).
            // When this test fails, at least one empty cell remains for the computer.
            if (space == 9)
            {
                Winner.Text = "Draw";
                lockButtons();
                return;
            }

            // AIattack and AIdefense each place at most one O, and the else-if chain lets only one
            // of the three strategies run per turn.
            if (AIattack() == 1)
            {
                if (Conditions() == 0)
                {
                    Winner.Text = "Computer wins the game";
                    lockButtons();
                    return;
                }
            }
            else if (AIdefense() == 1)
            {
                if (Conditions() == 0)
                {
                    Winner.Text = "Computer wins the game";
                    lockButtons();
                    return;
                }
            }
            else
            {
                // This fallback runs when neither a winning nor a blocking move exists. Random
                // cells are drawn until an empty one turns up; because space is below 9 here, such
                // a cell exists and the loop ends once it is drawn.
                Button sp;
                do
                {
                    // r.Next(1, 10) yields 1 through 9, mapped row by row: 1 to 3 pick space00 to
                    // space02, 4 to 6 pick space10 to space12, and 7 to 9 pick space20 to space22.
                    // For example, square 6 selects space12.
                    int square = r.Next(1, 10);

                    if (square == 1)
                        sp = space00;
                    else
                    if (square == 2)
                        sp = space01;
                    else
                    if (square == 3)
                        sp = space02;
                    else
                    if (square == 4)
                        sp = space10;
                    else
                    if (square == 5)
                        sp = space11;
                    else
                    if (square == 6)
                        sp = space12;
                    else
                    if (square == 7)
                        sp = space20;
                    else
                    if (square == 8)
                        sp = space21;
                    else
                        sp = space22;


                } while (sp.Content.ToString() != "" && space != 9);




                // If the loop stopped because space reached 9 while sp was still occupied, the
                // method leaves without writing rather than overwriting a mark.
                if (sp.Content.ToString() != "")
                    return;

                // The counter rises together with the mark so the next draw test in Tag sees the
                // true number of filled cells.
                sp.Content = "O";
                space++;

                // Checks whether the random O completed a line; if it did not, the game waits for
                // the player's next press.
                if (Conditions() == 0)
                {
                    Winner.Text = "Computer wins the game";
                    lockButtons();
                }
            }

        }//atribuire X sau 0

        /// <summary>
        /// Starts a new game by clearing the move count, the message and the recorded winner,
        /// re-enabling the cells and emptying their Content. Content is set to "" because every
        /// check calls Content.ToString() and treats "" as an empty cell.
        /// </summary>
        private void Refresh(object sender, RoutedEventArgs e)
        {
            // winner must return to -1 here because Conditions never lowers it. A stale 1 would
            // make the next game report a player win after the first X.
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
