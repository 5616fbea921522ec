/*
 * Two tree selection kinds: Single is 0, and Multi is 1 by implicit numbering.
 */
namespace Editor.Application.CustomControls.CustomTreeView
{
    public enum TreeViewSelectType
    {
        Single,
        Multi
    }
}
