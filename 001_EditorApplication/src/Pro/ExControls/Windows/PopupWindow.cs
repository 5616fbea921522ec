using System;
using System.Windows;

namespace Pro.ExControls.Windows
{
    /// <summary>
    /// 弹出窗体
    /// </summary>
    public class PopupWindow : Window
    {
        public Boolean IsClosed { get; private set; }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            IsClosed = true;
        }

        /// <summary>
        /// A closed window cannot be shown again, so its last result is returned instead.
        /// </summary>
        public new Nullable<Boolean> ShowDialog()
        {
            if (IsClosed)
            {
                return DialogResult;
            }
            return base.ShowDialog();
        }
    }
}
