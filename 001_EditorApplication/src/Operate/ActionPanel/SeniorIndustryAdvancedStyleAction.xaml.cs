/*
 * Code-behind for a XAML-defined action panel, whose constructor loads the paired markup.
 */
namespace Editor.Application.Operate.ActionPanel
{
    /// <summary>
    /// SeniorIndustryAdvancedStyleAction.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorIndustryAdvancedStyleAction
    {
        public SeniorIndustryAdvancedStyleAction()
        {
            // Builds the controls declared in XAML; named elements stay null until this runs.
            InitializeComponent();
        }


    }
}
