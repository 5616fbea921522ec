/*
 * Applies one bulk edit to a set of SeniorGoodsCardSubChain rows: one method sets the pause state,
 * one sets a single editable column together with its validation status, and one rewrites a fixed
 * set of text fields and clears their validation entries. Each method prepares its column lists
 * and a shared timestamp, then passes StartTask a callback that receives taskUuid. The callback
 * selects the matching rows, rebinds one prepared update command and one tag command per row, and
 * records each row's GroupUUID in the tree status collector. A captured _TaskResult flag turns
 * every later callback run into a no-op after a failure, and aComm.IsCancel is checked before the
 * query and before each row.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using App.Logging;


namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSubChain
    {
        /// <summary>
        /// Sets Pause to aData on every selected row, promotes untouched rows to the Update tag,
        /// and reports progress after each row is written.
        /// </summary>
        public void Task_UpdateStatusByGuidList(TaskCommand aComm, DBHelper _DBHelper, EPause aData, TreeEditStatusFactory _TreeStatus)
        {
            // Captured by the callback, so a failure in one run makes any later run return before
            // touching the database.
            bool _TaskResult = true;
            // Only these columns are read into the model, so the update below may list only these
            // columns or values it sets itself.
            SqlColumn[] _SelectColumns = {
                new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID),
                new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID),
                new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Pause),
                new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag),
            };
            // The column order here is used both to build the update command and to bind its
            // values, so both calls see the same set.
            string[] _UpdateColumns = {
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Pause,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag,
            };
            // Taken once before StartTask, so every row written by this call gets the same
            // LastUpdateTime, however many callback runs it takes.
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            // The callback is where all database work happens; the code above only builds shared,
            // read-only settings and counters.
            StartTask(_TreeStatus, aComm, taskUuid =>
            {
                try
                {
                    // Checked before any command is built, so a run after a failure or a cancel
                    // opens nothing on the connection.
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    // Builds a containment filter on UUID from taskUuid, so only the rows this run
                    // was given are read.
                    SqlWhere _Where = iDal.GetWhereContain(ESqlConnectionSign.And, DalSeniorGoodsCardSubChain.UUID.COLUMNNAME, taskUuid);
                    _Wheres.Add(_Where);
                    // The select, update and tag commands all use _DBHelper.Conn; the nested using
                    // blocks dispose them even when a return fires inside the row loop.
                    using (DbCommand _Command = iDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                    {
                        using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns))
                        {
                            using (DbCommand _TagCommand = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                // The reader stays open while the update and tag commands execute
                                // on the same connection, row by row.
                                using (DbDataReader _Reader = iDal.ExecuteReader(_Command))
                                {
                                    // A null reader is treated as no rows: nothing is updated and
                                    // no progress is reported.
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            // Checked per row so a cancel or failure stops the
                                            // loop between rows; rows already written keep their
                                            // new values.
                                            if (!_TaskResult) { return; }
                                            if (aComm.IsCancel) { return; }
                                            MSeniorGoodsCardSubChain _Info = new MSeniorGoodsCardSubChain();
                                            // Fills only the four selected columns; other model
                                            // properties keep the values of a new
                                            // MSeniorGoodsCardSubChain.
                                            ReaderToModel(_Reader, _Info, _SelectColumns);
                                            // Only Default is promoted to Update; any other tag
                                            // value that was read is written back unchanged.
                                            if (_Info.Tag == ETagType.Default)
                                            {
                                                _Info.Tag = ETagType.Update;
                                            }
                                            // The Pause value read from the row is overwritten
                                            // here, so the read only serves to give ReaderToModel
                                            // a complete column list.
                                            _Info.Pause = aData;
                                            _Info.LastUpdateTime = _UpdateTime;
                                            // The update command is reused for each row, so the
                                            // UUID parameter is rebound before every execution,
                                            // ahead of the column values.
                                            iDal.SetParameter(_UpdateCommand, DalSeniorGoodsCardSubChain.UUID.COLUMNNAME, _Info.UUID);
                                            // Binds Pause, LastUpdateTime and Tag from the model,
                                            // in the same order as _UpdateColumns.
                                            iDal.SetParameter(_UpdateCommand, _Info, _UpdateColumns);
                                            iDal.ExecuteNonQuery(_UpdateCommand);
                                            // The tag command runs only when
                                            // EditorConfig.IgnoreTagCheck is 0; any other value
                                            // skips it, and the update above is still executed.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iDal.SetParameter(_TagCommand, DalSeniorGoodsCardSubChain.UUID.COLUMNNAME, _Info.UUID);
                                                iDal.ExecuteNonQuery(_TagCommand);
                                            }
                                            // Adds the row's GroupUUID under EDataType.Qzg_ZXFLLB
                                            // to the collector that StartTask also received, so
                                            // rows sharing a group add the same UUID more than
                                            // once.
                                            _TreeStatus.Add(EDataType.Qzg_ZXFLLB, _Info.GroupUUID);
                                            _TaskCurrentCount.CountIncrement();
                                            // Reports after each written row; _TaskTotalCount is
                                            // passed as it stands here.
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Logs and clears _TaskResult instead of rethrowing, so the exception does not
                    // leave the callback and later runs skip their work.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
        }

        /// <summary>
        /// Writes aData into the column named by aColumn on every selected row and keeps the
        /// LocalStatus validation list in step with it. Example: with a stored list of a Title
        /// entry and a ShowUrl entry, ValidColumn "Title" and no error model, the row keeps only
        /// the ShowUrl entry.
        /// </summary>
        public void Task_UpdateDataByGuidList(TaskCommand aComm, DBHelper _DBHelper, string aColumn, string aData, TreeEditStatusFactory _TreeStatus)
        {
            bool _TaskResult = true;
            // LocalStatus and Tag are read because both are changed from their current values;
            // GroupUUID is read only for the tree status.
            SqlColumn[] _SelectColumns = {
                new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID),
                new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID), 
                new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LocalStatus), 
                new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag) };
            // A List rather than an array because aColumn is appended after validation; ToArray is
            // called both when the command is built and when values are bound.
            List<string> _UpdateColumns = new List<string>()
            {
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LocalStatus,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag
            };
            // The null-conditional call makes a null _LocalStatusModel hand null to Verify; a null
            // result means there is no error for this value.
            LocalStatusModel _ErrorModel = (_LocalStatusModel?.Invoke(aColumn)).Verify(aData);
            // aColumn joins the written columns whether or not Verify returns a model: the
            // value is saved either way, and the result only decides the LocalStatus entry.
            _UpdateColumns.Add(aColumn);
            // The column name used to find old LocalStatus entries for this edit; it can differ
            // from aColumn, and is null when _ValidColumn is null.
            string ValidColumn = _ValidColumn?.Invoke(aColumn);
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            // Every value the callback uses (_ErrorModel, ValidColumn, _UpdateColumns) is computed
            // once before the task starts, so every row gets the same result.
            StartTask(_TreeStatus, aComm, taskUuid =>
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    SqlWhere _Where = iDal.GetWhereContain(ESqlConnectionSign.And, DalSeniorGoodsCardSubChain.UUID.COLUMNNAME, taskUuid);
                    _Wheres.Add(_Where);
                    using (DbCommand _Command = iDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumns))
                    {
                        // The array built here and the one built again at binding time come from
                        // the same unchanged list, so columns and parameters line up.
                        using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                        {
                            using (DbCommand _TagCommand = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = iDal.ExecuteReader(_Command))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            if (!_TaskResult) { return; }
                                            if (aComm.IsCancel) { return; }
                                            MSeniorGoodsCardSubChain _Info = new MSeniorGoodsCardSubChain();
                                            ReaderToModel(_Reader, _Info, _SelectColumns);
                                            // LocalStatus holds a serialized list of
                                            // LocalStatusModel; an empty column is handled below
                                            // as a null list.
                                            List<LocalStatusModel> statusList = _Info.LocalStatus.Deserialize<List<LocalStatusModel>>();
                                            // With an error model, any earlier entry for
                                            // ValidColumn is replaced, so one edit leaves at most
                                            // one new entry; without one, earlier entries for
                                            // ValidColumn are only removed.
                                            if (_ErrorModel != null)
                                            {
                                                // An empty stored list is started fresh, so the
                                                // error model becomes its only entry.
                                                if (statusList == null) { statusList = new List<LocalStatusModel>(); }
                                                else { statusList.RemoveAll(e => e.ColumnName == ValidColumn); }
                                                statusList.Add(_ErrorModel);
                                            }
                                            else if (statusList != null)
                                            {
                                                // Clears the earlier entries for this column because
                                                // the new value passed validation.
                                                statusList.RemoveAll(e => e.ColumnName == ValidColumn);
                                            }
                                            // An empty or absent list is stored as an empty
                                            // string, not as a serialized empty list.
                                            if (statusList == null || statusList.Count == 0)
                                            {
                                                _Info.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _Info.LocalStatus = statusList.SerializeObject();
                                            }
                                            // Only a Default tag is promoted to Update; other tag
                                            // values are written back unchanged.
                                            if (_Info.Tag == ETagType.Default)
                                            {
                                                _Info.Tag = ETagType.Update;
                                            }
                                            // Copies aData into the one property named by aColumn;
                                            // properties not named here keep their new-model
                                            // values, but they are not in _UpdateColumns, so they
                                            // are not written.
                                            if (aColumn == DalSeniorGoodsCardSubChain.Title.COLUMNNAME) { _Info.Title = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.TargetUrl.COLUMNNAME) { _Info.TargetUrl = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ShowUrl.COLUMNNAME) { _Info.ShowUrl = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProTitle1.COLUMNNAME) { _Info.ProTitle1 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProH11.COLUMNNAME) { _Info.ProH11 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProText11.COLUMNNAME) { _Info.ProText11 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProH12.COLUMNNAME) { _Info.ProH12 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProText12.COLUMNNAME) { _Info.ProText12 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProPrice1.COLUMNNAME) { _Info.ProPrice1 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProUrl1.COLUMNNAME) { _Info.ProUrl1 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProTitle2.COLUMNNAME) { _Info.ProTitle2 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProH21.COLUMNNAME) { _Info.ProH21 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProText21.COLUMNNAME) { _Info.ProText21 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProH22.COLUMNNAME) { _Info.ProH22 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProText22.COLUMNNAME) { _Info.ProText22 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProPrice2.COLUMNNAME) { _Info.ProPrice2 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProUrl2.COLUMNNAME) { _Info.ProUrl2 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProPicImg1.COLUMNNAME) { _Info.ProPicImg1 = aData; }
                                            else if (aColumn == DalSeniorGoodsCardSubChain.ProPicImg2.COLUMNNAME) { _Info.ProPicImg2 = aData; }
                                            // Shares the single timestamp taken before StartTask,
                                            // so all rows edited by this call match.
                                            _Info.LastUpdateTime = _UpdateTime;
                                            iDal.SetParameter(_UpdateCommand, DalSeniorGoodsCardSubChain.UUID.COLUMNNAME, _Info.UUID);
                                            // Binds LocalStatus, LastUpdateTime, Tag and aColumn
                                            // from the model after the UUID, in list order.
                                            iDal.SetParameter(_UpdateCommand, _Info, _UpdateColumns.ToArray());
                                            iDal.ExecuteNonQuery(_UpdateCommand);
                                            // The tag command runs only when
                                            // EditorConfig.IgnoreTagCheck is 0, using the same
                                            // UUID as the update.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iDal.SetParameter(_TagCommand, DalSeniorGoodsCardSubChain.UUID.COLUMNNAME, _Info.UUID);
                                                 iDal.ExecuteNonQuery(_TagCommand);
                                            }
                                            // Adds the edited row's GroupUUID under
                                            // EDataType.Qzg_ZXFLLB to the tree status collector.
                                            _TreeStatus.Add(EDataType.Qzg_ZXFLLB, _Info.GroupUUID);
                                            _TaskCurrentCount.CountIncrement();
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Marks the whole call as failed; rows written before the exception keep their
                    // values.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
        }

        /// <summary>
        /// Rewrites the fixed text columns, S_IdConsistentGetField, LocalStatus, LastUpdateTime and
        /// Tag on every selected row, and removes the LocalStatus entries for
        /// S_IdConsistentGetField and Title.
        /// </summary>
        public void Task_UpdateDefaultFieldByGuidList(TaskCommand aCommand, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus)
        {
            bool _TaskResult = true;
            // Besides the plain columns, this reads the two SqlColumn definitions
            // S_IdConsistentGetField and Glc_Goods, so ReaderToModel fills those model properties
            // from the query.
            SqlColumn[] _SelectColumn = {
                new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.UUID),
                new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.GroupUUID),
                DalSeniorGoodsCardSubChain.S_IdConsistentGetField,DalSeniorGoodsCardSubChain.Glc_Goods,
                new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LocalStatus),
                new SqlColumn(Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag) };
            // None of the Title through ProPicImg2 properties is assigned in this method, so the
            // update writes the values a new MSeniorGoodsCardSubChain holds for them;
            // S_IdConsistentGetField is written with the value ReaderToModel read.
            string[] _UpdateColumn = {
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Title,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.TargetUrl,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ShowUrl,
                DalSeniorGoodsCardSubChain.S_IdConsistentGetField.COLUMNNAME,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProTitle1,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProH11, 
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProText11,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProH12, 
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProText12,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProPrice1,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProUrl1,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProTitle2,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProH21, 
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProText21,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProH22, 
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProText22,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProPrice2,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProUrl2,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProPicImg1,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.ProPicImg2,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LocalStatus,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.LastUpdateTime,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Tag
            };
            string _DefaultUrl = _BusinessManage.Print.Url_Qzg_ZXFLLB;
            // Status entries whose ColumnName is in this list are dropped from each row; entries
            // for other columns are kept.
            List<string> _ValidColumns = new List<string>()
            {
                DalSeniorGoodsCardSubChain.S_IdConsistentGetField.COLUMNNAME,
                Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSubChain.Title,
            };
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            string _Para = _BusinessManage.Print.Param_IdentRule;
            StartTask(_TreeStatus, aCommand, taskUuid =>
            {
                try
                {
                    if (!_TaskResult) { return; }
                    if (aCommand.IsCancel) { return; }
                    List<SqlWhere> _Wheres = new List<SqlWhere>();
                    SqlWhere _Where = iDal.GetWhereContain(ESqlConnectionSign.And, DalSeniorGoodsCardSubChain.UUID.COLUMNNAME, taskUuid);
                    _Wheres.Add(_Where);
                    using (DbCommand _Command = iDal.GetSelectCommand(_DBHelper.Conn, _Wheres, null, null, _SelectColumn))
                    {
                        using (DbCommand _UpdateCommand = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        {
                            using (DbCommand _TagCommand = iDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader _Reader = iDal.ExecuteReader(_Command))
                                {
                                    if (_Reader != null)
                                    {
                                        while (_Reader.Read())
                                        {
                                            if (!_TaskResult) { return; }
                                            if (aCommand.IsCancel) { return; }
                                            MSeniorGoodsCardSubChain _Info = new MSeniorGoodsCardSubChain();
                                            ReaderToModel(_Reader, _Info, _SelectColumn);

                                            // Deserialized per row because each row carries its
                                            // own list.
                                            List<LocalStatusModel> statusList = _Info.LocalStatus.Deserialize<List<LocalStatusModel>>();
                                            if (statusList != null)
                                            {
                                                // Removes every entry for S_IdConsistentGetField or
                                                // Title in one pass; a null list stays null and is
                                                // stored as an empty string below.
                                                statusList.RemoveAll(e => _ValidColumns.Contains(e.ColumnName));
                                            }
                                            // As in the other methods, an empty result is written
                                            // as an empty string.
                                            if (statusList == null || statusList.Count == 0)
                                            {
                                                _Info.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _Info.LocalStatus = statusList.SerializeObject();
                                            }
                                            if (_Info.Tag == ETagType.Default)
                                            {
                                                _Info.Tag = ETagType.Update;
                                            }
                                            // All rows in this call share the timestamp taken
                                            // before StartTask.
                                            _Info.LastUpdateTime = _UpdateTime;
                                            iDal.SetParameter(_UpdateCommand, DalSeniorGoodsCardSubChain.UUID.COLUMNNAME, _Info.UUID);
                                            // Binds all 23 update columns from the model, in the
                                            // same order used to build _UpdateCommand.
                                            iDal.SetParameter(_UpdateCommand, _Info, _UpdateColumn);
                                           iDal.ExecuteNonQuery(_UpdateCommand);
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                iDal.SetParameter(_TagCommand, DalSeniorGoodsCardSubChain.UUID.COLUMNNAME, _Info.UUID);
                                                iDal.ExecuteNonQuery(_TagCommand);
                                            }
                                            // Adds each rewritten row's GroupUUID under
                                            // EDataType.Qzg_ZXFLLB to the tree status collector.
                                            _TreeStatus.Add(EDataType.Qzg_ZXFLLB, _Info.GroupUUID);
                                            _TaskCurrentCount.CountIncrement();
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and swallowed; clearing _TaskResult makes every
                    // later run of this callback return at once.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            });
        }
    }
}
