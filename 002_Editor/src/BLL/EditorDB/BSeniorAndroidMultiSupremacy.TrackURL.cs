using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Text;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// TrackURL, what 001's BatchTrackPara calls for this kind: the first commit's (.CommonAndImageEdit) is written for columns
    /// no table holds (ModifyTime/ModifyValue/ModifyType) through another data layer (DPSeniorAndroidMultiSupremacy)
    /// and never edits an address, so the entry is written around the row step that stands (.CheckPara's URLEditFun), in
    /// the form of BSeniorIosMultiSupremacy.TrackURL; the rows are read by the plain select (this kind's union
    /// select names plan/group columns no table holds) and the plan and group names looked up as
    /// BSeniorAndroidMulti.TrackURL does.
    /// </summary>
    public partial class BSeniorAndroidMultiSupremacy
    {
        public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<long> UUIDs, MConditionTemplate aTemplate)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
            try
            {
                List<string> _Columns = aTemplate.URLModel.Coloums ?? new List<string>();
                List<string> _UpdateColumns = new List<string>() { nameof(JW_SeniorAndroidMultiSupremacy.Tag), nameof(JW_SeniorAndroidMultiSupremacy.LocalStatus), nameof(JW_SeniorAndroidMultiSupremacy.LastUpdateTime) };
                _UpdateColumns.AddRange(_Columns);
                DateTime _UpdateTime = DateTime.Now;
                _EditResult.TotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                var _PlanNames = new Dictionary<long, string>();
                var _GroupNames = new Dictionary<long, string>();
                foreach (List<long> _Uuids in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    MConditionTemplate _NewTemplate = new MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);
                    List<SqlWhere> _Wheres = new List<SqlWhere>() { mDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidMultiSupremacy.UUID), _Uuids) };
                    using (DbCommand _SelectCommand = mDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null))
                    using (DbCommand _UpdateCommand = mDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand _DefaultTagCommand = mDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = mDal.ExecuteReader(_SelectCommand))
                    {
                        while (_Reader != null && _Reader.Read() && !aComm.IsCancel)
                        {
                            MSeniorAndroidMultiSupremacy _Model = new MSeniorAndroidMultiSupremacy();
                            ReaderToModel(_Reader, _Model);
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
                            aComm.ReportValue(++_TaskCurrentCount, UUIDs.Count);
                            if (!URLEditFun(_Model, _NewTemplate))
                            {
                                continue;
                            }
                            List<LocalStatusModel> _Status = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus) ?? new List<LocalStatusModel>();
                            _Status.RemoveAll(e => _Columns.Contains(e.ColumnName));
                            foreach (ValidResult _Error in ToValid(aKey, _Model, _Columns, true))
                            {
                                _Status.Add(new LocalStatusModel() { ColumnName = _Error.ColumnName, ErrorCode = _Error.ErrorCode });
                            }
                            _Model.LocalStatus = _Status.Count == 0 ? "" : JsonHelper.SerializeObject(_Status);
                            if (_Model.Tag == ETagType.Default)
                            {
                                _Model.Tag = ETagType.Update;
                            }
                            _Model.LastUpdateTime = _UpdateTime;
                            mDal.SetParameter(_UpdateCommand, nameof(JW_SeniorAndroidMultiSupremacy.UUID), _Model.UUID);
                            mDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                            mDal.ExecuteNonQuery(_UpdateCommand);
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                mDal.SetParameter(_DefaultTagCommand, nameof(JW_SeniorAndroidMultiSupremacy.UUID), _Model.UUID);
                                mDal.ExecuteNonQuery(_DefaultTagCommand);
                            }
                            _TreeStatus.Add(EDataType.SeniorAndroidMultiSupremacy, _Model.GroupUUID);
                            _EditResult.SuccessCount++;
                        }
                    }
                }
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
                App.Logging.LogContext.GetLogger().Print.Error(ex);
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
