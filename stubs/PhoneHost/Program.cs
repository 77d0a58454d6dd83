// Stands in for the phone: it starts the app as the phone does, shows each page as text, and
// takes taps and the Back key from standard input, a line at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Shell;
using ticTacToe;

static class Program
{
    static int Main()
    {
        App app = new App();
        PhoneApplicationService.Current.Launch();
        XElement task = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml")).Descendants("DefaultTask").Single();
        app.RootFrame.Navigate(new Uri("/" + (string)task.Attribute("NavigationPage"), UriKind.Relative));
        Show(app);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "back")
            {
                // The Back key on the start page closes the app.
                if (!app.RootFrame.CanGoBack)
                    break;
                app.RootFrame.GoBack();
            }
            else
            {
                Button button = Descendants(app.RootVisual).OfType<Button>()
                    .FirstOrDefault(b => b.Name == line || Convert.ToString(b.Content) == line);
                if (button == null)
                {
                    Console.WriteLine("No button \"" + line + "\" on this page.");
                    continue;
                }
                // Only exceptions from a tap reach Application.UnhandledException here. Exceptions
                // thrown at start or on Back end the process without it, whereas the phone raises
                // UnhandledException for any exception left uncaught on its UI thread.
                try
                {
                    button.Tap();
                }
                catch (Exception e)
                {
                    if (!app.OnUnhandledException())
                    {
                        Console.Error.WriteLine(e);
                        return 1;
                    }
                }
            }
            Show(app);
        }
        PhoneApplicationService.Current.Close();
        return 0;
    }

    static IEnumerable<FrameworkElement> Children(FrameworkElement element)
    {
        if (element is Panel)
            return ((Panel)element).Children;
        if (element is ContentControl && ((ContentControl)element).Content is FrameworkElement)
            return new[] { (FrameworkElement)((ContentControl)element).Content };
        return new FrameworkElement[0];
    }

    static IEnumerable<FrameworkElement> Descendants(FrameworkElement element)
    {
        return Children(element).SelectMany(child => new[] { child }.Concat(Descendants(child)));
    }

    static void Show(App app)
    {
        Console.WriteLine("--------");
        Print(app.RootVisual);
    }

    /// <summary>
    /// Each TextBlock's text on a line; the buttons of one Grid row together on one line.
    /// </summary>
    static void Print(FrameworkElement element)
    {
        if (element is TextBlock)
        {
            if (!string.IsNullOrEmpty(((TextBlock)element).Text))
                Console.WriteLine(((TextBlock)element).Text);
        }
        else if (element is Button)
            Console.WriteLine(Describe((Button)element));
        else if (element is Grid)
        {
            foreach (IGrouping<int, FrameworkElement> row in Children(element).GroupBy(Grid.GetRow))
            {
                if (row.All(child => child is Button))
                    Console.WriteLine(string.Join("  ", row.OrderBy(Grid.GetColumn).Select(child => Describe((Button)child))));
                else
                    foreach (FrameworkElement child in row)
                        Print(child);
            }
        }
        else
            foreach (FrameworkElement child in Children(element))
                Print(child);
    }

    static string Describe(Button button)
    {
        return "[" + button.Name + ": " + button.Content + (button.IsEnabled ? "" : ", disabled") + "]";
    }
}
