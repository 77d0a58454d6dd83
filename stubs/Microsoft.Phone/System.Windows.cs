// Stands in for the phone's framework (Silverlight for Windows Phone 7.1): the part of
// System.Windows that the app uses. It keeps the object model and draws nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Interop;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
            Host = new SilverlightHost();
            ApplicationLifetimeObjects = new List<object>();
        }

        public static Application Current { get; private set; }

        /// <summary>
        /// What the phone shows; nothing is shown until the app sets it.
        /// </summary>
        public FrameworkElement RootVisual { get; set; }

        public SilverlightHost Host { get; private set; }

        /// <summary>
        /// Filled from the app's XAML, e.g. with the PhoneApplicationService.
        /// </summary>
        public IList ApplicationLifetimeObjects { get; private set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Builds the XAML that the URI ("/Assembly;component/File.xaml") names onto the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }

        /// <summary>
        /// Tells the app of an exception that nothing caught; returns whether a handler set Handled.
        /// </summary>
        internal bool OnUnhandledException()
        {
            ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs();
            if (UnhandledException != null)
                UnhandledException(this, args);
            return args.Handled;
        }
    }

    public class FrameworkElement
    {
        /// <summary>
        /// The names that x:Name gave in the XAML loaded onto this element.
        /// </summary>
        internal readonly Dictionary<string, object> names = new Dictionary<string, object>();

        /// <summary>
        /// Where Grid.Row and Grid.Column put this element.
        /// </summary>
        internal int row, column;

        public string Name { get; set; }

        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            object element;
            names.TryGetValue(name, out element);
            return element;
        }

        internal void OnLoaded()
        {
            if (Loaded != null)
                Loaded(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost
    {
        public SilverlightHost()
        {
            Settings = new Settings();
        }

        public Settings Settings { get; private set; }
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }
}
