// Stands in for the phone's framework (Windows Phone 7.1): the page and the frame that shows the
// app's pages one at a time, with the Back key's stack behind it.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : ContentControl
    {
        public NavigationService NavigationService { get; internal set; }
    }

    public class PhoneApplicationFrame : ContentControl
    {
        readonly Stack<PhoneApplicationPage> backStack = new Stack<PhoneApplicationPage>();

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool CanGoBack
        {
            get { return backStack.Count > 0; }
        }

        /// <summary>
        /// Shows a new page of the class that the XAML at this path ("/Page.xaml", from the app's
        /// root) names. A failure raises NavigationFailed and is thrown on unless a handler set
        /// Handled.
        /// </summary>
        public bool Navigate(Uri source)
        {
            PhoneApplicationPage page;
            try
            {
                Assembly app = Application.Current.GetType().Assembly;
                XElement xaml = XamlLoader.Read(app, source.OriginalString);
                string type = (string)xaml.Attribute(XamlLoader.Xaml + "Class");
                page = (PhoneApplicationPage)Activator.CreateInstance(app.GetType(type, true));
            }
            catch (Exception)
            {
                NavigationFailedEventArgs args = new NavigationFailedEventArgs();
                if (NavigationFailed != null)
                    NavigationFailed(this, args);
                if (!args.Handled)
                    throw;
                return false;
            }
            if (Content != null)
                backStack.Push((PhoneApplicationPage)Content);
            page.NavigationService = new NavigationService(this);
            Show(page);
            return true;
        }

        /// <summary>
        /// Shows again the page that was shown before this one.
        /// </summary>
        public void GoBack()
        {
            Show(backStack.Pop());
        }

        void Show(PhoneApplicationPage page)
        {
            Content = page;
            page.OnLoaded();
            if (Navigated != null)
                Navigated(this, new NavigationEventArgs());
        }
    }
}
