using System;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using ticTacToe;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Square names are "space" plus row and column, listed row by row, so the index is 3 × row +
    /// column; space12 is index 5. Lines holds the eight winning index triples (three rows, three
    /// columns, two diagonals), each ordered from its lowest index.
    /// </summary>
    static readonly string[] Squares = { "space00", "space01", "space02", "space10", "space11", "space12", "space20", "space21", "space22" };
    static readonly int[][] Lines = { new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 8 }, new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 }, new[] { 0, 4, 8 }, new[] { 2, 4, 6 } };

    /// <summary>
    /// Starts the app as the phone does and taps the buttons a user taps from the main menu.
    /// </summary>
    static App Open(params string[] taps)
    {
        App app = new App();
        // The frame shows no page yet, so nothing is pushed on the back stack and CanGoBack stays
        // false on the menu.
        app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        Tap(app, taps);
        return app;
    }

    static PhoneApplicationPage Page(App app)
    {
        return (PhoneApplicationPage)app.RootFrame.Content;
    }

    static Button Button(App app, string name)
    {
        // FindName returns null for a name the page's XAML never gave, so a misspelled name fails
        // in Tap with a NullReferenceException, not with an assertion.
        return (Button)Page(app).FindName(name);
    }

    static void Tap(App app, params string[] names)
    {
        foreach (string name in names)
            Button(app, name).Tap();
    }

    static string[] Board(App app)
    {
        // This needs each square's Content to be non-null; a fresh board holds "" in each square,
        // as AssertNewGame checks.
        return Squares.Select(name => Button(app, name).Content.ToString()).ToArray();
    }

    static string Winner(App app)
    {
        return ((TextBlock)Page(app).FindName("Winner")).Text;
    }

    static void AssertNewGame(App app)
    {
        Assert.Equal("", Winner(app));
        Assert.All(Squares, name => Assert.True(Button(app, name).IsEnabled));
        Assert.All(Board(app), mark => Assert.Equal("", mark));
    }

    /// <summary>
    /// Taps space00 and returns the computer's answer, checked to be one O on a free square.
    /// </summary>
    static int FirstAnswer(App app)
    {
        Tap(app, "space00");
        string[] board = Board(app);
        Assert.Equal(1, board.Count(mark => mark == "O"));
        Assert.Equal(1, board.Count(mark => mark == "X"));
        Assert.Equal("X", board[0]);
        // The O's index is 1 to 8, because space00 already holds the X.
        return Array.IndexOf(board, "O");
    }

    /// <summary>
    /// A line from space00 whose other two squares are free: (its middle, its end).
    /// </summary>
    static (string, string) FreeLineFromTheCorner(int taken)
    {
        // Three lines start at index 0: {0,1,2}, {0,3,6} and {0,4,8}. They share only square 0,
        // which holds the X, so the O can lie on at most one of them and First always finds a
        // match. For example, an O at 1 rules out the top row and gives {0,3,6}, so the result is
        // (space10, space20).
        int[] line = Lines.First(l => l[0] == 0 && !l.Contains(taken));
        return (Squares[line[1]], Squares[line[2]]);
    }

    [Fact]
    public void Start_ShowsTheMainMenu_WithTheLifetimeServiceJoinedToTheApp()
    {
        App app = new App();
        Assert.Null(app.RootVisual);
        app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        // The frame becomes the RootVisual only at the first navigation, not when the App is
        // built.
        Assert.Same(app.RootFrame, app.RootVisual);
        Assert.IsType<MainPage>(Page(app));
        Assert.False(app.RootFrame.CanGoBack);

        PhoneApplicationService service = Assert.IsType<PhoneApplicationService>(Assert.Single(app.ApplicationLifetimeObjects));
        Assert.Same(service, PhoneApplicationService.Current);
        foreach (string lifetimeEvent in new[] { "Launching", "Activated", "Deactivated", "Closing" })
        {
            // The compiler backs a field-like event with a private field of the same name, so
            // reading that field gives the attached delegate. If an event has no handler, the
            // field is null and handler.Target throws.
            Delegate handler = (Delegate)typeof(PhoneApplicationService).GetField(lifetimeEvent, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
            Assert.Same(app, handler.Target);
            Assert.Equal("Application_" + lifetimeEvent, handler.Method.Name);
        }
    }

    [Fact]
    public void MainMenu_OpensTheTwoPlayerBoardAndTheDifficultyPage_AndBackReturns()
    {
        App app = Open();
        PhoneApplicationPage menu = Page(app);
        // Going back pops the same menu instance from the stack; no new MainPage is created.
        Tap(app, "button1");
        Assert.IsType<Page1>(Page(app));
        app.RootFrame.GoBack();
        Assert.Same(menu, Page(app));
        Tap(app, "button2");
        Assert.IsType<Page2>(Page(app));
    }

    [Theory]
    [InlineData("button1", typeof(_1vAIEasy))]
    [InlineData("button3", typeof(_1vAIMedium))]
    [InlineData("button2", typeof(_1vAIHard))]
    public void Difficulty_OpensTheMatchingBoard(string button, Type board)
    {
        // On the difficulty page, button3 opens Medium and button2 opens Hard, so the buttons are
        // not in the order of the difficulties.
        Assert.IsType(board, Page(Open("button2", button)));
    }

    [Fact]
    public void OneVsOne_AlternatesXAndO_AndALineWins()
    {
        // The taps alternate X on space00, O on space10, X on space01 and O on space11, which
        // leaves X one square short of the top row.
        App app = Open("button1", "space00", "space10", "space01", "space11");
        Assert.Equal(new[] { "X", "X", "", "O", "O", "", "", "", "" }, Board(app));
        Assert.Equal("", Winner(app));
        Tap(app, "space02");
        Assert.Equal("X wins the game", Winner(app));
    }

    [Theory]
    [InlineData("space00", "space01", "space02")]
    [InlineData("space10", "space11", "space12")]
    [InlineData("space20", "space21", "space22")]
    [InlineData("space00", "space10", "space20")]
    [InlineData("space01", "space11", "space21")]
    [InlineData("space02", "space12", "space22")]
    [InlineData("space00", "space11", "space22")]
    [InlineData("space02", "space11", "space20")]
    public void OneVsOne_EachLineWinsForXAndForO(string a, string b, string c)
    {
        // The first, second and fourth of the other squares never make a line.
        string[] others = Squares.Except(new[] { a, b, c }).ToArray();
        // In the first game X plays a, b and c, and O answers on others[0] and others[1]. After
        // Res, X starts on the other squares and O plays a, b and c, so O completes the line with
        // its third mark.
        App app = Open("button1", a, others[0], b, others[1], c);
        Assert.Equal("X wins the game", Winner(app));

        Tap(app, "Res", others[0], a, others[1], b, others[3], c);
        Assert.Equal("O wins the game", Winner(app));
    }

    [Fact]
    public void OneVsOne_ANinthMarkThatMakesALineWins_ElseTheFullBoardIsADraw()
    {
        // X ends on 00, 02, 12, 21 and 22, and O on 01, 10, 11 and 20. No line exists until the
        // ninth mark, space22, completes the right column 02-12-22.
        App app = Open("button1", "space00", "space01", "space02", "space10", "space12", "space11", "space21", "space20", "space22");
        Assert.Equal("X wins the game", Winner(app));

        // X ends on 00, 02, 21, 10 and 22, and O on 01, 11, 12 and 20. Each of the eight lines
        // holds both marks, so the full board is a draw.
        Tap(app, "Res", "space00", "space01", "space02", "space11", "space21", "space12", "space10", "space20", "space22");
        Assert.Equal("Draw", Winner(app));
    }

    [Fact]
    public void OneVsOne_AMarkedSquareIgnoresATap_AResultLocksTheBoard_AndResetStartsOverWithX()
    {
        // The second tap on space00 changes nothing and keeps X's turn, so space10 gets the O.
        App app = Open("button1", "space00", "space00", "space10");
        Assert.Equal("X", Button(app, "space00").Content);
        Assert.Equal("O", Button(app, "space10").Content);

        // X's space02 completes the top row, so the tap that follows on space22 finds the board
        // locked and leaves it empty.
        Tap(app, "space01", "space11", "space02", "space22");
        Assert.Equal("X wins the game", Winner(app));
        Assert.Equal("", Button(app, "space22").Content);
        Assert.All(Squares, name => Assert.False(Button(app, name).IsEnabled));

        Tap(app, "Res");
        AssertNewGame(app);
        Tap(app, "space22");
        Assert.Equal("X", Button(app, "space22").Content);
    }

    [Fact]
    public void Easy_AnswersEachXWithAnOOnAFreeSquare_UntilAResult_AndResetClears()
    {
        App app = Open("button2", "button1");
        string[] board = Board(app);
        while (Winner(app) == "")
        {
            string[] before = board;
            // The test taps the first empty square each turn, so the play is fixed for X and
            // varies only with the computer's answers.
            int tapped = Array.IndexOf(before, "");
            Tap(app, Squares[tapped]);
            board = Board(app);
            Assert.Equal("X", board[tapped]);
            // Every square other than the tapped one that changed between two board reads counts
            // as the computer's answer.
            int[] answers = Enumerable.Range(0, 9).Where(i => i != tapped && board[i] != before[i]).ToArray();
            Assert.All(answers, i => Assert.Equal(("", "O"), (before[i], board[i])));
            // When X's tap wins or fills the board, the computer adds no mark. Otherwise it adds
            // exactly one mark, and that mark may itself win the game.
            Assert.Equal(Winner(app) == "You win the game" || Winner(app) == "Draw" ? 0 : 1, answers.Length);
        }

        Func<string, bool> holdsALine = mark => Lines.Any(line => line.All(i => board[i] == mark));
        // X's line is tested first: a winning X ends the game before any O answer, so the board
        // can't also hold a line of O.
        Assert.Equal(holdsALine("X") ? "You win the game" : holdsALine("O") ? "Computer wins the game" : "Draw", Winner(app));
        Assert.All(Squares, name => Assert.False(Button(app, name).IsEnabled));

        Tap(app, "Res");
        AssertNewGame(app);
    }

    [Fact]
    public void Medium_AnswersAtRandom_BlocksTwoXWithAFreeEnd_AndRestartClears()
    {
        App app = Open("button2", "button3");
        (string middle, string end) = FreeLineFromTheCorner(FirstAnswer(app));
        Tap(app, middle);
        // With X on space00 and the middle of a free line, the only free square left on that line
        // is its end, and Medium must take it.
        Assert.Equal("O", Button(app, end).Content);
        Assert.Equal(2, Board(app).Count(mark => mark == "O"));

        Tap(app, "Res");
        AssertNewGame(app);
    }

    [Fact]
    public void Medium_BlocksTwoXWithAFreeMiddle()
    {
        App app = Open("button2", "button3");
        (string middle, string end) = FreeLineFromTheCorner(FirstAnswer(app));
        Tap(app, end);
        Assert.Equal("O", Button(app, middle).Content);
    }

    [Fact]
    public void Hard_AnswersAtRandom_BlocksYourLine_AndRestartClears()
    {
        App app = Open("button2", "button2");
        (string middle, string end) = FreeLineFromTheCorner(FirstAnswer(app));
        Tap(app, end);
        Assert.Equal("O", Button(app, middle).Content);
        Assert.Equal(2, Board(app).Count(mark => mark == "O"));

        Tap(app, "Res");
        AssertNewGame(app);
    }

    [Fact]
    public void Hard_CompletesItsOwnLineBeforeBlockingYours()
    {
        App app = Open("button2", "button2");
        // The answer to the first X is random: restart until it is the far corner, space22.
        for (int tries = 0; FirstAnswer(app) != 8; tries++)
        {
            Assert.True(tries < 500);
            Tap(app, "Res");
        }
        // X threatens the top row; the computer blocks it on space02.
        Tap(app, "space01");
        Assert.Equal("O", Button(app, "space02").Content);
        // X threatens the first column, while O holds two of the last: the computer takes the
        // third, space12, and wins instead of blocking space20.
        Tap(app, "space10");
        Assert.Equal("O", Button(app, "space12").Content);
        Assert.Equal("Computer wins the game", Winner(app));
    }
}
