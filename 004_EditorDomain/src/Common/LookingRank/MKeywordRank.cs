/*
 * Carries one keyword's rank lookup. It holds the account, plan and group ids, the word and its
 * region, and the device type. It also holds creative URLs, the fetched result HTML, an error
 * message and two untyped parsing inputs for the PC and mobile result pages.
 */
using Privonex.shenmaapi.Common;
using System.Collections.Generic;

namespace Editor.Domain.Common.LookingRank
{
    public class MKeywordRank
    {
        public long AccountId { get; set; }

        public string AccountName { get; set; }

        public long PlanID { get; set; }

        public string VisitUrl { get; set; }

        public long GroupId { get; set; }

        public DBKey DBkey { get; set; }

        public string ResultHtml { get; set; }

        public string Word { get; set; }

        public long KeywordUuId { get; set; }

        public string Region { get; set; }

        public long RegionCode { get; set; }

        public MRegionCodeItem RegionItem { get; set; }

        public EDeviceType DeviceType { get; set; }

        public bool IsSecoundURL { get; set; }

        public List<string> IdeaUrls { get; set; }

        public string ErrorMsg { get; set; }

        /// <summary>
        /// 计算机端结果页的解析输入（Editor.BLL.CheckRank.MParsing.MPreviewSemAdInput）
        /// </summary>
        public object PCAdInPut { get; set; }

        /// <summary>
        /// 移动端结果页的解析输入（Editor.BLL.CheckRank.MParsing.MPreviewSemAdInput）
        /// </summary>
        public object MOAdInPut { get; set; }


        public MKeywordRank()
        {
            // IdeaUrls starts as an empty list so callers can add to it without a null check,
            // while the other reference properties start null.
            IdeaUrls = new List<string>();
        }
    }
}
