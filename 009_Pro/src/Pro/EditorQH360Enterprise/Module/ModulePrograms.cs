using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.Module
{
    /// <summary>
    /// 方案: the programs' place in the main window.
    /// </summary>
    public class ModulePrograms : UserControl
    {
        public Grid ProgramsContainer { get; } = new Grid();

        public ModulePrograms()
        {
            Content = ProgramsContainer;
        }
    }
}
