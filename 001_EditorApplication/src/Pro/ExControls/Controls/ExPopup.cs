/*
 * Closes the popup when its host window is deactivated or moved, when the window gets a mouse
 * press away from the popup, or when PopupWindowManager.PopupCloseEvent fires; all four
 * subscriptions are made in Opened and removed in Closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
namespace Pro.ExControls.Controls
{
    public class ExPopup : Popup
    {
        public ExPopup() : base()
        {
            Opened += new EventHandler(Popup_Open);
            Closed += new EventHandler(Popup_Closed);
        }
        void Popup_Open(object sender, EventArgs e)
        {
            PopupWindowManager.PopupCloseEvent += PopupCloseEvent;
            Window.GetWindow(this).Deactivated += new EventHandler(ParentWindow_Deactivated);
            Window.GetWindow(this).LocationChanged += new EventHandler(ParentWindow_LocationChanged);
            Window.GetWindow(this).AddHandler(Window.PreviewMouseDownEvent, new RoutedEventHandler(ParentWindow_PreviewMouseDown));
        }
        /// <summary>
        /// The IsOpen check avoids setting IsOpen again on a popup that is already closed.
        /// </summary>
        private void PopupCloseEvent()
        {
            if (IsOpen)
            {
                IsOpen = false;
            }
        }
        void Popup_Closed(object sender, EventArgs e)
        {
            // PopupCloseEvent is reached through the type, so it is static; without this removal
            // it would keep each opened popup alive and still notify it after closing.
            PopupWindowManager.PopupCloseEvent -= PopupCloseEvent;
            Window.GetWindow(this).Deactivated -= new EventHandler(ParentWindow_Deactivated);
            Window.GetWindow(this).LocationChanged -= new EventHandler(ParentWindow_LocationChanged);
            Window.GetWindow(this).RemoveHandler(Window.PreviewMouseDownEvent, new RoutedEventHandler(ParentWindow_PreviewMouseDown));
        }
        void ParentWindow_PreviewMouseDown(object a, EventArgs e)
        {
            if (IsMouseOver == false)
            {
                IsOpen = false;
            }
        }
        /// <summary>
        /// Moving the window closes the popup instead of leaving it at its old screen position.
        /// </summary>
        void ParentWindow_LocationChanged(object a, EventArgs b)
        {
            IsOpen = false;
        }
        private void ParentWindow_Deactivated(object a, EventArgs b)
        {
            IsOpen = false;
        }
        private void Menu_Click(object sender, RoutedEventArgs e)
        {
            IsOpen = false;
        }
    }
}
