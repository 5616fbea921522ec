using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
        #region 图片组修改

#if SENIORCARD_IDCARDGROUP // the batches of the ID-card image group column (ColoumID 97: IDCardFileReal/Translate/Shenpi, FileUUID, as BSeniorCard_Adv reads them), columns no table holds, over edit-model members no model holds (ColoumID, Rows, Pattern), a grid filter EditorConfig.YcqqN1/ISeniorCard.GetWhereUuidList and helpers no part holds (LIO6Snsc5FY2Fz4JVU3.EditorTaskProcesLargeA, QVLj9qntKR0og2W9Ii08GGaY); nothing calls them
        /// <summary>
        /// Runs the image change over every selected record in chunks. Each record gets a new image
        /// group, is revalidated on the edited columns, has its error list and tag updated, and is
        /// saved. Only rows actually saved count toward SuccessCount.
        /// </summary>
        public AdvEditResult ImageEditBat(TaskCommand aComm, ImageEditModel aData, DBKey aKey)
        {
            var _EditResult = new AdvEditResult();
            // Only column 97 is handled; any other id returns an empty result with no record read
            // and no progress reported.
            if (aData.ColoumID != 97)
            {
                return _EditResult;
            }
            List<long> uuidList;
            // Explicitly chosen rows win; a null or empty selection falls back to every id
            // matching the current filter.
            if (aData.Rows != null && aData.Rows.Count > 0)
            {
                uuidList = aData.Rows;
            }
            else
            {
                uuidList = _SeniorCard.GetWhereUuidList(_DBHelper.Conn, EditorConfig.YcqqN1());
            }

            // One timestamp is taken for the whole batch, so every record this run updates carries
            // the same LastUpdateTime.
            var _UpdateTime = Pro.Common.MyTools.L2RzpBoRnudk6akTsm8();
            // This flag is shared by all chunks. The first exception sets it false, and every
            // later chunk and row then returns without work.
            var _TaskResult = true;
            var _TaskCurrentCount = 0;
            // The total is the id count, so a record that ImageEditFun rejects still advances
            // progress, while an id with no stored row is never counted.
            var _TaskTotalCount = uuidList.Count;

            // EditorTaskProcesLargeA calls this with one slice of uuidList at a time.
            void action(List<long> taskUuid)
            {
                try
                {
                    // This is checked before any command is built, so a failed or cancelled batch
                    // opens no reader for later chunks.
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    var whereList = new List<SqlWhere>();
                    var where = _SeniorCard.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    whereList.Add(where);
                    // Commands are built once per chunk and reused for every row with fresh
                    // parameters.
                    using (var selectCommand = _SeniorCard.GetSelectCommand(_DBHelper.Conn, whereList, null, null, null))
                    using (var updateCommand = _SeniorCard.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                    using (var tagCommand = _SeniorCard.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (var reader = _SeniorCard.ExecuteReader(selectCommand))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                // This is checked again for each row, so a cancel takes effect
                                // mid-chunk; rows already saved stay saved.
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                var model = new MSeniorCard();
                                ReaderToModel(reader, model, null);

                                // A record that could not take the image is neither saved nor
                                // counted as a success, but it still moves progress.
                                if (!ImageEditFun(model, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                // Only the edited columns are revalidated.
                                var lxList = ToValid(aKey, model, aData.Coloums, true);
                                List<LocalStatusModel> qvData = null;
                                if (lxList is { Count: > 0 })
                                {
                                    qvData = new List<LocalStatusModel>();
                                    foreach (var valid in lxList)
                                    {
                                        var status = new LocalStatusModel();
                                        status.ColumnName = valid.ColumnName;
                                        status.ErrorCode = valid.ErrorCode;
                                        qvData.Add(status);
                                    }
                                }
                                // Status entries for the edited columns are replaced by the new
                                // errors, and entries for other columns stay. Example: stored
                                // [{X,1},{Y,2}], edited columns [Y] and new error {Y,5} give
                                // [{X,1},{Y,5}]; with no new error the result is [{X,1}].
                                var oData = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (qvData is { Count: > 0 })
                                {
                                    if (oData == null)
                                    {
                                        oData = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        oData.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    oData.AddRange(qvData);
                                }
                                else
                                {
                                    oData?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }

                                // An empty list is stored as an empty string, never as "[]".
                                if (oData == null || oData.Count == 0)
                                {
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus = JsonHelper.SerializeObject(oData);
                                }
                                // Editing a rejected record sends it back as Modify; other tags
                                // are left as they are.
                                if (model.Tag == ETagType.Reject)
                                {
                                    model.Tag = ETagType.Update;
                                }
                                model.LastUpdateTime = _UpdateTime;

                                _SeniorCard.SetParameter(updateCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                // Only _UpdateColumns are written; the key parameter set above
                                // chooses the row.
                                _SeniorCard.SetParameter(updateCommand, model, _UpdateColumns.ToArray());
                                _SeniorCard.ExecuteNonQuery(updateCommand);

                                // The default tag command runs only when IgnoreTagCheck is 0.
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    _SeniorCard.SetParameter(tagCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                    _SeniorCard.ExecuteNonQuery(tagCommand);
                                }

                                _TreeStatus.Add(EDataType.Card, model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                // SuccessCount rises only after the update has run.
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    // The error is logged and the flag stops the rest of the batch; SuccessCount
                    // still holds the rows saved before the failure.
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            LIO6Snsc5FY2Fz4JVU3.EditorTaskProcesLargeA(uuidList, action, "Card Image Edit");
            return _EditResult;
        }
#endif

        #endregion


        #region 查找替换入库,批量修改（图片路径）

#if SENIORCARD_IDCARDGROUP // the batches of the ID-card image group column (ColoumID 97: IDCardFileReal/Translate/Shenpi, FileUUID, as BSeniorCard_Adv reads them), columns no table holds, over edit-model members no model holds (ColoumID, Rows, Pattern), a grid filter EditorConfig.YcqqN1/ISeniorCard.GetWhereUuidList and helpers no part holds (LIO6Snsc5FY2Fz4JVU3.EditorTaskProcesLargeA, QVLj9qntKR0og2W9Ii08GGaY); nothing calls them
        /// <summary>
        /// Same flow as ImageEditBat, but the path text is changed through the regex. With
        /// NeedBackup the edited model goes through the insert command instead of updating the
        /// stored row.
        /// </summary>
        public AdvEditResult ReplaceEditBat(TaskCommand aComm, WordReplaceEditModel aData, DBKey aKey)
        {
            var _EditResult = new AdvEditResult();
            if (aData.ColoumID != 97)
            {
                return _EditResult;
            }
            List<long> uuidList;
            if (aData.Rows != null && aData.Rows.Count > 0)
            {
                uuidList = aData.Rows;
            }
            else
            {
                uuidList = _SeniorCard.GetWhereUuidList(_DBHelper.Conn, EditorConfig.YcqqN1());
            }

            var _UpdateTime = Pro.Common.MyTools.L2RzpBoRnudk6akTsm8();
            var _TaskResult = true;
            var _TaskCurrentCount = 0;
            var _TaskTotalCount = uuidList.Count;
            // The regex is built once for the whole batch and outside the try, so an invalid or
            // null pattern throws here before any record is read.
            var _Regex = new Regex(aData.Pattern);

            void action(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    var whereList = new List<SqlWhere>();
                    var where = _SeniorCard.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    whereList.Add(where);
                    // Backup mode inserts the edited model; otherwise only _UpdateColumns of the
                    // existing row are updated.
                    var saveCommand = aData.NeedBackup
                        ? _SeniorCard.GetInsertCommand(_DBHelper.Conn)
                        : _SeniorCard.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());

                    using (var selectCommand = _SeniorCard.GetSelectCommand(_DBHelper.Conn, whereList, null, null, null))
                    using (var tagCommand = _SeniorCard.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (var reader = _SeniorCard.ExecuteReader(selectCommand))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                var model = new MSeniorCard();
                                ReaderToModel(reader, model, null);

                                // When C4VFFHVqYhi returns false the record is not saved, but
                                // progress still moves.
                                if (!C4VFFHVqYhi(model, _Regex, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                // In backup mode the model takes its values from SetAddDefault and
                                // UpdateBak, and the batch timestamp is not applied.
                                if (aData.NeedBackup)
                                {
                                    SetAddDefault(aKey, model);
                                    UpdateBak(model);
                                }
                                else
                                {
                                    model.LastUpdateTime = _UpdateTime;
                                }

                                // Validation runs after the backup values are set, so it checks
                                // the model as it will be written.
                                var qvValidList = ToValid(aKey, model, aData.Coloums, true);
                                List<LocalStatusModel> qvData = null;
                                if (qvValidList is { Count: > 0 })
                                {
                                    qvData = new List<LocalStatusModel>();
                                    foreach (var valid in qvValidList)
                                    {
                                        var status = new LocalStatusModel();
                                        status.ColumnName = valid.ColumnName;
                                        status.ErrorCode = valid.ErrorCode;
                                        qvData.Add(status);
                                    }
                                }
                                var oData = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (qvData is { Count: > 0 })
                                {
                                    if (oData == null)
                                    {
                                        oData = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        oData.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    oData.AddRange(qvData);
                                }
                                else
                                {
                                    oData?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }

                                if (oData == null || oData.Count == 0)
                                {
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus = JsonHelper.SerializeObject(oData);
                                }
                                if (model.Tag == ETagType.Reject)
                                {
                                    model.Tag = ETagType.Update;
                                }

                                if (aData.NeedBackup)
                                {
                                    _SeniorCard.SetParameter(saveCommand, model);
                                    _SeniorCard.ExecuteNonQuery(saveCommand);
                                }
                                else
                                {
                                    _SeniorCard.SetParameter(saveCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                    _SeniorCard.SetParameter(saveCommand, model, _UpdateColumns.ToArray());
                                    _SeniorCard.ExecuteNonQuery(saveCommand);
                                    // The tag command runs only on the update path, and there only
                                    // when IgnoreTagCheck is 0; inserted records never reach it.
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        _SeniorCard.SetParameter(tagCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                        _SeniorCard.ExecuteNonQuery(tagCommand);
                                    }
                                }

                                // Only inserted records are added to _GridAgent; every saved
                                // record marks its group in _TreeStatus.
                                if (aData.NeedBackup)
                                {
                                    _GridAgent.Add(EDataType.Card, model.GroupUUID, model.UUID);
                                }
                                _TreeStatus.Add(EDataType.Card, model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            LIO6Snsc5FY2Fz4JVU3.EditorTaskProcesLargeA(uuidList, action, "Card Replace Edit");
            return _EditResult;
        }
#endif

        /// <summary>
        /// 替换操作,批量修改中
        /// </summary>
        /// <param name="model">记录</param>
        /// <param name="Regex">替换正则</param>
        /// <param name="aPara">模式</param>
        /// <returns></returns>
        public bool ReplaceEditFun(MSeniorCard model, Regex Regex, WordReplaceEditModel aPara)
        {
            // This is a single-record entry to the same replace that ReplaceEditBat uses; the
            // caller supplies the compiled regex.
            return WordReplaceValue(model, Regex, aPara);
        }

        #endregion


        #region 批量插入，图片路径

#if SENIORCARD_IDCARDGROUP // the batches of the ID-card image group column (ColoumID 97: IDCardFileReal/Translate/Shenpi, FileUUID, as BSeniorCard_Adv reads them), columns no table holds, over edit-model members no model holds (ColoumID, Rows, Pattern), a grid filter EditorConfig.YcqqN1/ISeniorCard.GetWhereUuidList and helpers no part holds (LIO6Snsc5FY2Fz4JVU3.EditorTaskProcesLargeA, QVLj9qntKR0og2W9Ii08GGaY); nothing calls them
        /// <summary>
        /// Same flow as ReplaceEditBat, with QVLj9qntKR0og2W9Ii08GGaY in place of the regex step. A
        /// false result leaves the record unsaved but still moves progress.
        /// </summary>
        public AdvEditResult InsertEditBat(TaskCommand aComm, WordInsertEditModel aData, DBKey aKey)
        {
            var _EditResult = new AdvEditResult();
            if (aData.ColoumID != 97)
            {
                return _EditResult;
            }
            List<long> uuidList;
            if (aData.Rows != null && aData.Rows.Count > 0)
            {
                uuidList = aData.Rows;
            }
            else
            {
                uuidList = _SeniorCard.GetWhereUuidList(_DBHelper.Conn, EditorConfig.YcqqN1());
            }

            var _UpdateTime = Pro.Common.MyTools.L2RzpBoRnudk6akTsm8();
            var _TaskResult = true;
            var _TaskCurrentCount = 0;
            var _TaskTotalCount = uuidList.Count;

            void action(List<long> taskUuid)
            {
                try
                {
                    if (!_TaskResult)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    var whereList = new List<SqlWhere>();
                    var where = _SeniorCard.GetWhereContain(ESqlConnectionSign.And, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), taskUuid);
                    whereList.Add(where);
                    var saveCommand = aData.NeedBackup
                        ? _SeniorCard.GetInsertCommand(_DBHelper.Conn)
                        : _SeniorCard.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());

                    using (var selectCommand = _SeniorCard.GetSelectCommand(_DBHelper.Conn, whereList, null, null, null))
                    using (var tagCommand = _SeniorCard.GetDefaultTagCommand(_DBHelper.Conn, 0))
                    using (var reader = _SeniorCard.ExecuteReader(selectCommand))
                    {
                        if (reader != null)
                        {
                            while (reader.Read())
                            {
                                if (!_TaskResult)
                                {
                                    return;
                                }
                                if (aComm.IsCancel)
                                {
                                    return;
                                }
                                var model = new MSeniorCard();
                                ReaderToModel(reader, model, null);

                                if (!QVLj9qntKR0og2W9Ii08GGaY(model, aData))
                                {
                                    MyTools.CountIncrement(ref _TaskCurrentCount);
                                    aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    continue;
                                }

                                // As in ReplaceEditBat, backup mode skips the batch timestamp and
                                // later writes through the insert command.
                                if (aData.NeedBackup)
                                {
                                    SetAddDefault(aKey, model);
                                    UpdateBak(model);
                                }
                                else
                                {
                                    model.LastUpdateTime = _UpdateTime;
                                }
                                // Unlike the image and replace batches, validation here is called
                                // without the final true argument.
                                var lxList = ToValid(aKey, model, aData.Coloums);
                                List<LocalStatusModel> qvData = null;
                                if (lxList is { Count: > 0 })
                                {
                                    qvData = new List<LocalStatusModel>();
                                    foreach (var valid in lxList)
                                    {
                                        var status = new LocalStatusModel();
                                        status.ColumnName = valid.ColumnName;
                                        status.ErrorCode = valid.ErrorCode;
                                        qvData.Add(status);
                                    }
                                }
                                var oData = JsonHelper.Deserialize<List<LocalStatusModel>>(model.LocalStatus);
                                if (qvData is { Count: > 0 })
                                {
                                    if (oData == null)
                                    {
                                        oData = new List<LocalStatusModel>();
                                    }
                                    else
                                    {
                                        oData.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                    }
                                    oData.AddRange(qvData);
                                }
                                else
                                {
                                    oData?.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                }

                                if (oData == null || oData.Count == 0)
                                {
                                    model.LocalStatus = "";
                                }
                                else
                                {
                                    model.LocalStatus = JsonHelper.SerializeObject(oData);
                                }
                                if (model.Tag == ETagType.Reject)
                                {
                                    model.Tag = ETagType.Update;
                                }

                                if (aData.NeedBackup)
                                {
                                    _SeniorCard.SetParameter(saveCommand, model);
                                    _SeniorCard.ExecuteNonQuery(saveCommand);
                                }
                                else
                                {
                                    _SeniorCard.SetParameter(saveCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                    _SeniorCard.SetParameter(saveCommand, model, _UpdateColumns.ToArray());
                                    _SeniorCard.ExecuteNonQuery(saveCommand);
                                    if (EditorConfig.IgnoreTagCheck == 0)
                                    {
                                        _SeniorCard.SetParameter(tagCommand, lmZkZvPPHaf9bA5bhir.l9wDCmPW3qw7BIJsprb.oqqFtsfPOW0(42344), model.UUID);
                                        _SeniorCard.ExecuteNonQuery(tagCommand);
                                    }
                                }

                                if (aData.NeedBackup)
                                {
                                    _GridAgent.Add(EDataType.Card, model.GroupUUID, model.UUID);
                                }
                                _TreeStatus.Add(EDataType.Card, model.GroupUUID);
                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                MyTools.CountIncrement(ref _EditResult.SuccessCount);
                            }
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }

            LIO6Snsc5FY2Fz4JVU3.EditorTaskProcesLargeA(uuidList, action, "Card Insert Edit");
            return _EditResult;
        }
#endif

        #endregion
    }
}
