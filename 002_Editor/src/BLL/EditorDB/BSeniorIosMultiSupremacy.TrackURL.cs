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
    /// TrackURL, what 001's BatchTrackPara calls for this kind: the first commit's (.13) is written for columns
    /// no table holds (OEditName, UpdateTime, IsEdited) through an object mapper (DBHelper.OriginalConnection), so
    /// the entry is written around the row step that stands (.14's URLEditFun), in the form of BSeniorBanner.2's
    /// TrackURL (one transaction, batches of TaskCount) and the other components' page workers (each row's URL
    /// text built from the template with its plan and group, a changed row checked, tagged, written, its group
    /// marked).
    /// </summary>
    public partial class BSeniorIosMultiSupremacy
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
                List<string> _UpdateColumns = new List<string>() { nameof(JW_SeniorIosMultiSupremacy.Tag), nameof(JW_SeniorIosMultiSupremacy.LocalStatus), nameof(JW_SeniorIosMultiSupremacy.LastUpdateTime) };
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
                    List<SqlWhere> _Wheres = new List<SqlWhere>() { _Dal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosMultiSupremacy.UUID), _Uuids) };
                    using (DbCommand _SelectCommand = _Dal.GetSelectUnionCommand(_DBHelper.Conn, _Wheres, null, null))
                    using (DbCommand _UpdateCommand = _Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (DbCommand _DefaultTagCommand = _Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (DbDataReader _Reader = _Dal.ExecuteReader(_SelectCommand))
                    {
                        while (_Reader != null && _Reader.Read() && !aComm.IsCancel)
                        {
                            MSeniorIosMultiSupremacy _Model = new MSeniorIosMultiSupremacy();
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
                            _Dal.SetParameter(_UpdateCommand, nameof(JW_SeniorIosMultiSupremacy.UUID), _Model.UUID);
                            _Dal.SetParameter(_UpdateCommand, _Model, _UpdateColumns.ToArray());
                            _Dal.ExecuteNonQuery(_UpdateCommand);
                            if (EditorConfig.IgnoreTagCheck == 0)
                            {
                                _Dal.SetParameter(_DefaultTagCommand, nameof(JW_SeniorIosMultiSupremacy.UUID), _Model.UUID);
                                _Dal.ExecuteNonQuery(_DefaultTagCommand);
                            }
                            _TreeStatus.Add(EDataType.SeniorIosMultiSupremacy, _Model.GroupUUID);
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
