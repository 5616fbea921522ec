/*
 * Looks up one idea, sublink or group by account ID and record ID through BIdea, BSublink and
 * BGroup, and turns any exception from those calls into a null result, so callers must check for
 * null.
 */
using Editor.BLL.EditorDB;
using Pro.Common.Helper;

namespace Report.Bll.ReportDownload.Report
{
    public class EditorDBHelper
    {
        /// <summary>
        /// ( 获取指定的创意)
        /// </summary>
        public static CommonIdeaModel getMIdeaById(long accountID, long cid)
        {
            // This starting instance is replaced on success and dropped on failure, so it is never
            // the value returned.
            var model = new CommonIdeaModel();
            try
            {
                model = BIdea.GetListByID(accountID, cid);
            }
            catch (System.Exception)
            {
                // The exception is discarded, so callers learn of a failure only through the null.
                return null;
            }
            return model;
        }

        /// <summary>
        /// ( 获取指定的推广链接)
        /// </summary>
        public static CommonSublinkModel getMSublinkById(long accountID, long sublinkId)
        {
            var model = new CommonSublinkModel();
            try
            {
                model = BSublink.GetListByID(accountID, sublinkId);
            }
            catch (System.Exception)
            {
                return null;
            }
            return model;
        }

        /// <summary>
        /// ( 获取指定的组)
        /// </summary>
        public static CommonGroupModel GetMGroupByID(long aAccountID,long aGroupID)
        { var model = new CommonGroupModel();
            try {
                // The same catch-to-null rule as the two methods above applies here.
                model = BGroup.GetModelByID(aAccountID, aGroupID);
            }
            catch (System.Exception)
            {
                return null;
            }
            return model;
        }
    }
}
