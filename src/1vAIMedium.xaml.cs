/*
 * Plays tic-tac-toe against the computer on nine buttons whose Content holds "X", "O" or an empty
 * string. A click on a cell runs Tag, which places the player's X, asks Conditions for a winner
 * and uses the space counter to spot a full board. The computer then answers in the same handler:
 * AIdefense blocks the first open two-X line it finds, and failing that a random empty cell gets
 * the O. The fields winner and space carry game state between clicks, lockButtons ends a game by
 * disabling the board, and Refresh clears both fields and the board for a new game.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace ticTacToe
{
    public partial class _1vAIMedium : PhoneApplicationPage
    {
        /// <summary>
        /// winner is -1 while nobody has won, 1 once X has a line and 0 once O has one; space
        /// counts filled cells, so 9 means the board is full.
        /// </summary>
        int winner = -1, space;
        /// <summary>
        /// Picks the computer's square when there is nothing to block.
        /// </summary>
        Random r = new Random();
        public _1vAIMedium()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks fixed pairs of X cells in order and, at the first pair whose third cell on the
        /// line is empty, puts O there, counts the move in space and returns 1; it returns 0 if no
        /// listed pattern matches and the board is unchanged. It only blocks and never looks for
        /// its own winning line. Example: X on space00 and space01 with space02 empty matches the
        /// first test, so space02 becomes O.
        /// </summary>
        private int AIdefense()
        {
            // Order matters: when several threats exist, only the first matching test is blocked,
            // and later ones wait for the next turn.
            if (((space00.Content).ToString() == "X" && (space01.Content).ToString() == "X" && (space02.Content).ToString() == ""))
            { space02.Content = "O"; space++; return 1; }
            if (((space10.Content).ToString() == "X" && (space11.Content).ToString() == "X" && (space12.Content).ToString() == ""))
            { space12.Content = "O"; space++; return 1; }
            if (((space20.Content).ToString() == "X" && (space21.Content).ToString() == "X" && (space22.Content).ToString() == ""))
            { space22.Content = "O"; space++; return 1; }
            if (((space00.Content).ToString() == "X" && (space10.Content).ToString() == "X" && (space20.Content).ToString() == ""))
            { space20.Content = "O"; space++; return 1; }
            if (((space01.Content).ToString() == "X" && (space11.Content).ToString() == "X" && (space21.Content).ToString() == ""))
            { space21.Content = "O"; space++; return 1; }
            if (((space02.Content).ToString() == "X" && (space12.Content).ToString() == "X" && (space22.Content).ToString() == ""))
            { space22.Content = "O"; space++; return 1; }
            if (((space00.Content).ToString() == "X" && (space11.Content).ToString() == "X" && (space22.Content).ToString() == ""))
            { space22.Content = "O"; space++; return 1; }
            if (((space02.Content).ToString() == "X" && (space11.Content).ToString() == "X" && (space20.Content).ToString() == ""))
            { space20.Content = "O"; space++; return 1; }
            if (((space00.Content).ToString() == "X" && (space02.Content).ToString() == "X" && (space01.Content).ToString() == ""))
            { space01.Content = "O"; space++; return 1; }
            if (((space02.Content).ToString() == "X" && (space01.Content).ToString() == "X" && (space00.Content).ToString() == ""))
            { space00.Content = "O"; space++; return 1; }
            if (((space10.Content).ToString() == "X" && (space12.Content).ToString() == "X" && (space11.Content).ToString() == ""))
            { space11.Content = "O"; space++; return 1; }
            if (((space11.Content).ToString() == "X" && (space12.Content).ToString() == "X" && (space10.Content).ToString() == ""))
            { space10.Content = "O"; space++; return 1; }
            if (((space20.Content).ToString() == "X" && (space22.Content).ToString() == "X" && (space21.Content).ToString() == ""))
            { space21.Content = "O"; space++; return 1; }
            if (((space22.Content).ToString() == "X" && (space21.Content).ToString() == "X" && (space20.Content).ToString() == ""))
            { space20.Content = "O"; space++; return 1; }
            if (((space00.Content).ToString() == "X" && (space20.Content).ToString() == "X" && (space10.Content).ToString() == ""))
            { space10.Content = "O"; space++; return 1; }
            if (((space20.Content).ToString() == "X" && (space10.Content).ToString() == "X" && (space00.Content).ToString() == ""))
            { space00.Content = "O"; space++; return 1; }
            if (((space01.Content).ToString() == "X" && (space21.Content).ToString() == "X" && (space11.Content).ToString() == ""))
            { space11.Content = "O"; space++; return 1; }
            if (((space21.Content).ToString() == "X" && (space11.Content).ToString() == "X" && (space01.Content).ToString() == ""))
            { space01.Content = "O"; space++; return 1; }
            if (((space02.Content).ToString() == "X" && (space22.Content).ToString() == "X" && (space12.Content).ToString() == ""))
            { space12.Content = "O"; space++; return 1; }
            if (((space22.Content).ToString() == "X" && (space12.Content).ToString() == "X" && (space02.Content).ToString() == ""))
            { space02.Content = "O"; space++; return 1; }
            if (((space00.Content).ToString() == "X" && (space22.Content).ToString() == "X" && (space11.Content).ToString() == ""))
            { space11.Content = "O"; space++; return 1; }
            if (((space22.Content).ToString() == "X" && (space11.Content).ToString() == "X" && (space00.Content).ToString() == ""))
            { space00.Content = "O"; space++; return 1; }
            if (((space02.Content).ToString() == "X" && (space20.Content).ToString() == "X" && (space11.Content).ToString() == ""))
            { space11.Content = "O"; space++; return 1; }
            if (((space20.Content).ToString() == "X" && (space11.Content).ToString() == "X" && (space02.Content).ToString() == ""))
            { space02.Content = "O"; space++; return 1; }
            // Returning 0 tells Tag to fall back to a random move.
            return 0;
            
        }

        /// <summary>
        /// Scans the three rows, three columns and two diagonals for three X, then for three O, and
        /// returns the winner field. Because winner is a field and is only written when a line is
        /// found, a result sticks until Refresh puts it back to -1, so later calls in the same game
        /// keep returning it.
        /// </summary>
        private int Conditions()
        {
            if (((space00.Content).ToString() == "X" && (space01.Content).ToString() == "X" && (space02.Content).ToString() == "X"))
            { winner = 1; }

            if (((space10.Content).ToString() == "X" && (space11.Content).ToString() == "X" && (space12.Content).ToString() == "X"))
            { winner = 1; }

            if (((space20.Content).ToString() == "X" && (space21.Content).ToString() == "X" && (space22.Content).ToString() == "X"))
            { winner = 1; }

            if (((space00.Content).ToString() == "X" && (space10.Content).ToString() == "X" && (space20.Content).ToString() == "X"))
            { winner = 1; }

            if (((space01.Content).ToString() == "X" && (space11.Content).ToString() == "X" && (space21.Content).ToString() == "X"))
            { winner = 1; }

            if (((space02.Content).ToString() == "X" && (space12.Content).ToString() == "X" && (space22.Content).ToString() == "X"))
            { winner = 1; }

            if (((space00.Content).ToString() == "X" && (space11.Content).ToString() == "X" && (space22.Content).ToString() == "X"))
            { winner = 1; }

            if (((space02.Content).ToString() == "X" && (space11.Content).ToString() == "X" && (space20.Content).ToString() == "X"))
            { winner = 1; }

            // Check conditions for o
            if (((space00.Content).ToString() == "O" && (space01.Content).ToString() == "O" && (space02.Content).ToString() == "O"))
            { winner = 0; }

            if (((space10.Content).ToString() == "O" && (space11.Content).ToString() == "O" && (space12.Content).ToString() == "O"))
            { winner = 0; }

            if (((space20.Content).ToString() == "O" && (space21.Content).ToString() == "O" && (space22.Content).ToString() == "O"))
            { winner = 0; }

            if (((space00.Content).ToString() == "O" && (space10.Content).ToString() == "O" && (space20.Content).ToString() == "O"))
            { winner = 0; }

            if (((space01.Content).ToString() == "O" && (space11.Content).ToString() == "O" && (space21.Content).ToString() == "O"))
            { winner = 0; }

            if (((space02.Content).ToString() == "O" && (space12.Content).ToString() == "O" && (space22.Content).ToString() == "O"))
            { winner = 0; }

            if (((space00.Content).ToString() == "O" && (space11.Content).ToString() == "O" && (space22.Content).ToString() == "O"))
            { winner = 0; }

            if (((space02.Content).ToString() == "O" && (space11.Content).ToString() == "O" && (space20.Content).ToString() == "O"))
            { winner = 0; }

            // Returns -1 when no line is complete.
            return winner;
            
        }


        /// <summary>
        /// Disabling every cell stops further clicks once a game is won or drawn.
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
        /// Only Refresh calls this, to reopen the board for a new game.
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
        /// Handles a click on any cell: the sender is the clicked Button, the player always plays
        /// X, and the computer's reply runs in the same call, so each click is one full round.
        /// </summary>
        private void Tag(object sender, RoutedEventArgs e)
        {
            // Clicking a cell that already holds a mark does nothing and does not count as a move.
            if ((sender as Button).Content.ToString() != "")
            { return; }
            (sender as Button).Content = "X";
            // With X always moving first, X fills counts 1, 3, 5, 7 and 9, and O fills the even
            // counts.
            space++;

            // A win is checked before the draw test, so an X line completed on the ninth move
            // counts as a win and not a draw.
            if (Conditions() == 1)
            {
                Winner.Text = "You win the game";
                lockButtons();
            }
            else
            {
                // The board can only fill on X's move, since after O's move space is even; at
                // space 9 no cell is left for the computer, so the game ends as a draw.
                if (space == 9)
                {
                    Winner.Text = "Draw";
                    lockButtons();
                }
                else
                {


                    // AIdefense may already have placed an O and counted it, in which case the
                    // random move is skipped and only the win check runs.
                    if (AIdefense() == 0)
                    {
                        Button computerSpace;
                        do
                        {
                            // Random.Next with bounds 1 and 10 returns 1 to 9, one value per cell,
                            // so the default case is not reached by this call.
                            int square = r.Next(1, 10);
                            switch (square)
                            {
                                case 1:
                                    {

                                        computerSpace = space00;
                                        break;
                                    }
                                case 2:
                                    {
                                        computerSpace = space01;
                                        break;
                                    }
                                case 3:
                                    {
                                        computerSpace = space02;
                                        break;
                                    }
                                case 4:
                                    {
                                        computerSpace = space10;
                                        break;
                                    }
                                case 5:
                                    {
                                        computerSpace = space11;
                                        break;
                                    }
                                case 6:
                                    {
                                        computerSpace = space12;
                                        break;
                                    }
                                case 7:
                                    {
                                        computerSpace = space20;
                                        break;
                                    }
                                case 8:
                                    {
                                        computerSpace = space21;
                                        break;
                                    }
                                case 9:
                                    {
                                        computerSpace = space22;
                                        break;
                                    }
                                default:
                                    {
                                        computerSpace = null;
                                        break;
                                    }


                            }
                        } while (computerSpace.Content.ToString() != "" && space != 9);
                        // If the loop stopped on an occupied cell, the method returns without
                        // placing an O.
                        if (computerSpace.Content.ToString() != "")
                        { return; }
                        // Example: after the player's first X, space is 1; this O makes it 2,
                        // ready for the next click.
                        computerSpace.Content = "O";
                        space++;
                        // Only O can win here, so Conditions is compared with 0.
                        if (Conditions() == 0)
                        {
                            Winner.Text = "Computer wins the game";
                            lockButtons();
                        }

                    }
                    else
                    {
                        // A blocking O can also finish a computer line, so the win check is needed
                        // on this branch too.
                        if (Conditions() == 0)
                        {
                            Winner.Text = "Computer wins the game";
                            lockButtons();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resets both game fields before clearing the cells: winner must return to -1 because
        /// Conditions never clears it, and space must return to 0 so the draw test counts from an
        /// empty board.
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
