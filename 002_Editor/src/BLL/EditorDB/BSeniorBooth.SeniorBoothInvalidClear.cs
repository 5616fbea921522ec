using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Pro.Common;
using Editor.Domain.Config;
using System.Data.Common;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 广告位表-业务类
    /// </summary>
    public partial class BSeniorBooth
    {
        /// <summary>
        /// 广告位表错误列清除
        /// </summary>
        /// <param name="aComm">命令控制对象</param>
        /// <param name="_DBHelper">数据库连接对象</param>
        /// <returns>任务执行结果</returns>
        public static TaskResult SeniorBoothInvalidClear(TaskCommand aComm, DBHelper _DBHelper, TreeEditStatusFactory _TreeStatus, string aColumn, string aData, string ValidColumn, List<long> TaskUUIDList, bool IsClear)
        {
            try
            {
                // All rows changed by one call share this timestamp.
                DateTime _UpdateTime = DateTime.Now;
                // The total is the number of UUIDs, but the counter below goes up once per row
                // read. Each UUID selects its own row, so with 3 UUIDs the second row reports 2 of
                // 3.
                int _TaskTotalCount = TaskUUIDList.Count;
                int _TaskCurrentCount = 0;
                // This flag is shared by every per-UUID callback. Once one callback fails, the
                // callbacks for the remaining UUIDs return at once and do nothing.
                bool _TaskResult = true;

                // One error entry is built once and added to every record, so every record gets
                // the same column name and error code.
                LocalStatusModel _ErrorModel = new LocalStatusModel();
                _ErrorModel.ColumnName = ValidColumn;
                _ErrorModel.ErrorCode = eResStringEditor.COM_1022;

                // The select reads all columns so the model is complete. The update below writes
                // only the columns listed here.
                SqlColumn[] _SelectColumns = AllColumns;
                List<string> _UpdateColumns = new List<string>();
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID);
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorBooth.LocalStatus);
                _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorBooth.LastUpdateTime);
                // When the column being checked is Tag, the Tag column is written and aColumn is
                // not added. A value placed in aColumn by the switch is then kept only in memory.
                if (Editor.Domain.EditorDB.TableColumn.CSeniorBooth.Tag == ValidColumn)
                {
                    _UpdateColumns.Add(Editor.Domain.EditorDB.TableColumn.CSeniorBooth.Tag);
                }
                else
                {
                    if (string.IsNullOrEmpty(aColumn) == false)
                    {
                        _UpdateColumns.Add(aColumn);
                    }
                }

                //错误描述装换
                TaskResult _Return = InvalidClearCommon(TaskUUIDList, taskUuid =>
                {
                    try
                    {
                        // Cancellation and an earlier failure are checked before any command is
                        // built, so a skipped UUID opens no reader.
                        if (_TaskResult == false) { return; }
                        if (aComm.IsCancel) { return; }

                        List<SqlWhere> aSqlWhere = new List<SqlWhere>();
                        SqlWhere Where_UUID = Dal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID, taskUuid);
                        aSqlWhere.Add(Where_UUID);

                        // The update and tag commands are built once per UUID and reused for each
                        // row the reader returns. Only their parameters change between rows.
                        using (DbCommand tCommandSelect = Dal.GetSelectCommand(_DBHelper.Conn, aSqlWhere, null, null, _SelectColumns))
                        {
                            using (DbCommand tCommandUpdate = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
                            using (DbCommand tCommandTag = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                            {
                                using (DbDataReader tRead = Dal.ExecuteReader(tCommandSelect))
                                {
                                    if (tRead != null)
                                    {
                                        while (tRead.Read())
                                        {
                                            // Checked again for each row, so a cancel takes effect
                                            // between rows as well as between UUIDs.
                                            if (_TaskResult == false) { return; }
                                            if (aComm.IsCancel) { return; }

                                            MSeniorBooth Model = new MSeniorBooth();
                                            ReaderToModel(tRead, Model, _SelectColumns);

                                            //当前的错误描述信息
                                            List<LocalStatusModel> LocalStatusInfo = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(Model.LocalStatus);

                                            //修改合法性错误描述
                                            if (_ErrorModel != null)
                                            {
                                                // A missing or empty stored list starts as a new
                                                // list.
                                                if (LocalStatusInfo == null) { LocalStatusInfo = new List<LocalStatusModel>(); }
                                                else
                                                {
                                                    // Older entries for this column are removed before
                                                    // the new one is added. After this, the column has
                                                    // exactly one entry, even if the stored list held
                                                    // duplicates.
                                                    LocalStatusInfo.RemoveAll(e => e.ColumnName == ValidColumn);//Valid的错误处理
                                                }
                                                LocalStatusInfo.Add(_ErrorModel);
                                            }
                                            else
                                            {
                                                if (LocalStatusInfo != null)
                                                {
                                                    LocalStatusInfo.RemoveAll(e => e.ColumnName == ValidColumn);//Valid的错误处理
                                                }
                                            }

                                            // An empty list is stored as an empty string, not as
                                            // an empty JSON array.
                                            if (LocalStatusInfo == null || LocalStatusInfo.Count == 0)
                                            {
                                                Model.LocalStatus = "";
                                            }
                                            else
                                            {
                                                Model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(LocalStatusInfo);
                                            }
                                            // Only unchanged records become Update. Any other tag
                                            // is left as it is.
                                            if (Model.Tag == ETagType.Default)
                                            {
                                                Model.Tag = ETagType.Update;
                                            }
                                            // aData is written only to the listed content columns.
                                            // Any other column name leaves the model unchanged.
                                            if (string.IsNullOrEmpty(aColumn) == false)
                                            {
                                                switch (aColumn)
                                                {
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.Title: { Model.Title = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.TargetUrl: { Model.TargetUrl = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.ShowUrl: { Model.ShowUrl = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathH11: { Model.SubpathH11 = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathText1: { Model.SubpathText1 = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.Pic1Img: { Model.Pic1Img = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathUrl1: { Model.SubpathUrl1 = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathH12: { Model.SubpathH12 = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathText2: { Model.SubpathText2 = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.Pic2Img: { Model.Pic2Img = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathUrl2: { Model.SubpathUrl2 = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathH13: { Model.SubpathH13 = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathText3: { Model.SubpathText3 = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.Pic3Img: { Model.Pic3Img = aData; } break;
                                                    case Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathUrl3: { Model.SubpathUrl3 = aData; } break;
                                                }
                                            }

                                            //清除错误
                                            Model.LastUpdateTime = _UpdateTime;
                                            // The update is keyed by UUID, so the UUID parameter
                                            // is set by itself before the column values.
                                            Dal.SetParameter(tCommandUpdate, "@Uuid", Model.UUID);
                                            Dal.SetParameter(tCommandUpdate, Model, _UpdateColumns.ToArray());
                                            Dal.ExecuteNonQuery(tCommandUpdate);
                                            // The default-tag command runs only when
                                            // IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                Dal.SetParameter(tCommandTag, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID, Model.UUID);
                                                Dal.ExecuteNonQuery(tCommandTag);
                                            }
                                            // Records the record's group so the tree can show it
                                            // as edited.
                                            _TreeStatus.Add(EDataType.SeniorBooth, Model.GroupUUID);

                                            // Counts through the shared helper by reference, then
                                            // reports the count against the UUID total.
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                        }
                                    }
                                }
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // The error is logged and the shared flag is cleared so later UUIDs are
                        // skipped. The exception does not leave the callback.
                        App.Logging.LogContext.GetLogger().Print.Error(ex);
                        _TaskResult = false;
                    }
                });

                // The overall result comes from InvalidClearCommon, which drives the callbacks.
                return _Return;


            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Errors raised while setting up, outside the callbacks, end the task with an
                // error result.
                return TaskResult.Error;
            }
        }
#if BSENIORBOOTH_VALIDPARAM // CheckHtml(Model, _ValidColumns, _Para): the validation conditions (ValidParamConst) that _Para names are in no part

        /// <summary>
        /// 广告位表验证通过后，清除错误，再重新执行合法性验证
        /// </summary>
        /// <param name="aCommand">命令控制对象</param>
        /// <param name="aKey">数据库连接对象</param>
        /// <returns>任务执行结果</returns>
        public static TaskResult SeniorBoothInvalidClearPassed(TaskCommand aCommand, DBHelper _DBHelper, TreeEditStatusFactory _TreeStatus, List<string> _ValidColumns, string _Para, string _DefaultUrl, List<long> TaskUUIDList, DBKey aKey)
        {
            try
            {
                DateTime _UpdateTime = DateTime.Now;
                int _TaskTotalCount = TaskUUIDList.Count;
                int _TaskCurrentCount = 0;
                // As in the method above, this flag is shared across callbacks. After one failure,
                // the remaining UUIDs are skipped.
                bool _TaskResult = true;

                SqlColumn[] _SelectColumn = AllColumns;
                // These fifteen content columns are the only ones written back. They are also the
                // only columns whose old errors are replaced below.
                string[] _UpdateColumn = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorBooth.Title, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.TargetUrl
                               , Editor.Domain.EditorDB.TableColumn.CSeniorBooth.ShowUrl, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathText1, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathH11, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.Pic1Img
                               , Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathUrl1, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathH12, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathText2, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.Pic2Img
                               , Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathUrl2, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathH13, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathText3, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.Pic3Img
                               , Editor.Domain.EditorDB.TableColumn.CSeniorBooth.SubpathUrl3};


                //错误描述装换
                TaskResult _Return = InvalidClearCommonPassed(TaskUUIDList, taskUuid =>
                {
                    try
                    {
                        // Cancellation and failure are checked only once per UUID, not again for
                        // each row.
                        if (aCommand.IsCancel || _TaskResult == false) { return; }

                        List<SqlWhere> aSqlWhere = new List<SqlWhere>();
                        SqlWhere Where_UUID = Dal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID, taskUuid);
                        aSqlWhere.Add(Where_UUID);

                        using (DbCommand tCommandSelect = Dal.GetSelectCommand(_DBHelper.Conn, aSqlWhere, null, null, _SelectColumn))
                        using (DbCommand tCommandUpdate = Dal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumn))
                        using (DbCommand tCommandTag = Dal.GetDefaultTagCommand(_DBHelper.Conn, 0))
                        {
                            using (var tRead = Dal.ExecuteReader(tCommandSelect))
                            {
                                if (tRead != null)
                                {
                                    while (tRead.Read())
                                    {
                                        MSeniorBooth Model = new MSeniorBooth();
                                        ReaderToModel(tRead, Model, _SelectColumn);

                                        //空时，都赋成首页URL
                                        if (string.IsNullOrEmpty(Model.TargetUrl)) { Model.TargetUrl = _DefaultUrl; }
                                        if (string.IsNullOrEmpty(Model.SubpathUrl1)) { Model.SubpathUrl1 = _DefaultUrl; }
                                        if (string.IsNullOrEmpty(Model.SubpathUrl2)) { Model.SubpathUrl2 = _DefaultUrl; }
                                        if (string.IsNullOrEmpty(Model.SubpathUrl3)) { Model.SubpathUrl3 = _DefaultUrl; }

                                        // A record that fails CheckHtml is counted in the progress
                                        // but is not updated. Its default links and its old errors
                                        // are never saved.
                                        if (CheckHtml(Model, _ValidColumns, _Para) == false)
                                        {
                                            Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        //合法性验证
                                        List<ValidResult> ErrorInfo = ToValid(aKey, Model, _ValidColumns, true);
                                        List<LocalStatusModel> NewErrorInfo = null;
                                        // Each validation result becomes a stored entry holding
                                        // only its column name and error code.
                                        if (ErrorInfo != null && ErrorInfo.Count > 0)
                                        {
                                            NewErrorInfo = new List<LocalStatusModel>();
                                            foreach (var item in ErrorInfo)
                                            {
                                                LocalStatusModel NewItem = new LocalStatusModel();
                                                NewItem.ColumnName = item.ColumnName;
                                                NewItem.ErrorCode = item.ErrorCode;
                                                NewErrorInfo.Add(NewItem);
                                            }
                                        }
                                        //当前的错误描述信息
                                        List<LocalStatusModel> LocalStatusInfo = Editor.Domain.Common.JsonHelper.Deserialize<List<LocalStatusModel>>(Model.LocalStatus);

                                        //修改合法性错误描述
                                        if (NewErrorInfo != null && NewErrorInfo.Count > 0)
                                        {
                                            // A missing stored list starts as a new list.
                                            if (LocalStatusInfo == null) { LocalStatusInfo = new List<LocalStatusModel>(); }
                                            else
                                            {
                                                // Every old error on any of the fifteen content
                                                // columns is dropped before the new results are
                                                // added. Errors on other columns are kept.
                                                LocalStatusInfo.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));//更新列相关的错误清除
                                            }
                                            LocalStatusInfo.AddRange(NewErrorInfo);
                                        }
                                        else
                                        {
                                            if (LocalStatusInfo != null)
                                            {
                                                // With no new errors, content-column errors are
                                                // still cleared. A record that passes validation
                                                // therefore loses its old content errors.
                                                LocalStatusInfo.RemoveAll(e => _UpdateColumn.Contains(e.ColumnName));//更新列相关的错误清除
                                            }
                                        }

                                        // An empty list is stored as an empty string, the same as
                                        // in the method above.
                                        if (LocalStatusInfo == null || LocalStatusInfo.Count == 0)
                                        {
                                            Model.LocalStatus = "";
                                        }
                                        else
                                        {
                                            Model.LocalStatus = Editor.Domain.Common.JsonHelper.SerializeObject(LocalStatusInfo);
                                        }
                                        // Only unchanged records are promoted to Update.
                                        if (Model.Tag == ETagType.Default)
                                        {
                                            Model.Tag = ETagType.Update;
                                        }
                                        Model.LastUpdateTime = _UpdateTime;
                                        // The UUID parameter keys the update to this row.
                                        Dal.SetParameter(tCommandUpdate, "@Uuid", Model.UUID);
                                        Dal.SetParameter(tCommandUpdate, Model, _UpdateColumn.ToArray());
                                        Dal.ExecuteNonQuery(tCommandUpdate);
                                        // The default-tag command runs only when IgnoreTagCheck is
                                        // 0.
                                        if (EditorConfig.IgnoreTagCheck == 0)
                                        {
                                            Dal.SetParameter(tCommandTag, Editor.Domain.EditorDB.TableColumn.CSeniorBooth.UUID, Model.UUID);
                                            Dal.ExecuteNonQuery(tCommandTag);
                                        }
                                        // Marks the record's group as edited in the tree status.
                                        _TreeStatus.Add(EDataType.SeniorBooth, Model.GroupUUID);

                                        Pro.Common.MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aCommand.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The failure is logged with a description and the shared flag is cleared.
                        // The other UUIDs then return without work.
                        App.Logging.LogContext.GetLogger().Print.Error("合法性验证数据清除和跳转验证", ex);
                        _TaskResult = false;
                    }
                });

                // The result comes from InvalidClearCommonPassed.
                return _Return;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return TaskResult.Error;
            }
        }
#endif
    }
}
