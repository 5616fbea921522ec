using System.Windows.Controls;

namespace Pro.EditorQH360Enterprise.Module
{
    /// <summary>
    /// 新调词: the editor's place in the main window.
    /// </summary>
    public class ModuleEditor : UserControl
    {
        /// <summary>
        /// The editor's views go here.
        /// </summary>
        public Grid EditorContainer { get; } = new Grid();

        public ModuleEditor()
        {
            Content = EditorContainer;
        }
    }
}
