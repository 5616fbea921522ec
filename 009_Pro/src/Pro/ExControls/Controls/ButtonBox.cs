using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace Pro.ExControls.Controls
{
    /// <summary>
    /// 下拉按钮: a button showing Text that opens its content (the buttons it holds) below it;
    /// a click on one of them closes it again.
    /// </summary>
    [ContentProperty("PopupContent")]
    public class ButtonBox : ToggleButton
    {
        private readonly Popup mPopup = new Popup() { StaysOpen = false, Placement = PlacementMode.Bottom };

        public ButtonBox()
        {
            mPopup.PlacementTarget = this;
            mPopup.Closed += (s, e) => { IsChecked = false; };
            mPopup.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler((s, e) => { mPopup.IsOpen = false; }));
            Checked += (s, e) => { mPopup.IsOpen = true; };
        }

        /// <summary>
        /// 按钮文字
        /// </summary>
        public string Text
        {
            get { return Content as string; }
            set { Content = value; }
        }

        /// <summary>
        /// 下拉内容
        /// </summary>
        public UIElement PopupContent
        {
            get { return mPopup.Child; }
            set { mPopup.Child = value; }
        }
    }
}
