/*
 * Describes one advertisement slot found for a keyword: its placement, its rank within that
 * placement and a set of URL strings. It also offers a field-by-field Copy and a ComparePostion
 * that orders two slots. The comparison reads only Postion and Ranking, so keyword and URL fields
 * play no part in it. It returns 0, 1 or -1. It gives -1 whenever the other slot has a smaller
 * Ranking in the same placement, is Left while this one is not, or has a placement while this one
 * is None.
 */
using Editor.Domain.CommEnum;

namespace Editor.Domain.Common.LookingRank
{
    /// <summary>
    /// 广告位置
    /// </summary>
    public class MAdPostion
    {
        /// <summary>
        /// 位置
        /// </summary>
        public EPostionType Postion { get; set; }

        /// <summary>
        /// 排位
        /// </summary>
        public int Ranking { get; set; }

        /// <summary>
        /// 关键词
        /// </summary>
        public string Keyword { get; set; }

        /// <summary>
        /// 关键词id
        /// </summary>
        public string KeywordId { get; set; }

        /// <summary>
        /// 增价前广告URL
        /// </summary>
        public string PreAdUrl { get; set; }
        /// <summary>
        /// 出价URL
        /// </summary>
        public string BidUrl { get; set; }

        /// <summary>
        /// 增价后广告URL
        /// </summary>
        public string LastAdUrl { get; set; }

        /// <summary>
        /// 首页展示URL
        /// </summary>
        public string FirstAdUrl { get; set; }

        /// <summary>
        /// 第二页展示URL
        /// </summary>
        public string SecAdUrl { get; set; }

        /// <summary>
        /// 第三页展示URL
        /// </summary>
        public string ThdAdUrl { get; set; }

        /// <summary>
        /// 第四页展示URL
        /// </summary>
        public string FourAdUrl { get; set; }

        /// <summary>
        /// 第五页URL
        /// </summary>
        public string FifAdUrl { get; set; }


        public MAdPostion()
        {
            // Starts as Unknow, not None, and ComparePostion treats only None as "no rank found",
            // so a fresh instance goes through the placement and rank branches instead.
            Postion = EPostionType.Unknow;
        }


        /// <summary>
        /// 拷贝
        /// </summary>
        /// <returns></returns>
        public MAdPostion Copy()
        {
            // Builds a new instance and assigns all twelve properties, so the copy's properties
            // can be reassigned without affecting this one.
            return new MAdPostion
            {
                Postion = this.Postion,
                Ranking = this.Ranking,
                Keyword = this.Keyword,
                KeywordId = this.KeywordId,
                PreAdUrl = this.PreAdUrl,
                BidUrl = this.BidUrl,
                LastAdUrl = this.LastAdUrl,
                FirstAdUrl = this.FirstAdUrl,
                SecAdUrl = this.SecAdUrl,
                ThdAdUrl = this.ThdAdUrl,
                FourAdUrl = this.FourAdUrl,
                FifAdUrl = this.FifAdUrl
            };
        }


        /// <summary>
        /// 坑位比较
        /// </summary>
        /// <param name="targetPostion"></param>
        /// <returns></returns>
        public int ComparePostion(MAdPostion targetPostion)
        {
            // A null target yields 0, the same answer as two equal slots.
            if (targetPostion == null)
                return 0; //异常情况

            // The None check on this side comes first, so an unranked slot is never compared by
            // Ranking.
            if (this.Postion == EPostionType.None)
            {
                //查找不到排位情况
                if (targetPostion.Postion == EPostionType.None)
                    return 0; //相同

                return -1; //目标坑位能让关键词排上比较有利，查找不到排位相当于还没有排名
            }

            if (Postion == targetPostion.Postion && Ranking == targetPostion.Ranking)
            {
                //左侧，右侧，排名相同则视为相同
                return 0;
            }

            // Example: both Left, this Ranking 3 and target Ranking 1 gives -1, while 1 against 3
            // falls to the next branch and gives 1.
            if (Postion == targetPostion.Postion && Ranking > targetPostion.Ranking)
            {
                //左侧，右侧，排名当前比目标坑位高，则详目标坑位比较坏
                return -1;
            }

            if (Postion == targetPostion.Postion && Ranking < targetPostion.Ranking)
            {
                //左侧，右侧，排名当前比目标坑位低，则详目标坑位比较好
                return 1;
            }

            //当前在右侧，目标在左侧，则详目标坑位较好
            if (Postion == EPostionType.Left || targetPostion.Postion == EPostionType.None)
                return 1;

            // Reached only when the placements differ, this is neither None nor Left, and the
            // target is not None. For instance, this Right against target Left gives -1.
            return -1;
        }
    }
}
