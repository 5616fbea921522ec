namespace Editor.BLL.ImportExport.Export
{
    /// <summary>
    /// 导出用词: the names under which the phone queries return the plan and group names
    /// (JW_Phone.PName, JW_Phone.GName), and the separator of the clipboard text.
    /// </summary>
    public class WordConst
    {
        public static readonly string Number = Editor.Domain.EditorDB.JW_Phone.PName;

        public static readonly string Agent = Editor.Domain.EditorDB.JW_Phone.GName;

        public static readonly string Comma = ",";
    }
}
