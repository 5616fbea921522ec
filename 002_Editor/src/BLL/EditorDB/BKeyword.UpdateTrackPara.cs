using System.Collections.Generic;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BKeyword
    {
        /// <summary>
        /// 跟踪参数: the keyword's computer and mobile visit addresses take the tracking parameter
        /// (aPCPara, aMPara: "name=value"), once; each changed column joins aColumns (as BIdea's).
        /// </summary>
        public static void UpdateTrackPara(DBKey aKey, MKeyword aModel, List<string> aColumns, string aPCPara, string aMPara)
        {
            if (aModel == null)
            {
                return;
            }
            aModel.VisitUrl = AddTrackPara(aModel.VisitUrl, aPCPara, nameof(MKeyword.VisitUrl), aColumns);
            aModel.MobileVisitUrl = AddTrackPara(aModel.MobileVisitUrl, aMPara, nameof(MKeyword.MobileVisitUrl), aColumns);
        }

        private static string AddTrackPara(string aUrl, string aPara, string aColumn, List<string> aColumns)
        {
            if (string.IsNullOrEmpty(aUrl) || string.IsNullOrEmpty(aPara) || aUrl.Contains(aPara))
            {
                return aUrl;
            }
            if (aColumns != null && !aColumns.Contains(aColumn))
            {
                aColumns.Add(aColumn);
            }
            return aUrl + (aUrl.Contains("?") ? "&" : "?") + aPara;
        }
    }
}
