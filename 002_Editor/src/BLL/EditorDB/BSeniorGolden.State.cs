namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGolden
    {
        /// <summary>
        /// The golden component's data access, declared once as the pieces read it (pieces .5,
        /// .10, ... run their commands through it).
        /// </summary>
        private static Editor.DalInterface.EditorDB.ISeniorGolden lbBFRUSEAL9 = Editor.BLL.Factory.DalFactory.EditorDB.SeniorGolden;
    }
}
