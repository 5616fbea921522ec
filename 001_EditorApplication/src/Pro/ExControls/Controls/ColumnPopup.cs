/*
 * Closes the popup when its host window is deactivated or moved, or gets a mouse press while the
 * pointer is not over the popup; handlers are attached in Opened and detached in Closed, so they
 * exist only while shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
namespace Pro.ExControls.Controls
{
    public class ColumnPopup : Popup
    {
        public ColumnPopup()
        {
            Opened += new EventHandler(Popup_Open);
            Closed += new EventHandler(Popup_Closed);
        }
        void Popup_Closed(object a, EventArgs b)
        {
            // New delegate objects still detach the handlers because delegates for the same method
            // and instance compare equal.
            Window.GetWindow(this).Deactivated -= new EventHandler(Window_Deactivated);
            Window.GetWindow(this).LocationChanged -= new EventHandler(ParentWindow_LocationChanged);
            Window.GetWindow(this).RemoveHandler(Window.PreviewMouseDownEvent, new RoutedEventHandler(Window_PreviewMouseDown));
        }
        void Popup_Open(object a, EventArgs b)
        {
            Window.GetWindow(this).Deactivated += new EventHandler(Window_Deactivated);
            Window.GetWindow(this).LocationChanged += new EventHandler(ParentWindow_LocationChanged);
            Window.GetWindow(this).AddHandler(Window.PreviewMouseDownEvent, new RoutedEventHandler(Window_PreviewMouseDown));
        }
        /// <summary>
        /// PreviewMouseDown tunnels, so this runs before the pressed element handles the click.
        /// </summary>
        void Window_PreviewMouseDown(object a, EventArgs b)
        {
            if (IsMouseOver == false)
            {
                IsOpen = false;
            }
        }
        void ParentWindow_LocationChanged(object a, EventArgs b)
        {
            IsOpen = false;
        }
        private void Window_Deactivated(object a, EventArgs b)
        {
            IsOpen = false;
        }
    }
}
