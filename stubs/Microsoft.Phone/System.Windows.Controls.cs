// Stands in for the phone's framework (Silverlight for Windows Phone 7.1): the controls that the
// app's pages use, with no layout or rendering.
using System;
using System.Collections.Generic;
using System.Windows;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public Control()
        {
            IsEnabled = true;
        }

        public bool IsEnabled { get; set; }
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event RoutedEventHandler Click;

        /// <summary>
        /// A finger's tap: it raises Click only while the button is enabled.
        /// </summary>
        internal void Tap()
        {
            if (IsEnabled && Click != null)
                Click(this, new RoutedEventArgs());
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Panel : FrameworkElement
    {
        public Panel()
        {
            Children = new List<FrameworkElement>();
        }

        public IList<FrameworkElement> Children { get; private set; }
    }

    public class StackPanel : Panel
    {
    }

    public class Grid : Panel
    {
        public static void SetRow(FrameworkElement element, int value)
        {
            element.row = value;
        }

        public static int GetRow(FrameworkElement element)
        {
            return element.row;
        }

        public static void SetColumn(FrameworkElement element, int value)
        {
            element.column = value;
        }

        public static int GetColumn(FrameworkElement element)
        {
            return element.column;
        }
    }
}
