/*
 * Keeps one static cache of site pages for a single account key, filled from the
 * ToolService.SitePage call. GetPages is the entry point. It reloads when the cache is null, empty
 * or belongs to another key. The load passes through GetRequestSitePage, which turns the key into
 * a numeric ID, then GetRequestSitePageByShenma, which authenticates and appends the returned
 * pages. Clear drops the cache so the next GetPages call fetches again, and failures are logged
 * and give null.
 */
using Editor.Domain.Common;
using Privonex.shenmaapi;
using Privonex.shenmaapi.Api;
using Privonex.shenmaapi.Model;
using Pro.Common;
using System;
using System.Collections.Generic;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 平台内网站工厂，用于获取平台配置信息的
    /// </summary>
    public class SitePageFactory
    {
        #region 变量

        /// <summary>
        /// 分页数据集合
        /// </summary>
        static List<SitePage> mPages;

        /// <summary>
        /// 分页数据所属的账户
        /// </summary>
        static string mPagesKey;

        #endregion

        #region 方法

        /// <summary>
        /// 获取分页数据集合
        /// </summary>
        public static List<SitePage> GetPages(DBKey aKey)
        {
            try
            {
                // A null key maps to a null tag, so switching between no key and a real key also
                // counts as a key change.
                string lKey = aKey == null ? null : aKey.Key;
                if (mPages == null || mPages.Count == 0 || mPagesKey != lKey)
                {
                    // The cache is static and holds the pages of one account: a different key
                    // drops the cached pages and loads that account's pages.
                    mPages = null;
                    GetRequestSitePage(aKey);
                    // The key is recorded even when nothing loaded; mPages then stays null, so the
                    // next call with the same key tries the request again, and an empty page list
                    // does the same.
                    mPagesKey = lKey;
                }

                return mPages;
            }
            catch (Exception ex)
            {
                (new Untity.BLL.Common.PublicService()).Print.Error("获取分页数据集合失败！", ex);
                // Callers get null here, the same value they get when no pages could be loaded, so
                // they must check it.
                return default(List<SitePage>);
            }
        }

        /// <summary>
        /// 请求获取分页数据集合
        /// </summary>
        static void GetRequestSitePage(DBKey aKey)
        {
            try
            {
                if (aKey == null || string.IsNullOrEmpty(aKey.Key)) return;
                long lKeyID = MyConvert.ToLong(aKey.Key);
                // A key whose conversion gives 0 is treated as having no account, so no request is
                // made and the cache stays null.
                if (lKeyID == 0) return;

                GetRequestSitePageByShenma(lKeyID);
            }
            catch (Exception ex)
            {
                (new Untity.BLL.Common.PublicService()).Print.Error("请求获取分页数据集合失败！", ex);
            }
        }

        /// <summary>
        /// 请求获取分页数据集合
        /// </summary>
        /// <param name="aKeyID"></param>
        static void GetRequestSitePageByShenma(long aKeyID)
        {
            try
            {
                ApiHeader lHeader = AuthHeaderFactory.GetAuthHeaderByID(aKeyID);
                // Without an authentication header for this ID no request is sent and the cache is
                // left as GetPages set it.
                if (lHeader == null) return;

                ToolService lService = new ToolService(lHeader);
                ApiResult<SitePageResponse> lResult = lService.SitePage();

                // Only a successful result that carries a page list is used; any other outcome
                // leaves the cache untouched.
                if (lResult.status != ResultStatus.success || lResult.body == null || lResult.body.sitePages == null) return;

                List<SitePage> lNewPages = lResult.body.sitePages;

                if (mPages == null) mPages = new List<SitePage>();

                // Pages are appended, not replaced; GetPages nulls mPages before loading, so each
                // reload starts from a new list.
                mPages.AddRange(lNewPages);
            }
            catch (Exception ex)
            {
                (new Untity.BLL.Common.PublicService()).Print.Error("请求获取分页数据集合失败！", ex);
            }
        }

        /// <summary>
        /// 清空
        /// </summary>
        public static void Clear()
        {
            try
            {
                if (mPages == null) return;

                mPages.Clear();
                // mPagesKey is kept, but because mPages is now null the next GetPages call reloads
                // even for the same key.
                mPages = null;
            }
            catch (Exception ex)
            {
                (new Untity.BLL.Common.PublicService()).Print.Error("清空分页数据集合失败！", ex);
            }
        }

        #endregion
    }
}
