/*
 * A borderless loading window whose caption label is read and written through a Title property,
 * and which the user drags around by holding the left mouse button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using log4net;

namespace Report.ExControls.UserControls
{
    /// <summary>
    /// Interaction logic for LoadingDialog.xaml
    /// </summary>
    public partial class LoadingDialog : Window
    {
        public LoadingDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides Window.Title: it writes to the Loading_Title label, not the window caption. The
        /// getter returns the label's content as text.
        /// </summary>
        public string Title
        {
            get { return this.Loading_Title.Content.ToString(); }
            set { this.Loading_Title.Content = value; }
        }

        /// <summary>
        /// 拖动功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be held down, which this handler's event ensures.
            this.DragMove();
        }
    }
}
