using Editor.DalInterface.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCss
    {
        /// <summary>
        /// The CSS component's data access, declared once as the pieces read it: piece .2's static
        /// constructor sets it from the DAL factory, piece .4 runs its commands through it.
        /// </summary>
        private static ISeniorCss IBZFHGV1PSD;
    }
}
