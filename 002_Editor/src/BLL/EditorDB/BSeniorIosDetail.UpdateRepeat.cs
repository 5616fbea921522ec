using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorIosDetail
    {
        /// <summary>
        /// 转化: the component has no repeat key to work out (as every component's UpdateRepeat).
        /// </summary>
        public static void UpdateRepeat(MSeniorIosDetail aSource)
        {
        }
    }
}
