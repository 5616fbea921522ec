using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 关键词 设置Url追踪: the keywords' address columns under a tracking template, as the other
    /// entities' TrackURL (BGuides.TrackURL): one transaction, the tree status committed after it.
    /// </summary>
    public partial class BKeyword
    {
        /// <summary>
        /// Track编辑操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            var _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    aComm.Complate(null, null, "取消操作", 0);
                    _EditResult.Result = false;
                    return _EditResult;
                }
                string[] _EditColumns = aTemplate.URLModel.Coloums == null ? new string[0] : aTemplate.URLModel.Coloums.ToArray();
                string[] _UpdateColumns = new[] { nameof(MKeyword.VisitUrl), nameof(MKeyword.MobileVisitUrl), nameof(MKeyword.LocalStatus), nameof(MKeyword.Tag), nameof(MKeyword.LastUpdateTime) };
                SqlColumn[] _SelectColumns = new[] { "UUID", "PlanUUID", "PlanID", "GroupUUID", "GroupID", "Word", "VisitUrl", "MobileVisitUrl", "LocalStatus", "Tag" }.Select(c => new SqlColumn(c)).ToArray();
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                _EditResult.TotalCount = _TaskTotalCount;
                // the template's items and URLString take each row's values, so the caller's stays as given
                MConditionTemplate _NewTemplate = new MConditionTemplate();
                _NewTemplate.Copy(aTemplate);
                _NewTemplate.URLModel = new URLEditModel() { Coloums = aTemplate.URLModel.Coloums, URLOpt = aTemplate.URLModel.URLOpt, IsSkipNull = aTemplate.URLModel.IsSkipNull, NeedBackup = aTemplate.URLModel.NeedBackup };
                var _PlanNames = new Dictionary<long, string>();
                var _GroupNames = new Dictionary<long, string>();
                foreach (List<long> _Part in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    var _Wheres = new List<SqlWhere>() { keywordDal.GetWhereContain(ESqlConnectionSign.And, "UUID", _Part) };
                    using (DbCommand _SelectCommand = keywordDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                    using (DbCommand _UpdateCommand = keywordDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                    using (DbCommand _DefaultTagCommand = keywordDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = keywordDal.ExecuteReader(_SelectCommand))
                    {
                        while (_Reader != null && _Reader.Read())
                        {
                            if (aComm.IsCancel)
                            {
                                break;
                            }
                            MKeyword _Model = new MKeyword();
                            ReaderToModel(_Reader, _Model, _SelectColumns);
                            // 计划名称列 reads GName and 推广单元列 PName (UrlParameterEditor)
                            ParameterValue _Value = new ParameterValue()
                            {
                                GName = PlanName(_DBHelper, _Model.PlanUUID, _PlanNames),
                                PName = GroupName(_DBHelper, _Model.GroupUUID, _GroupNames),
                                Word = _Model.Word,
                                AID = MyConvert.ToLong(aKey.Key),
                                PID = _Model.PlanID,
                                GID = _Model.GroupID
                            };
                            StringBuilder _Url = new StringBuilder(_NewTemplate.TargetURL ?? string.Empty);
                            UrlParameterEditor.ApplyConditionEdit(_NewTemplate, _Value, _Url);
                            _NewTemplate.URLModel.URLString = _Url.ToString();
                            // a keyword whose addresses stay as they were is not written
                            if (!URLTrackFun(_Model, _NewTemplate))
                            {
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                continue;
                            }
                            _Model.LocalStatus = MergeLocalStatus(_Model.LocalStatus, ToValid(aKey, _Model, _EditColumns, true), _EditColumns);
                            if (_Model.Tag == ETagType.Default)
                            {
                                _Model.Tag = ETagType.Update;
                            }
                            _Model.LastUpdateTime = _UpdateTime;
                            keywordDal.SetParameter(_UpdateCommand, "UUID", _Model.UUID);
                            keywordDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns);
                            keywordDal.ExecuteNonQuery(_UpdateCommand);
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                keywordDal.SetParameter(_DefaultTagCommand, "UUID", _Model.UUID);
                                keywordDal.ExecuteNonQuery(_DefaultTagCommand);
                            }
                            _TreeStatus.Add(EDataType.Keyword, _Model.GroupUUID);
                            MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            MyTools.CountIncrement(ref _EditResult.SuccessCount);
                        }
                    }
                }
                // a cancel during the run keeps none of its edits
                if (aComm.IsCancel)
                {
                    _DBHelper.Rollback();
                    _EditResult.Result = false;
                    return _EditResult;
                }
                _DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
            }
            catch (Exception e)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(e);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

        /// <summary>
        /// Track 编辑操作: true when the template changed at least one of the listed address columns;
        /// an empty address is left as it is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool URLTrackFun(MKeyword aSource, MConditionTemplate aModel)
        {
            bool _Result = false;
            try
            {
                foreach (var _Column in aModel.URLModel.Coloums)
                {
                    switch (_Column)
                    {
                        case nameof(MKeyword.VisitUrl):
                            if (!string.IsNullOrEmpty(aSource.VisitUrl))
                            {
                                var _Edit = URLEditHelper.URLEditHttp(aSource.VisitUrl, aModel);
                                if (_Edit.Result)
                                {
                                    aSource.VisitUrl = _Edit.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                        case nameof(MKeyword.MobileVisitUrl):
                            if (!string.IsNullOrEmpty(aSource.MobileVisitUrl))
                            {
                                var _Edit = URLEditHelper.URLEditHttp(aSource.MobileVisitUrl, aModel);
                                if (_Edit.Result)
                                {
                                    aSource.MobileVisitUrl = _Edit.NewValue;
                                    _Result = true;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
            return _Result;
        }

        /// <summary>
        /// The row's LocalStatus after a check of aColumns: their earlier errors go, the new ones come in;
        /// no error left is stored as "".
        /// </summary>
        private static string MergeLocalStatus(string aLocalStatus, List<ValidResult> aValids, string[] aColumns)
        {
            List<LocalStatusModel> _Old = JsonHelper.Deserialize<List<LocalStatusModel>>(aLocalStatus);
            if (_Old != null)
            {
                _Old.RemoveAll(e => aColumns.Contains(e.ColumnName));
            }
            if (aValids != null && aValids.Count > 0)
            {
                if (_Old == null)
                {
                    _Old = new List<LocalStatusModel>();
                }
                _Old.AddRange(aValids.Where(v => v.IsError).Select(v => new LocalStatusModel() { ColumnName = v.ColumnName, ErrorCode = v.ErrorCode }));
            }
            return _Old == null || _Old.Count == 0 ? "" : JsonHelper.SerializeObject(_Old);
        }

        private static string PlanName(DBHelper aDBHelper, long aPlanUUID, Dictionary<long, string> aNames)
        {
            string _Name;
            if (!aNames.TryGetValue(aPlanUUID, out _Name))
            {
                MPlan _Plan = BPlan.GetByIndex(aDBHelper.Conn, aPlanUUID, new SqlColumn("Name"));
                _Name = _Plan == null ? null : _Plan.Name;
                aNames[aPlanUUID] = _Name;
            }
            return _Name;
        }

        private static string GroupName(DBHelper aDBHelper, long aGroupUUID, Dictionary<long, string> aNames)
        {
            string _Name;
            if (!aNames.TryGetValue(aGroupUUID, out _Name))
            {
                MGroup _Group = BGroup.GetByIndex(aDBHelper.Conn, aGroupUUID, new SqlColumn("Name"));
                _Name = _Group == null ? null : _Group.Name;
                aNames[aGroupUUID] = _Name;
            }
            return _Name;
        }
    }
}
