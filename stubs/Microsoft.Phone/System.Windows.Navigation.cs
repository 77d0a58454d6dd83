// Stands in for the phone's framework (Silverlight for Windows Phone 7.1): the navigation types
// that the app uses.
using System;
using Microsoft.Phone.Controls;

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }
    }

    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }
}
