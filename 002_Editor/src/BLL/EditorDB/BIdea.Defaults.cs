using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Editor.BLL.Factory;
using Editor.BLL.Validate;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 创意的新增默认值、备份、重复标识、校验与逐列编辑: the steps the idea pieces' task workers
    /// (BIdea, .WordEditWorkers, .UpdateCopyWorkers, .CopyTemplateWorkers) run on each row, as BKeyword's. The text columns are Title, Desc1 and
    /// Desc2; the address columns VisitUrl, ShowUrl (computer) and MobileVisitUrl, MobileShowUrl.
    /// A plan for mobile only (EPlanDeviceType.Mobile) leaves its ideas' computer addresses alone.
    /// </summary>
    public static partial class BIdea
    {
        private static readonly string[] UrlColumns = { nameof(MIdea.VisitUrl), nameof(MIdea.MobileVisitUrl), nameof(MIdea.ShowUrl), nameof(MIdea.MobileShowUrl) };
        private static readonly string[] TextColumns = { nameof(MIdea.Title), nameof(MIdea.Desc1), nameof(MIdea.Desc2) };

        /// <summary>
        /// 新增默认值: a new local idea of aKey's account (new UUID, no online ID or status, tagged Add).
        /// </summary>
        public static void SetAddDefault(DBKey aKey, MIdea aModel)
        {
            aModel.UUID = GuidFactory.GetGuid(aKey);
            aModel.ID = 0;
            aModel.ConflictsStatus = 0;
            aModel.RepeatStatus = 0;
            aModel.OnlineStatus = EOnlineStatus.None;
            aModel.MobileOnlineStatus = EOnlineStatus.None;
            aModel.LocalStatus = string.Empty;
            aModel.Tag = ETagType.Add;
            aModel.TagBak = ETagType.Add;
            aModel.LastUpdateTime = DateTime.Now;
        }

        /// <summary>
        /// 备份: the online values (the Bak columns) take the model's current values.
        /// </summary>
        public static void UpdateBak(MIdea aModel)
        {
            aModel.TagBak = aModel.Tag;
            aModel.TitleBak = aModel.Title;
            aModel.Desc1Bak = aModel.Desc1;
            aModel.Desc2Bak = aModel.Desc2;
            aModel.VisitUrlBak = aModel.VisitUrl;
            aModel.MobileVisitUrlBak = aModel.MobileVisitUrl;
            aModel.ShowUrlBak = aModel.ShowUrl;
            aModel.MobileShowUrlBak = aModel.MobileShowUrl;
            aModel.PauseBak = aModel.Pause;
            aModel.RepeatBak = aModel.Repeat;
            aModel.IsMedicalBak = aModel.IsMedical;
        }

        /// <summary>
        /// 转化: the repeat key of the idea's title and descriptions (BKeyword.GetRepeatKey).
        /// </summary>
        public static void UpdateRepeat(MIdea aModel)
        {
            aModel.Repeat = BKeyword.GetRepeatKey(aModel.Title + "\n" + aModel.Desc1 + "\n" + aModel.Desc2);
        }

        /// <summary>
        /// 校验: the columns in aColumns (all when null or empty and aValidAll); errors only, as every
        /// caller files each result as an error status.
        /// </summary>
        public static List<ValidResult> ToValid(DBKey aKey, MIdea aModel, List<string> aColumns, bool aValidAll)
        {
            var results = new List<ValidResult>();
            Func<string, bool> isChecked = c => (aColumns == null || aColumns.Count == 0) ? aValidAll : aColumns.Contains(c);
            if (isChecked(nameof(MIdea.Title)))
            {
                Add(results, aModel, nameof(MIdea.Title), CommonValidate.TitleWildValid(aModel.Title));
            }
            if (isChecked(nameof(MIdea.Desc1)))
            {
                Add(results, aModel, nameof(MIdea.Desc1), CommonValidate.DescWildValid(aModel.Desc1));
            }
            if (isChecked(nameof(MIdea.Desc2)))
            {
                Add(results, aModel, nameof(MIdea.Desc2), CommonValidate.DescWildValid(aModel.Desc2));
            }
            if (isChecked(nameof(MIdea.MobileVisitUrl)))
            {
                Add(results, aModel, nameof(MIdea.MobileVisitUrl), IdeaMobileVisitUrlValidate.Validate(aKey, aModel.MobileVisitUrl));
            }
            return results;
        }

        private static void Add(List<ValidResult> aResults, MIdea aModel, string aColumn, ValidResult aValid)
        {
            // the wildcard checks give null for a passing value
            if (aValid != null && aValid.IsError) aResults.Add(new ValidResult { UUID = aModel.UUID, ColumnName = aColumn, IsError = true, ErrorCode = aValid.ErrorCode, Message = aValid.Message });
        }

        /// <summary>
        /// 计划的投放设备, read once a plan and kept in aPlanTypes.
        /// </summary>
        public static EPlanDeviceType GetDeviceType(DbConnection aConn, long aPlanUUID, ref ConcurrentDictionary<long, EPlanDeviceType> aPlanTypes)
        {
            if (aPlanTypes == null)
            {
                aPlanTypes = new ConcurrentDictionary<long, EPlanDeviceType>();
            }
            EPlanDeviceType type;
            if (!aPlanTypes.TryGetValue(aPlanUUID, out type))
            {
                MPlan plan = BPlan.GetByIndex(aConn, aPlanUUID, new SqlColumn(nameof(MPlan.DeviceType)));
                type = plan == null ? EPlanDeviceType.All : (EPlanDeviceType)(int)plan.DeviceType;
                aPlanTypes[aPlanUUID] = type;
            }
            return type;
        }

        /// <summary>
        /// Runs aEdit on each listed column of the idea that the plan's device type lets it edit
        /// (an empty one passed over when aSkipNull); true when a value changed.
        /// </summary>
        private static bool EditColumns(MIdea aModel, IEnumerable<string> aColumns, EPlanDeviceType aPlanType, bool aSkipNull, Func<string, bool, WordEditResult> aEdit)
        {
            bool changed = false;
            foreach (string column in aColumns)
            {
                bool isUrl = Array.IndexOf(UrlColumns, column) >= 0;
                if (!isUrl && Array.IndexOf(TextColumns, column) < 0)
                {
                    continue;
                }
                if (aPlanType == EPlanDeviceType.Mobile && (column == nameof(MIdea.VisitUrl) || column == nameof(MIdea.ShowUrl)))
                {
                    continue;
                }
                var property = typeof(MIdea).GetProperty(column);
                string oldValue = (string)property.GetValue(aModel);
                if (aSkipNull && string.IsNullOrEmpty(oldValue))
                {
                    continue;
                }
                WordEditResult result = aEdit(oldValue, isUrl);
                if (result.Result)
                {
                    property.SetValue(aModel, result.NewValue);
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// 查找替换: aData's replace of aRegex on its columns.
        /// </summary>
        public static bool IsMatchReplace(MIdea aModel, Regex aRegex, WordReplaceEditModel aData, EPlanDeviceType aPlanType)
        {
            return EditColumns(aModel, aData.Coloums, aPlanType, aData.IsSkipNull, (v, url) => url ? WordEditHelper.WordEditReplaceHttp(v, aData.ReplaceString, aRegex) : WordEditHelper.WordEditReplace(v, aData.ReplaceString, aRegex));
        }

        /// <summary>
        /// 插入: aData's text put before (or after, Post) each of its columns.
        /// </summary>
        public static bool IsMatchInsert(MIdea aModel, WordInsertEditModel aData, EPlanDeviceType aPlanType)
        {
            return EditColumns(aModel, aData.Coloums, aPlanType, aData.IsSkipNull, (v, url) => url ? WordEditHelper.WordEditInsertHttp(v, aData.InsertString, aData.Post) : WordEditHelper.WordEditInsert(v, aData.InsertString, aData.Post));
        }

        /// <summary>
        /// 清空: each of aData's columns emptied.
        /// </summary>
        public static bool DoCompulsoryCheck(MIdea aModel, WordDeleteEditModel aData, EPlanDeviceType aPlanType)
        {
            return EditColumns(aModel, aData.Coloums, aPlanType, true, (v, url) => WordEditHelper.WordEditCommon(v, string.Empty));
        }

        /// <summary>
        /// 统一修改: each of aData's columns takes its common text.
        /// </summary>
        public static bool DoCompulsoryCheckForCopy(MIdea aModel, WordCommonEditModel aData, EPlanDeviceType aPlanType)
        {
            return EditColumns(aModel, aData.Coloums, aPlanType, aData.IsSkipNull, (v, url) => url ? WordEditHelper.WordEditCommonHttp(v, aData.CommonString) : WordEditHelper.WordEditCommon(v, aData.CommonString));
        }

        /// <summary>
        /// 跟踪地址编辑: the template's address (URLEditHelper) on each of its address columns the
        /// plan's device type lets it edit; an empty address is left as it is. True when one changed.
        /// </summary>
        public static bool URLTrackFun(MIdea aModel, MConditionTemplate aTemplate, EPlanDeviceType aPlanType)
        {
            return EditColumns(aModel, aTemplate.URLModel.Coloums, aPlanType, true, (v, url) =>
            {
                URLEditResult edit = url ? URLEditHelper.URLEditHttp(v, aTemplate) : new URLEditResult();
                return new WordEditResult() { Result = edit.Result && edit.NewValue != v, NewValue = edit.NewValue };
            });
        }

        /// <summary>
        /// 网址编辑: URLTrackFun with aData as the template's address settings.
        /// </summary>
        public static bool URLEditFun(MIdea aModel, URLEditModel aData, EPlanDeviceType aPlanType)
        {
            return URLTrackFun(aModel, new MConditionTemplate() { URLModel = aData }, aPlanType);
        }

        /// <summary>
        /// 跟踪参数: a moved or copied idea's computer and mobile visit addresses take the target's
        /// tracking parameter (aPCPara, aMPara) by UrlParameterEditor.AddUrlParameter; each changed column joins aColumns.
        /// </summary>
        public static void UpdateTrackPara(DBKey aKey, MIdea aModel, List<string> aColumns, string aPCPara, string aMPara)
        {
            if (aModel == null)
            {
                return;
            }
            aModel.VisitUrl = AddTrackPara(aModel.VisitUrl, aPCPara, nameof(MIdea.VisitUrl), aColumns);
            aModel.MobileVisitUrl = AddTrackPara(aModel.MobileVisitUrl, aMPara, nameof(MIdea.MobileVisitUrl), aColumns);
        }

        private static string AddTrackPara(string aUrl, string aPara, string aColumn, List<string> aColumns)
        {
            URLEditResult edit = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aUrl, aPara);
            if (!edit.Result || edit.NewValue == aUrl)
            {
                return aUrl;
            }
            if (aColumns != null && !aColumns.Contains(aColumn))
            {
                aColumns.Add(aColumn);
            }
            return edit.NewValue;
        }

        /// <summary>
        /// The idea DAL as the task workers of BIdea.CopyTemplateWorkers name it.
        /// </summary>
        private static Editor.DalInterface.EditorDB.IIdea _DBAgent { get { return IdeaDal; } }

        private sealed partial class IdeaRestoreDeleteContext
        {
            public TaskCommand aComm;
            public DBHelper _DBHelper;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public SqlColumn[] _SelectColumns;
            public ConcurrentDictionary<long, long> _ParentDic;
            public bool _TaskResult;
            public int _TaskCurrentCount;
            public int _TaskTotalCount;
        }
    }
}
