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
    /// TrackURL, what 001's BatchTrackPara calls for this kind: the first commit's (.WordEditsTrackUrl, under #if) is written for
    /// columns no table holds (UpdaterName, UpdaterUUID, UpdateTime) through another data layer
    /// (DalSeniorPanorama.GetModelLit/Update, CloneEntity), so it is written here (one transaction, batches of
    /// TaskCount; each row's URL text built from the template with its plan and group, a changed row checked,
    /// tagged, written, its group marked); each row's edit is .WordEditsTrackUrl's URLEditFun.
    /// </summary>
    public partial class BSeniorPanorama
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
                List<string> _UpdateColumns = new List<string>() { nameof(JW_SeniorPanorama.Tag), nameof(JW_SeniorPanorama.LocalStatus), nameof(JW_SeniorPanorama.LastUpdateTime) };
                _UpdateColumns.AddRange(_Columns);
                DateTime _UpdateTime = DateTime.Now;
                foreach (List<long> _Uuids in TaskSplitHelper<long>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount))
                {
                    if (aComm.IsCancel)
                    {
                        break;
                    }
                    MConditionTemplate _NewTemplate = new MConditionTemplate();
                    _NewTemplate.Copy(aTemplate);
                    List<SqlWhere> _Wheres = new List<SqlWhere>() { iDao.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorPanorama.UUID), _Uuids) };
                    using (DbCommand _SelectCommand = iDao.GetSelectUnionCommand(_DBHelper.Conn, _Wheres, null, null))
                    using (DbCommand _UpdateCommand = iDao.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand _DefaultTagCommand = iDao.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = iDao.ExecuteReader(_SelectCommand))
                    {
                        while (_Reader != null && _Reader.Read() && !aComm.IsCancel)
                        {
                            MSeniorPanorama _Model = new MSeniorPanorama();
                            ReaderToModel(_Reader, _Model);
                            ParameterValue _Value = new ParameterValue()
                            {
                                PName = _Reader["PName"] == DBNull.Value ? null : _Reader["PName"].ToString(),
                                GName = _Reader["GName"] == DBNull.Value ? null : _Reader["GName"].ToString(),
                                AID = MyConvert.ToLong(aKey.Key),
                                PID = _Model.PlanID,
                                GID = _Model.GroupID
                            };
                            StringBuilder _Url = new StringBuilder(_NewTemplate.TargetURL ?? string.Empty);
                            UrlParameterEditor.ApplyConditionEdit(_NewTemplate, _Value, _Url);
                            _NewTemplate.URLModel.URLString = _Url.ToString();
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
                            iDao.SetParameter(_UpdateCommand, nameof(JW_SeniorPanorama.UUID), _Model.UUID);
                            iDao.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                            iDao.ExecuteNonQuery(_UpdateCommand);
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                iDao.SetParameter(_DefaultTagCommand, nameof(JW_SeniorPanorama.UUID), _Model.UUID);
                                iDao.ExecuteNonQuery(_DefaultTagCommand);
                            }
                            _TreeStatus.Add(EDataType.SeniorPanorama, _Model.GroupUUID);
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
