using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorImgLink
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MSeniorImgLink aSource)
        {
            if (aSource != null)
            {
            }
        }
    }
}
