using Editor.Domain.SQL.Model;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorPanorama
    {
        /// <summary>
        /// The columns .CopyAndUpdate's Copy selects and reads for each row to copy; no piece sets it, so the select reads
        /// every column (null, as GetSelectCommand and ReaderToModel take it).
        /// </summary>
        private static SqlColumn[] _SelectColumns;
    }
}
