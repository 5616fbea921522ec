/*
 * Applies a batch edit to SeniorTagAbstract rows in the data source named by the request's key.
 * The JSON request lists row UUIDs, and a background task selects those rows, re-validates the
 * edited columns, rewrites each row's LocalStatus error list and Tag, and then either runs an
 * insert command or updates Tag and LastUpdateTime in place, depending on NeedBackup. Progress
 * goes to the TaskCommand handle after each row, and cancellation is polled before and during the
 * read loop. Any exception is logged and ends the task. The caller blocks on the handle's
 * WaitCommand and gets the AdvEditResult counts as JSON. SqlSEditDel and SqlEditLocalStatus1 share
 * this pipeline and differ only in request type and input limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using System.Threading.Tasks;
using Pro.Common;
using Editor.DalInterface.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.Domain.SQL.Enum;
using Editor.Domain.Common;
using Editor.Domain.Error;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.BLL.Factory;
using App.Logging;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorTagAbstract
    {
        /// <summary>
        /// Input gate for SqlSEditDel: rejects a UUID list that is empty or longer than 500
        /// entries, so 500 passes and 501 fails; the caller returns one message for both cases.
        /// </summary>
        private bool SqlSEditBool(ref WordDeleteEditModel aData)
        {
            if (aData.Result.Count == 0)
            {
                return false;
            }
            if (aData.Result.Count > 500)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Handles a WordDeleteEditModel request given as JSON; aHandle must be a TaskCommand or
        /// the cast throws. Returns plain text when the gate or an early cancel stops it, otherwise
        /// the serialized AdvEditResult.
        /// </summary>
        public string SqlSEditDel(object aHandle, ref string aParameter)
        {
            TaskCommand aComm = (TaskCommand)aHandle;
            WordDeleteEditModel aData = JsonHelper.Deserialize<WordDeleteEditModel>(aParameter);

            // The size check runs before the cancellation check, so a rejected request reports
            // this message even if the user has already cancelled.
            if (SqlSEditBool(ref aData) == false)
            {
                return "coverage too large";
            }
            if (aComm.IsCancel)
            {
                return "user break";
            }

            // The task adds to SuccessCount through a ref increment, and this object is what gets
            // serialized at the end.
            AdvEditResult _EditResult = new AdvEditResult();

            // Connection for the data source in the request's key; every command in the task is
            // created on _DBHelper.Conn.
            DBHelper _DBHelper = new DBHelper(aData.SouceKey.DataSourcePath, (ESqlConnectionSign)aData.SouceKey.ConnectionSign);
            DBKey aKey = aData.SouceKey;
            GridIndexFactory _GridAgent = new GridIndexFactory();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();

            // Columns written by the in-place update path; the same array is used to build the
            // UPDATE and to bind its values, so both stay in step.
            List<string> _UpdateColumns = new List<string>();
            _UpdateColumns.Add(JW_SeniorTagAbstract.SqliteHead_Tag);
            _UpdateColumns.Add(JW_SeniorTagAbstract.SqliteHead_LastUpdateTime);

            // One timestamp is taken before the task starts, so every row updated in this batch
            // gets the same LastUpdateTime.
            DateTime _UpdateTime = DateTime.UtcNow;

            // Progress total is the number of requested UUIDs; the current count advances once per
            // row read, whether that row is skipped or written.
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aData.Result.Count;
            // Set to false only by the catch block; it is checked per row so that nothing more is
            // processed after a failure.
            bool _TaskResult = true;

            // aData.Result is passed as the task state and read back as taskUuid through an
            // as-cast to List<long>.
            Task.Factory.StartNew((taskUuid) =>
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> whereList = new List<SqlWhere>();
                    // A single WHERE clause that selects every row whose UUID is in the requested
                    // list.
                    SqlWhere where = iDal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorTagAbstract.SqliteHead_UUID, taskUuid as List<long>);
                    whereList.Add(where);

                    DbCommand cmd_upd;
                    // NeedBackup chooses the write: an insert command that takes the whole model,
                    // or an update limited to _UpdateColumns.
                    if (aData.NeedBackup)
                    {
                        cmd_upd = iDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        cmd_upd = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }

                    using (DbCommand cmd = iDal.GetSelectCommand(_DBHelper.Conn, whereList))
                    {
                        using (DbCommand cmd_tag = iDal.GetDefaultTagCommand(_DBHelper.Conn))
                        {
                            // 数据读取器
                            using (DbDataReader dr = ((IBasic)iDal).ExecuteReader(cmd))
                            {
                                // A null reader is treated as no rows, and the task ends without
                                // touching any counter.
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        // Polled for each row, so a cancel or an earlier failure
                                        // stops the batch between rows.
                                        if (_TaskResult == false)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        MSeniorTagAbstract mUnit = new MSeniorTagAbstract();
                                        ReaderToModel(dr, mUnit);

                                        // A row that toolRange rejects is not written but still
                                        // advances progress. For example, 3 UUIDs with one
                                        // rejected give progress 3/3 and SuccessCount 2.
                                        if (!toolRange(mUnit, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        // With backup, the row gets default add values and is
                                        // passed to UpdateBak before the insert; without backup,
                                        // only its LastUpdateTime changes.
                                        if (aData.NeedBackup)
                                        {
                                            SetAddDefault(aKey, mUnit);
                                            UpdateBak(mUnit);
                                        }
                                        else
                                        {
                                            ((JW_SeniorTagAbstract)mUnit).LastUpdateTime = _UpdateTime;
                                        }

                                        //修改本地状态
                                        List<ValidResult> vResult = ToValid(aKey, mUnit, aData.Coloums, true);
                                        // Validation errors for the edited columns, turned into
                                        // LocalStatus entries of column name plus error code;
                                        // stays null when validation returns nothing.
                                        List<LocalStatusModel> model = null;
                                        if (vResult != null && vResult.Count > 0)
                                        {
                                            model = new List<LocalStatusModel>();
                                            foreach (ValidResult vi in vResult)
                                            {
                                                LocalStatusModel leaf = new LocalStatusModel();
                                                leaf.ColumnName = vi.ColumnName;
                                                leaf.ErrorCode = vi.ErrorCode;
                                                model.Add(leaf);
                                            }
                                        }

                                        // LocalStatus holds the row's stored error list as JSON.
                                        // Old entries for the edited columns are replaced and
                                        // entries for other columns are kept. For example, stored
                                        // [Name:e1, Code:e2] with Coloums [Name] and new [Name:e3]
                                        // gives [Code:e2, Name:e3]; with no new errors it gives
                                        // [Code:e2].
                                        List<LocalStatusModel> modelOld = JsonHelper.Deserialize<List<LocalStatusModel>>(((JW_SeniorTagAbstract)mUnit).LocalStatus);
                                        if (model != null && model.Count > 0)
                                        {
                                            if (modelOld == null)
                                            {
                                                modelOld = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                modelOld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            modelOld.AddRange(model);
                                        }
                                        else if (modelOld != null)
                                        {
                                            modelOld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }

                                        // An empty or absent list is stored as an empty string,
                                        // not as an empty JSON array.
                                        if (modelOld == null || modelOld.Count == 0)
                                        {
                                            ((JW_SeniorTagAbstract)mUnit).LocalStatus = "";
                                        }
                                        else
                                        {
                                            ((JW_SeniorTagAbstract)mUnit).LocalStatus = JsonHelper.SerializeObject(modelOld);
                                        }

                                        // Only an untagged row (Tag 0) is marked Update; a row
                                        // that already has a tag keeps it.
                                        if (((JW_SeniorTagAbstract)mUnit).Tag == 0)
                                        {
                                            ((JW_SeniorTagAbstract)mUnit).Tag = ETagType.Update;
                                        }

                                        // The insert path binds every field of the model; the
                                        // update path binds the UUID as key and then only the
                                        // _UpdateColumns values.
                                        if (aData.NeedBackup)
                                        {
                                            iDal.SetParameter(cmd_upd, (JW_SeniorTagAbstract)mUnit);
                                            ((IBasic)iDal).ExecuteNonQuery(cmd_upd);
                                        }
                                        else
                                        {
                                            ((IBasic)iDal).SetParameter(cmd_upd, JW_SeniorTagAbstract.SqliteHead_UUID, ((JW_SeniorTagAbstract)mUnit).UUID);
                                            iDal.SetParameter(cmd_upd, (JW_SeniorTagAbstract)mUnit, _UpdateColumns.ToArray());
                                            ((IBasic)iDal).ExecuteNonQuery(cmd_upd);
                                            // When IgnoreTagCheck is 0, cmd_tag is also run for
                                            // the row's UUID after the update; the insert path
                                            // never runs it.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ((IBasic)iDal).SetParameter(cmd_tag, JW_SeniorTagAbstract.SqliteHead_UUID, ((JW_SeniorTagAbstract)mUnit).UUID);
                                                ((IBasic)iDal).ExecuteNonQuery(cmd_tag);
                                            }
                                        }

                                        // Grid index entries (group and row UUID) are added only
                                        // for inserted rows, while the tree status records the
                                        // group of every written row.
                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.SeniorTagAbstract, ((JW_SeniorTagAbstract)mUnit).GroupUUID, ((JW_SeniorTagAbstract)mUnit).UUID);
                                        }
                                        _TreeStatus.Add(EDataType.SeniorTagAbstract, ((JW_SeniorTagAbstract)mUnit).GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        // SuccessCount counts only rows that reached the write, so
                                        // it can be lower than the progress count.
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }//end using IDataReader读取器
                        }
                    }//end using IDbCommand
                }
                catch (Exception e)
                {
                    // A failing call is logged and ends the task. Rows handled before it keep
                    // their counts, so the returned JSON shows a partial SuccessCount rather than
                    // an error.
                    LogContext.GetLogger().Print.Error(e);
                    _TaskResult = false;
                }
            }, aData.Result);

            // The method blocks here on the handle, and the result is serialized only after
            // WaitCommand returns.
            aComm.WaitCommand();

            return JsonHelper.SerializeObject(_EditResult);
        }

        /// <summary>
        /// Runs the same row pipeline as SqlSEditDel but reads a WordCommonEditModel. It rejects
        /// only an empty UUID list, with no 500-entry limit and no cancel check before the task
        /// starts, though the task itself still polls IsCancel.
        /// </summary>
        public string SqlEditLocalStatus1(object aHandle, ref string aParameter)
        {
            TaskCommand aComm = (TaskCommand)aHandle;
            WordCommonEditModel aData = JsonHelper.Deserialize<WordCommonEditModel>(aParameter);


            // The return value is either this text or the AdvEditResult JSON, so callers get two
            // shapes from one method.
            if (aData.Result.Count == 0)
            {
                return "data.count==0";
            }

            AdvEditResult _EditResult = new AdvEditResult();


            DBHelper _DBHelper = new DBHelper(aData.SouceKey.DataSourcePath, (ESqlConnectionSign)aData.SouceKey.ConnectionSign);
            DBKey aKey = aData.SouceKey;
            GridIndexFactory _GridAgent = new GridIndexFactory();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory();

            // Tag and LastUpdateTime, as in SqlSEditDel; the array both builds and binds the
            // update command.
            List<string> _UpdateColumns = new List<string>();


            _UpdateColumns.Add(JW_SeniorTagAbstract.SqliteHead_Tag);



            _UpdateColumns.Add(JW_SeniorTagAbstract.SqliteHead_LastUpdateTime);

            // Shared timestamp for every row updated in this batch.
            DateTime _UpdateTime = DateTime.UtcNow;



            // Total is the number of requested UUIDs; current counts rows read, including those
            // that toolRange skips.
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = aData.Result.Count;
            bool _TaskResult = true;

            // aData.Result travels as the task state and comes back as taskUuid through an as-cast
            // to List<long>.
            Task.Factory.StartNew((taskUuid) =>
            {
                try
                {
                    if (_TaskResult == false)
                    {
                        return;
                    }
                    if (aComm.IsCancel)
                    {
                        return;
                    }

                    List<SqlWhere> whereList = new List<SqlWhere>();

                    // Selects every row whose UUID is in the requested list.
                    SqlWhere where = iDal.GetWhereContain(ESqlConnectionSign.And, JW_SeniorTagAbstract.SqliteHead_UUID, taskUuid as List<long>);
                    whereList.Add(where);

                    DbCommand cmd_upd;
                    // Insert with the whole model when NeedBackup is set, otherwise an update of
                    // _UpdateColumns only.
                    if (aData.NeedBackup)
                    {
                        cmd_upd = iDal.GetInsertCommand(_DBHelper.Conn);
                    }
                    else
                    {
                        cmd_upd = iDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }


                    using (DbCommand cmd = iDal.GetSelectCommand(_DBHelper.Conn, whereList))
                    {
                        using (DbCommand cmd_tag = iDal.GetDefaultTagCommand(_DBHelper.Conn))
                        {

                            using (DbDataReader dr = ((IBasic)iDal).ExecuteReader(cmd))
                            {
                                // A null reader means no rows, and the task ends with zero counts.
                                if (dr != null)
                                {
                                    while (dr.Read())
                                    {
                                        // Checked per row so a cancel or a failure stops the batch
                                        // between rows.
                                        if (_TaskResult == false)
                                        {
                                            return;
                                        }
                                        if (aComm.IsCancel)
                                        {
                                            return;
                                        }

                                        MSeniorTagAbstract mUnit = new MSeniorTagAbstract();
                                        ReaderToModel(dr, mUnit);

                                        // Skipped rows advance progress but never SuccessCount.
                                        if (!toolRange(mUnit, aData))
                                        {
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            continue;
                                        }

                                        // Backup rows get default add values and go through
                                        // UpdateBak before the insert; other rows only get the
                                        // batch timestamp.
                                        if (aData.NeedBackup)
                                        {
                                            SetAddDefault(aKey, mUnit);
                                            UpdateBak(mUnit);
                                        }
                                        else
                                        {
                                            ((JW_SeniorTagAbstract)mUnit).LastUpdateTime = _UpdateTime;
                                        }


                                        // Errors for the edited columns, turned into LocalStatus
                                        // entries; null when validation returns nothing.
                                        List<ValidResult> vResult = ToValid(aKey, mUnit, aData.Coloums, true);
                                        List<LocalStatusModel> model = null;
                                        if (vResult != null && vResult.Count > 0)
                                        {
                                            model = new List<LocalStatusModel>();
                                            foreach (ValidResult vi in vResult)
                                            {
                                                LocalStatusModel leaf = new LocalStatusModel();
                                                leaf.ColumnName = vi.ColumnName;
                                                leaf.ErrorCode = vi.ErrorCode;
                                                model.Add(leaf);
                                            }
                                        }


                                        // Replaces the stored entries for the edited columns with
                                        // the new ones and keeps entries for other columns; stored
                                        // [Name:e1, Code:e2] with no new errors for Name becomes
                                        // [Code:e2].
                                        List<LocalStatusModel> modelOld = JsonHelper.Deserialize<List<LocalStatusModel>>(((JW_SeniorTagAbstract)mUnit).LocalStatus);
                                        if (model != null && model.Count > 0)
                                        {
                                            if (modelOld == null)
                                            {
                                                modelOld = new List<LocalStatusModel>();
                                            }
                                            else
                                            {
                                                modelOld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                            }
                                            modelOld.AddRange(model);
                                        }
                                        else if (modelOld != null)
                                        {
                                            modelOld.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
                                        }

                                        // An empty result is stored as an empty string.
                                        if (modelOld == null || modelOld.Count == 0)
                                        {
                                            ((JW_SeniorTagAbstract)mUnit).LocalStatus = "";
                                        }
                                        else
                                        {
                                            ((JW_SeniorTagAbstract)mUnit).LocalStatus = JsonHelper.SerializeObject(modelOld);
                                        }


                                        // Only Tag 0 becomes Update; an existing tag is kept.
                                        if (((JW_SeniorTagAbstract)mUnit).Tag == 0)
                                        {
                                            ((JW_SeniorTagAbstract)mUnit).Tag = ETagType.Update;
                                        }

                                        // Insert binds the full model; update binds the UUID key
                                        // and then the _UpdateColumns values.
                                        if (aData.NeedBackup)
                                        {
                                            iDal.SetParameter(cmd_upd, (JW_SeniorTagAbstract)mUnit);
                                            ((IBasic)iDal).ExecuteNonQuery(cmd_upd);
                                        }
                                        else
                                        {
                                            ((IBasic)iDal).SetParameter(cmd_upd, JW_SeniorTagAbstract.SqliteHead_UUID, ((JW_SeniorTagAbstract)mUnit).UUID);
                                            iDal.SetParameter(cmd_upd, (JW_SeniorTagAbstract)mUnit, _UpdateColumns.ToArray());
                                            ((IBasic)iDal).ExecuteNonQuery(cmd_upd);
                                            // The tag command runs only on the update path and
                                            // only when IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                ((IBasic)iDal).SetParameter(cmd_tag, JW_SeniorTagAbstract.SqliteHead_UUID, ((JW_SeniorTagAbstract)mUnit).UUID);
                                                ((IBasic)iDal).ExecuteNonQuery(cmd_tag);
                                            }
                                        }


                                        // Grid entries are added for inserted rows only; the tree
                                        // status is updated for every written row.
                                        if (aData.NeedBackup)
                                        {
                                            _GridAgent.Add(EDataType.SeniorTagAbstract, ((JW_SeniorTagAbstract)mUnit).GroupUUID, ((JW_SeniorTagAbstract)mUnit).UUID);
                                        }
                                        _TreeStatus.Add(EDataType.SeniorTagAbstract, ((JW_SeniorTagAbstract)mUnit).GroupUUID);

                                        MyTools.CountIncrement(ref _TaskCurrentCount);
                                        aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);

                                        // Counts written rows only.
                                        MyTools.CountIncrement(ref _EditResult.SuccessCount);
                                    }
                                }
                            }//end using IDataReader读取器
                        }
                    }//end using IDbCommand
                }
                catch (Exception e)
                {
                    // Logs the exception and ends the task; earlier rows stay counted in the
                    // returned result.
                    LogContext.GetLogger().Print.Error(e);
                    _TaskResult = false;
                }
            }, aData.Result);

            // Blocks until WaitCommand returns, then serializes the counts.
            aComm.WaitCommand();

            return JsonHelper.SerializeObject(_EditResult);
        }
    }
}
