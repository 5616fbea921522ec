namespace Editor.Application.CustomControls.CustomDataGrid
{
    /// <summary>
    /// 过滤条件命令的状态（DataGridViewCommand.State）；调用方未用到任何取值，故此处不列成员。
    /// </summary>
    internal enum CommandState
    {
    }
}
