using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BPhone
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MPhone aSource)
        {
            if (aSource != null)
            {
                aSource.TagBak = aSource.Tag;
                aSource.NumBak = aSource.Num;
                aSource.PauseBak = aSource.Pause;
                aSource.RepeatBak = aSource.Repeat;
            }
        }
    }
}
