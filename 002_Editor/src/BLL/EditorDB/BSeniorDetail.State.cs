namespace Editor.BLL.EditorDB
{
    public partial class BSeniorDetail
    {
        /// <summary>
        /// The detail component's data access, declared once as the pieces read it (pieces .4,
        /// .7, ... run their commands through it).
        /// </summary>
        private static Editor.DalInterface.EditorDB.ISeniorDetail iSeniorDetail = Editor.BLL.Factory.DalFactory.EditorDB.SeniorDetail;
    }
}
