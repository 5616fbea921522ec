/*
 * Four values tag a grid row as unchanged, added, updated or deleted.
 */
namespace Editor.Application.CustomControls.CustomDataGrid.CellModel
{
    /// <summary>
    /// 行数据状态
    /// </summary>
    public enum TagType
    {
        None,
        Add,
        Update,
        Delete
    }
}
