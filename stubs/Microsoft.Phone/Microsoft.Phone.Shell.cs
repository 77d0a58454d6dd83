// Stands in for the phone's framework (Windows Phone 7.1): the service through which the phone
// tells the app of its lifetime.
using System;

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        /// <summary>
        /// The app's XAML creates the service among its lifetime objects.
        /// </summary>
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
#pragma warning disable CS0067 // The phone program never sends the app to the background.
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
#pragma warning restore CS0067

        internal void Launch()
        {
            if (Launching != null)
                Launching(this, new LaunchingEventArgs());
        }

        internal void Close()
        {
            if (Closing != null)
                Closing(this, new ClosingEventArgs());
        }
    }
}
