/*
 * Static helpers for MSeniorIosDetail records, with all database work done through
 * s_ISeniorIosDetail commands. They check chosen columns of one item, run the conflict command on
 * several connections, run the default-tag command on one connection, and set the Pause value on
 * rows picked by batches of UUIDs. In the batch update, each row's tag is moved from Default to
 * Update, its group is recorded in the tree status and progress is reported. Exceptions are logged
 * rather than thrown, and only UpdatePause tells its caller about a failure, by returning false.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Editor.DalInterface;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.Domain.EditorDB;
using Pro.Common;
using System.ComponentModel;
using Editor.BLL.Factory;
using Editor.BLL.Validate.Template;
using Prilarix.Common;
using Editor.Domain.CommEnum;
namespace Editor.BLL.EditorDB
{
	public partial class BSeniorIosDetail
    {
		#region 校验
        /// <summary>
        /// Passes aValidAll as false, so checking stops at the first failing column and the list
        /// holds at most one result.
        /// </summary>
        public static List<ValidResult> Validate(DBKey aKey, List<string> columns, MSeniorIosDetail aItem)
        {
            bool aValidAll = false;
            return Validate(aKey, columns, aItem, aValidAll);
        }
        /// <summary>
        /// Goes through the columns in order and sends each known column's property value to
        /// SeniorIosDetailValidate.Validate. Column names that match no case leave the result null
        /// and add nothing. If columns is null, nothing runs and an empty list comes back. Example:
        /// columns [Title, ShowUrl] with both invalid gives one Title result when aValidAll is
        /// false, and two results when it is true.
        /// </summary>
        public static List<ValidResult> Validate(DBKey aKey, List<string> columns, MSeniorIosDetail aItem, bool aValidAll)
        {
            var ValidationResultList = new List<ValidResult>();
            bool needBreak = false;
            columns?.
                ForEach(column =>
                {
                    try
                    {
                        // List.ForEach cannot break, so this flag check turns each later column
                        // into a no-op after the first error in stop-early mode.
                        if (needBreak) { return; }
                        ValidResult aResult = null;
                        switch (column)
                        {
                            case nameof(JW_SeniorIosDetail.Title):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.Title, column);
                                break;
                            case nameof(JW_SeniorIosDetail.ShowUrl):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.ShowUrl, column);
                                break;
                            case nameof(JW_SeniorIosDetail.TargetUrl):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.TargetUrl, column);
                                break;
                            case nameof(JW_SeniorIosDetail.AppnameH1):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.AppnameH1, column);
                                break;
                            case nameof(JW_SeniorIosDetail.AppdescText):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.AppdescText, column);
                                break;
                            case nameof(JW_SeniorIosDetail.AppTag1):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.AppTag1, column);
                                break;
                            case nameof(JW_SeniorIosDetail.AppTag2):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.AppTag2, column);
                                break;
                            case nameof(JW_SeniorIosDetail.AppLongDescText):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.AppLongDescText, column);
                                break;
                            case nameof(JW_SeniorIosDetail.PicImg):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.PicImg, column);
                                break;
                            case nameof(JW_SeniorIosDetail.Pic1Img):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.Pic1Img, column);
                                break;
                            case nameof(JW_SeniorIosDetail.Pic2Img):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.Pic2Img, column);
                                break;
                            case nameof(JW_SeniorIosDetail.Pic3Img):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.Pic3Img, column);
                                break;
                            case nameof(JW_SeniorIosDetail.Pic4Img):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.Pic4Img, column);
                                break;
                            case nameof(JW_SeniorIosDetail.Pic5Img):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.Pic5Img, column);
                                break;
                            case nameof(JW_SeniorIosDetail.Pic6Img):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.Pic6Img, column);
                                break;
                            case nameof(JW_SeniorIosDetail.IosdownloadUrl):
                                aResult = SeniorIosDetailValidate.Validate(aKey, aItem.IosdownloadUrl, column);
                                break;
                        }
                        if (needBreak) { return; }
                        if ((aResult != null) && aResult.IsError)
                        {
                            // Each error result is stamped with the item's UUID and the column
                            // name, so the caller can tell which record and field failed.
                            aResult.UUID = aItem.UUID;
                            aResult.ColumnName = column.ToString();
                            lock (ValidationResultList)
                            {
                                ValidationResultList.Add(aResult);
                            }
                            // When all columns are wanted, the flag stays unset and later columns
                            // are still checked.
                            if (!aValidAll)
                            {
                                needBreak = true;
                            }
                            return;
                        }
                    }
                    catch (Exception err)
                    {
                        // An exception while checking one column is logged, that column adds no
                        // result, and the remaining columns are still checked.
                        App.Logging.LogContext.GetLogger().Print.Error(err);
                    }
                });
            return ValidationResultList;
        }
		#endregion 
		#region 插入
		#endregion
        #region 重复排除
        /// <summary>
        /// Runs the conflict command once for each connection in aConns, with ParentUuid bound as a
        /// parameter. What this returns is whatever Toll.Time gives back for the wrapped work.
        /// </summary>
        public static int Conflict(IDbConnection[] aConns, long ParentUuid, string column, string data)
        {
            return Toll.Time(() =>
            {
                // Every connection gets its own try, so a failure on one is logged and the next
                // connection is still processed.
                foreach (var aConn in aConns)
                {
                    try
                    {
                        using (var aCommand = s_ISeniorIosDetail.GetConflictValidCommand((DbConnection)aConn, 0L))
                        {
                            s_ISeniorIosDetail.SetParameter(aCommand, "ParentUuid", ParentUuid);
                            s_ISeniorIosDetail.ExecuteNonQuery(aCommand);
                        }
                    }
                    catch (Exception err)
                    {
                        App.Logging.LogContext.GetLogger().Print.Error(err);
                    }
                }
            });
        }
        #endregion
		#region 生成
		#region 生成默认标识
        /// <summary>
        /// Puts the single helper connection in a one-item array and runs the default-tag command
        /// built from aIndexs. It returns 0 whether the command succeeds or throws; an exception is
        /// only logged.
        /// </summary>
        public static int DefaultTag(DBHelper _DBHelper, List<long> aIndexs)
        {
            Array.ForEach(new[] { _DBHelper.Conn }, aConn =>
            {
                try
                {
                    using (var aCommand = s_ISeniorIosDetail.GetDefaultTagCommand((DbConnection)aConn, aIndexs))
                    {
                        s_ISeniorIosDetail.ExecuteNonQuery(aCommand);
                    }
                }
                catch (Exception err)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(err);
                }
            });
            return 0;
        }
		#endregion
		#endregion
		#region 遍历修改
        /// <summary>
        /// For each batch of UUIDs, selects the matching rows, loads each into a model, sets Pause
        /// and LastUpdateTime, and writes it back with the update command. _TaskResult and
        /// _TaskCurrentCount are shared by all batches. The first exception sets the result to
        /// false and skips every later batch. Cancelling through aComm skips the remaining rows and
        /// batches, but still returns true unless an error happened.
        /// </summary>
        public static bool UpdatePause(TaskCommand aComm, DBHelper _DBHelper, EPause aData, List<List<long>> aTaskUuids, TreeEditStatusFactory _TreeStatus, SqlColumn[] _SelectColumns, string[] _UpdateColumns)
        {
            bool _TaskResult = true;
            // One timestamp is taken before the loop, so every row updated in this call gets the
            // same LastUpdateTime.
            DateTime _UpdateTime = DateTime.Now;
            int _TaskCurrentCount = 0;
            // The total is the sum of the batch sizes, for example [[1,2],[3]] gives 3. The
            // running count only goes up for rows actually read, so it stays below the total when
            // some UUIDs match no row.
            int _TaskTotalCount = aTaskUuids.Sum(_ => _.Count);
            aTaskUuids.ForEach(taskUuid =>
            {
                try
                {
                    // Returning only ends this batch's lambda; these checks are what stop later
                    // batches after a failure or a cancel.
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }
                    var aWheres = new List<SqlWhere>();
                    // Builds an And-joined condition that the row's UUID is one of this batch's
                    // UUIDs.
                    var aWhere = s_ISeniorIosDetail.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorIosDetail.UUID), taskUuid);
                    aWheres.Add(aWhere);
                    // The select, update and tag commands are made once per batch and reused for
                    // every row, with their parameters reset for each row.
                    using (var aSelectCommand = s_ISeniorIosDetail.GetSelectCommand(_DBHelper.Conn, aWheres, null, null, _SelectColumns))
                    {
                        using (var aUpdateCommand = s_ISeniorIosDetail.GetUpdateCommand(_DBHelper.Conn, 0L, _UpdateColumns))
                        {
                            using (var aTagCommand = s_ISeniorIosDetail.GetDefaultTagCommand(_DBHelper.Conn, 0L))
                            {
                                using (var aReader = s_ISeniorIosDetail.ExecuteReader(aSelectCommand))
                                {
                                    if (aReader != null)
                                    {
                                        while (aReader.Read())
                                        {
                                            // Returning here leaves the rest of this batch's rows
                                            // untouched, while the rows already written keep their
                                            // new values.
                                            if (!_TaskResult) { return; }
                                            if (aComm.IsCancel) { return; }
                                            var aItem = new MSeniorIosDetail();
                                            ReaderToModel(aReader, aItem, _SelectColumns);
                                            // Only a Default tag is raised to Update; any other
                                            // tag value is kept as read.
                                            if (aItem.Tag == ETagType.Default)
                                            {
                                                aItem.Tag = ETagType.Update;
                                            }
                                            aItem.Pause = aData;
                                            aItem.LastUpdateTime = _UpdateTime;
                                            // The UUID is bound apart from the column values so
                                            // that the update hits only the row just read.
                                            s_ISeniorIosDetail.SetParameter(aUpdateCommand, nameof(JW_SeniorIosDetail.UUID), aItem.UUID);
                                            s_ISeniorIosDetail.SetParameter(aUpdateCommand, aItem, _UpdateColumns);
                                            s_ISeniorIosDetail.ExecuteNonQuery(aUpdateCommand);
                                            // The default-tag command runs for the row only when
                                            // EditorConfig.IgnoreTagCheck is 0.
                                            if (EditorConfig.IgnoreTagCheck == 0)
                                            {
                                                s_ISeniorIosDetail.SetParameter(aTagCommand, nameof(JW_SeniorIosDetail.UUID), aItem.UUID);
                                                s_ISeniorIosDetail.ExecuteNonQuery(aTagCommand);
                                            }
                                            // Records this row's group UUID under the
                                            // SeniorIosDetail data type in the tree edit status.
                                            _TreeStatus.Add(EDataType.SeniorIosDetail, aItem.GroupUUID);
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            // Progress is reported after every row, using the
                                            // shared counter and the total worked out at the
                                            // start.
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount, null);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    App.Logging.LogContext.GetLogger().Print.Error(err);
                    // A failure in one batch makes the whole method return false, and the check at
                    // the top of each later batch skips it.
                    _TaskResult = false;
                }
            });
            return _TaskResult;
        }
		#endregion
    }
}
