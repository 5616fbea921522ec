namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Column names of the report tables, as BAccountRpt names them
    /// </summary>
    public static class Cnst
    {
        /// <summary>
        /// JW_AccountRpt: the first commit's column names of that table (CAccountRpt)
        /// </summary>
        public class cAccount : Editor.Domain.EditorDB.TableColumn.CAccountRpt
        {
        }
    }
}
