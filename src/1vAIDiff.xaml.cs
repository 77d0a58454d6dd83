/*
 * Gives three difficulty choices: each button handler navigates this page's NavigationService to a
 * separate game page by relative URI, so the markup's click wiring decides where each button
 * leads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace ticTacToe
{
    public partial class Page2 : PhoneApplicationPage
    {
        public Page2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Handler names do not follow difficulty order: button3 opens the medium page, button1
        /// easy and button2 hard.
        /// </summary>
        private void button3_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/1vAIMedium.xaml", UriKind.Relative));
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/1vAIEasy.xaml", UriKind.Relative));
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/1vAIHard.xaml", UriKind.Relative));
        }
    }
}
