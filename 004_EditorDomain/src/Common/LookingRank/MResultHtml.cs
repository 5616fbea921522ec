/*
 * Pairs an API result of ad rank info with the keyword rank it belongs to. Both getters create an
 * empty object on first read when none is stored, so reading them never yields null.
 */
using Privonex.shenmaapi;
using Privonex.shenmaapi.Model;

namespace Editor.Domain.Common.LookingRank
{
    public class MResultHtml
    {
        private ApiResult<AdRankInfo> m_ResultHtml;

        private MKeywordRank m_RankKeyword;

        public ApiResult<AdRankInfo> ResultHtml
        {
            get
            {
                // Assigning null through the setter is undone by the next read, which stores and
                // returns a fresh empty result.
                if (this.m_ResultHtml == null)
                {
                    this.m_ResultHtml = new ApiResult<AdRankInfo>();
                }
                return this.m_ResultHtml;
            }
            set => this.m_ResultHtml = value;
        }

        public MKeywordRank RankKeyword
        {
            get
            {
                if (this.m_RankKeyword == null)
                {
                    this.m_RankKeyword = new MKeywordRank();
                }
                return this.m_RankKeyword;
            }
            set => this.m_RankKeyword = value;
        }
    }
}
