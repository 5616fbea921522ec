/*
 * Explicit values 0 to 3 fix each selection status's integer form.
 */
namespace Editor.Application.CustomControls.CustomTreeView
{
    public enum TreeViewSelectStatus
    {
        All = 0,
        All_Part = 1,
        Part = 2,
        None = 3
    }
}
