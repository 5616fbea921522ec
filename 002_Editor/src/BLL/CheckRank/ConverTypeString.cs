using Editor.Domain.Common;
using Editor.Domain.Common.LookingRank;
using EDeviceType = Editor.Domain.CommEnum.EDeviceType;

namespace Editor.BLL.CheckRank
{
    /// <summary>
    /// 排名结果转文字
    /// </summary>
    public class ConverTypeString
    {
        /// <summary>
        /// The rank as shown in the result list: the position's display text followed by the rank
        /// within that column (for example the left column's text and 2); a position without a
        /// rank shows its text alone. The device does not change the text.
        /// </summary>
        public static string GetRankByResult(MAdPostion aPostion, EDeviceType aDeviceType)
        {
            if (aPostion == null)
            {
                return string.Empty;
            }
            string text = aPostion.Postion.GetAttachBinderData();
            if (aPostion.Ranking > 0)
            {
                return text + aPostion.Ranking;
            }
            return text;
        }
    }
}
