using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSublink
    {
        /// <summary>
        /// 备份: each Bak column takes the current value (the values as the platform holds them).
        /// </summary>
        public static void UpdateBak(MSublink aSource)
        {
            if (aSource != null)
            {
                aSource.TagBak = aSource.Tag;
                aSource.DescBak = aSource.Desc;
                aSource.DescUrlBak = aSource.DescUrl;
                aSource.DeviceTypeBak = aSource.DeviceType;
                aSource.PauseBak = aSource.Pause;
                aSource.PositionBak = aSource.Position;
                aSource.RepeatBak = aSource.Repeat;
            }
        }
    }
}
