using System.Windows.Controls;

namespace Editor.Application.Operate.Advanced
{
    /// <summary>
    /// Interaction logic for MatchTypeToolTip.xaml
    /// </summary>
    public partial class MatchTypeToolTip : UserControl
    {

        /// <summary>
        /// Partial class; the XAML file supplies the layout and the other half of this type.
        /// </summary>
        public MatchTypeToolTip()
        {
            // Must run first so the elements declared in XAML exist before use.
            InitializeComponent();
        }
    }
}
