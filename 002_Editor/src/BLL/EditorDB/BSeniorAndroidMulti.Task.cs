using Editor.DalInterface.EditorDB;
using Privonex.shenmaapi.Model;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// What BSeniorAndroidMulti.7 reads and no piece that builds declares: the data access `_dal` (the first commit
    /// declares it in BSeniorAndroidMulti.cs, out) and the sort of app-library links by slot
    /// (IndexFilters.Instance.CompareIndex), declared once here.
    /// </summary>
    public partial class BSeniorAndroidMulti
    {
        static ISeniorAndroidMulti _dal = Editor.BLL.Factory.DalFactory.EditorDB.SeniorAndroidMulti;

        private sealed partial class IndexFilters
        {
            internal static readonly IndexFilters Instance = new IndexFilters();

            internal int CompareIndex(AppLibRelation a, AppLibRelation b)
            {
                return a.index.CompareTo(b.index);
            }
        }
    }
}
