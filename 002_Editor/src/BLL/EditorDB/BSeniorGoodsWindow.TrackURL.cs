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
    /// TrackURL, what 001's BatchTrackPara calls for this kind: the first commit's (.CommonImageTrack) is written for columns
    /// no table holds (UpdateTime, UpdateUser, UploadTime) through an object mapper (DataSet/DataCache), so the
    /// entry is written around the row step that stands (.CheckPara's URLEditFun), in the form of
    /// BSeniorIosMultiSupremacy.TrackURL (one transaction, batches of TaskCount; each row's URL text built from
    /// the template with its plan and group, a changed row checked, tagged, written, its group marked).
    /// </summary>
    public partial class BSeniorGoodsWindow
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
                List<string> _UpdateColumns = new List<string>() { nameof(JW_SeniorGoodsWindow.Tag), nameof(JW_SeniorGoodsWindow.LocalStatus), nameof(JW_SeniorGoodsWindow.LastUpdateTime) };
                _UpdateColumns.AddRange(_Columns);
                DateTime _UpdateTime = DateTime.Now;
                _EditResult.TotalCount = UUIDs.Count;
                int _TaskCurrentCount = 0;
                foreach (List<long> _Uuids in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    MConditionTemplate _NewTemplate = new MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);
                    List<SqlWhere> _Wheres = new List<SqlWhere>() { iDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorGoodsWindow.UUID), _Uuids) };
                    using (DbCommand _SelectCommand = iDal.GetSelectUnionCommand(_DBHelper.Conn, _Wheres, null, null))
                    using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand _DefaultTagCommand = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = iDal.ExecuteReader(_SelectCommand))
                    {
                        while (_Reader != null && _Reader.Read() && !aComm.IsCancel)
                        {
                            MSeniorGoodsWindow _Model = new MSeniorGoodsWindow();
                            ReaderToModel(_Reader, _Model);
                            // 计划名称列 reads GName and 推广单元列 PName (UrlParameterEditor); the union select names the plan PName
                            ParameterValue _Value = new ParameterValue()
                            {
                                GName = _Reader["PName"] == DBNull.Value ? null : _Reader["PName"].ToString(),
                                PName = _Reader["GName"] == DBNull.Value ? null : _Reader["GName"].ToString(),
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
                            iDal.SetParameter(_UpdateCommand, nameof(JW_SeniorGoodsWindow.UUID), _Model.UUID);
                            iDal.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                            iDal.ExecuteNonQuery(_UpdateCommand);
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                iDal.SetParameter(_DefaultTagCommand, nameof(JW_SeniorGoodsWindow.UUID), _Model.UUID);
                                iDal.ExecuteNonQuery(_DefaultTagCommand);
                            }
                            _TreeStatus.Add(EDataType.SeniorGoodsWindow, _Model.GroupUUID);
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
