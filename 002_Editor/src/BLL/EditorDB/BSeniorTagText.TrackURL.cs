using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 设置Url追踪: the job that BatchTrackPara calls for this component and that no piece that builds holds, in the
    /// form of BSeniorAndroidMulti.TrackURL: one transaction, the tree status committed after it; each
    /// row edited by the first commit's URLEditFun (BSeniorTagText.CheckPara).
    /// </summary>
    public partial class BSeniorTagText
    {
        /// <summary>
        /// Track编辑操作
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            ISeniorTagText _Dal = DalFactory.EditorDB.SeniorTagText;
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                if (aComm.IsCancel)
                {
                    _EditResult.Result = false;
                    return _EditResult;
                }
                List<string> _UpdateColumns = new List<string> { "Tag", "LastUpdateTime" };
                if (aTemplate.URLModel.Coloums != null)
                {
                    _UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
                }
                SqlColumn[] _SelectColumns = new[] { "UUID", "PlanUUID", "PlanID", "GroupUUID", "GroupID", "Tag", "TargetUrl", "ProUrl1", "ProUrl2", "ProUrl3" }
                    .Select(c => new SqlColumn(c)).ToArray();
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                _EditResult.TotalCount = _TaskTotalCount;
                // the template's URLString takes each row's values, so the caller's template stays as given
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
                    var _Wheres = new List<SqlWhere>() { _Dal.GetWhereContain(ESqlConnectionSign.And, "UUID", _Part) };
                    using (DbCommand _SelectCommand = _Dal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                    using (DbCommand _UpdateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand _DefaultTagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    {
                        var _Models = new List<MSeniorTagText>();
                        using (DbDataReader _Reader = _Dal.ExecuteReader(_SelectCommand))
                        {
                            while (_Reader != null && _Reader.Read())
                            {
                                MSeniorTagText _Model = new MSeniorTagText();
                                ReaderToModel(_Reader, _Model, _SelectColumns);
                                _Models.Add(_Model);
                            }
                        }
                        foreach (MSeniorTagText _Model in _Models)
                        {
                            if (aComm.IsCancel)
                            {
                                break;
                            }
                            // 计划名称列 reads GName and 推广单元列 PName (UrlParameterEditor)
                            ParameterValue _Value = new ParameterValue()
                            {
                                GName = BSeniorAndroidMulti.PlanName(_DBHelper, _Model.PlanUUID, _PlanNames),
                                PName = BSeniorAndroidMulti.GroupName(_DBHelper, _Model.GroupUUID, _GroupNames),
                                AID = MyConvert.ToLong(aKey.Key),
                                PID = _Model.PlanID,
                                GID = _Model.GroupID
                            };
                            StringBuilder _Url = new StringBuilder(_NewTemplate.TargetURL ?? string.Empty);
                            UrlParameterEditor.ApplyConditionEdit(_NewTemplate, _Value, _Url);
                            _NewTemplate.URLModel.URLString = _Url.ToString();
                            _TaskCurrentCount++;
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                            if (!URLEditFun(_Model, _NewTemplate))
                            {
                                continue;
                            }
                            if (_Model.Tag == ETagType.Default)
                            {
                                _Model.Tag = ETagType.Update;
                            }
                            _Model.LastUpdateTime = _UpdateTime;
                            _Dal.SetParameter(_UpdateCommand, "UUID", _Model.UUID);
                            _Dal.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                            _Dal.ExecuteNonQuery(_UpdateCommand);
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                _Dal.SetParameter(_DefaultTagCommand, "UUID", _Model.UUID);
                                _Dal.ExecuteNonQuery(_DefaultTagCommand);
                            }
                            _TreeStatus.Add(EDataType.SeniorTagText, _Model.GroupUUID);
                            _EditResult.SuccessCount++;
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
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                _EditResult.Result = false;
                return _EditResult;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
    }
}
