/*
 * Runs three batch edits on SeniorAndroidDetail rows whose UUIDs are in one batch list: a URL
 * edit, a word insert and a regex word replace. Each method reads the rows through one reader,
 * applies its edit and re-validates the edited columns. It then merges the new errors into the
 * row's JSON LocalStatus, turns Default tags into Update and writes the row back. The ref flag
 * _TaskResult is shared across batches, so once any batch fails, later calls return at once.
 * _TaskCurrentCount counts each row looked at and is reported to aComm, while SuccessCount counts
 * only rows written.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidDetail
    {
		/// <summary>
		/// Edits each selected row with URLEditFun and updates only _UpdateColumns in place. It
		/// never inserts rows, so it needs no grid agent.
		/// </summary>
		private void URLEditBatch(List<long> taskUuid, TaskCommand aComm, URLEditModel aData, DBHelper _DBHelper, DBKey aKey, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, List<string> _UpdateColumns, DateTime _UpdateTime, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount)
		{
			try
			{
				// Checked before any command is built, so a batch that follows a failed or
				// cancelled one does no database work.
				if (!_TaskResult) { return; }
		        if (aComm.IsCancel) { return; }
				List<SqlWhere> sqlWheres = new List<SqlWhere>();
				// Limits the select to rows whose UUID is in taskUuid, so each call sees only its
				// own batch.
				var where01 = fDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidDetail.UUID), taskUuid);
				sqlWheres.Add(where01);
				// The commands are built once and reused for every row, with parameters set again
				// per row. command2 is an update keyed by UUID that writes only _UpdateColumns.
				using (var command1 = fDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null))
				using (var command2 = fDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray()))
				using (var command3 = fDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
				using (var reader = fDal.ExecuteReader(command1))
				{
					if (reader != null)
					{
						while (reader.Read())
						{
						    // Checked again for each row, so a cancel or a failure elsewhere stops
						    // the loop part-way. Rows already written before the return stay as
						    // they are in this method.
						    if (!_TaskResult) { return; }
						    if (aComm.IsCancel) { return; }
							MSeniorAndroidDetail item = new MSeniorAndroidDetail();
							ReaderToModel(reader, item);
							// A false result means the row was not changed. Progress still
							// advances so the current count can reach the total, but nothing is
							// written and SuccessCount is unchanged.
							if (URLEditFun(item, aData) == false)
							{
								MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
								continue;
							}
							// Validation covers only the columns in aData.Coloums. Each result is
							// copied into a LocalStatusModel holding just the column name and
							// error code.
							var validRes = ToValid(aKey, item, aData.Coloums, true);
							List<LocalStatusModel> orgValidRes = null;
							if (validRes != null && validRes.Count > 0)
							{
								orgValidRes = new List<LocalStatusModel>();
								foreach (var res in validRes)
								{
									LocalStatusModel localStatus = new LocalStatusModel();
									localStatus.ColumnName = res.ColumnName;
									localStatus.ErrorCode = res.ErrorCode;
									orgValidRes.Add(localStatus);
								}
							}
							// Merges into the stored status: old entries for the edited columns
							// are dropped and new errors added, while entries for other columns
							// are kept. For example, with stored errors on A and B, Coloums [A]
							// and a new error on A, the result is B's old entry plus A's new one.
							// With no new errors the result is just B.
							var valid = JsonHelper.Deserialize<List<LocalStatusModel>>(item.LocalStatus);
							if (orgValidRes != null && orgValidRes.Count > 0)
							{
								if (valid == null)
								{
									valid = new List<LocalStatusModel>();
								}
								else
								{
									valid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
								}
								valid.AddRange(orgValidRes);
							}
							else
							{
								if (valid != null)
								{
									valid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
								}
							}
							// An empty list is stored as an empty string, not as a serialized
							// empty array.
							if (valid == null || valid.Count == 0)
							{
								item.LocalStatus = "";
							}
							else
							{
								item.LocalStatus = JsonHelper.SerializeObject(valid);
							}
							// Only unchanged (Default) rows become Update. Any other tag is kept.
							if (item.Tag == ETagType.Default)
							{
								item.Tag = ETagType.Update;
							}
							// Every row in the batch gets the same timestamp, the one passed in by
							// the caller.
							item.LastUpdateTime = _UpdateTime;
							// The UUID is bound as the key first, then the item's values for the
							// update columns.
							fDal.SetParameter(command2, nameof(JW_SeniorAndroidDetail.UUID), item.UUID);
							fDal.SetParameter(command2, item, _UpdateColumns.ToArray());
							fDal.ExecuteNonQuery(command2);
							// The default-tag command runs only when IgnoreTagCheck is 0, after
							// the update, for the same UUID.
							if (EditorConfig.IgnoreTagCheck == 0)
							{
								fDal.SetParameter(command3, nameof(JW_SeniorAndroidDetail.UUID), item.UUID);
								fDal.ExecuteNonQuery(command3);
							}
							// Records the row's group so the tree status can reflect the edit.
							_TreeStatus.Add(EDataType.SeniorAndroidDetail, item.GroupUUID);
							MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
							// Counted only after the write, so skipped rows never add to
							// SuccessCount.
							MyTools.CountIncrement(ref _EditResult.SuccessCount);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Any exception is logged and clears _TaskResult, which stops this batch and makes
				// later batches return early. The row that failed does not advance the progress
				// count.
				App.Logging.LogContext.GetLogger().Print.Error(e);
				_TaskResult = false;
			}
		}
		/// <summary>
		/// Inserts words into each row's columns with AllColumnValuesInsert. With NeedBackup the
		/// edited row is inserted as a new record; without it, the existing row is updated.
		/// </summary>
		private void URLWordInsertBatch(List<long> taskUuid, TaskCommand aComm, WordInsertEditModel aData, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, List<string> _UpdateColumns, DateTime _UpdateTime, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount)
		{
			try
			{
				if (!_TaskResult) { return; }
				if (aComm.IsCancel) { return; }
				List<SqlWhere> sqlWheres = new List<SqlWhere>();
				var where01 = fDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidDetail.UUID), taskUuid);
				sqlWheres.Add(where01);
				DbCommand command1;
                // Chosen once for the whole batch. The insert command takes every field of the
                // item, while the update command is limited to _UpdateColumns.
                if (aData.NeedBackup == true)
                {
                    command1 = fDal.GetInsertCommand(_DBHelper.Conn);
                }
                else
                {
                    command1 = fDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                }
				using (var command2 = fDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null))
				using (var command4 = fDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
				using (var reader = fDal.ExecuteReader(command2))
				{
					if (reader != null)
					{
						while (reader.Read())
						{
					        if (!_TaskResult) { return; }
					        if (aComm.IsCancel) { return; }
							MSeniorAndroidDetail item = new MSeniorAndroidDetail();
							ReaderToModel(reader, item);
                            // A false result means nothing changed, and the row is only counted
                            // for progress.
                            if (!AllColumnValuesInsert(item, aData)) 
                            {
							    MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                continue;
                            }
                            // On the insert path, SetAddDefault and UpdateBak prepare the item
                            // before it is saved, and LastUpdateTime is not set to _UpdateTime
                            // here. Only the update path stamps the batch time.
                            if (aData.NeedBackup == true)
                            {
								SetAddDefault(aKey, item);
                                UpdateBak(item);
                            }
                            else
                            {
                                item.LastUpdateTime = _UpdateTime;
                            }
							// Re-validates the edited columns and merges the results into
							// LocalStatus, using the same rules as the URL edit.
							var validRes = ToValid(aKey, item, aData.Coloums, true);
							List<LocalStatusModel> orgValidRes = null;
							if (validRes != null && validRes.Count > 0)
							{
								orgValidRes = new List<LocalStatusModel>();
								foreach (var res in validRes)
								{
									LocalStatusModel localStatus = new LocalStatusModel();
									localStatus.ColumnName = res.ColumnName;
									localStatus.ErrorCode = res.ErrorCode;
									orgValidRes.Add(localStatus);
								}
							}
							var valid = JsonHelper.Deserialize<List<LocalStatusModel>>(item.LocalStatus);
							if (orgValidRes != null && orgValidRes.Count > 0)
							{
								if (valid == null)
								{
									valid = new List<LocalStatusModel>();
								}
								else
								{
									valid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
								}
								valid.AddRange(orgValidRes);
							}
							else
							{
								if (valid != null)
								{
									valid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
								}
							}
							if (valid == null || valid.Count == 0)
							{
								item.LocalStatus = "";
							}
							else
							{
								item.LocalStatus = JsonHelper.SerializeObject(valid);
							}
							// Only Default rows become Update, and any other tag is kept.
							if (item.Tag == ETagType.Default)
							{
								item.Tag = ETagType.Update;
							}
                            // Inserts bind all the item's values. The default-tag command runs
                            // only on the update path, and only when IgnoreTagCheck is 0.
                            if (aData.NeedBackup == true)
                            {
                                fDal.SetParameter(command1, item);
                                fDal.ExecuteNonQuery(command1);
                            }
                            else
                            {
                                fDal.SetParameter(command1, nameof(JW_SeniorAndroidDetail.UUID), item.UUID);
                                fDal.SetParameter(command1, item, _UpdateColumns.ToArray());
                                fDal.ExecuteNonQuery(command1);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    fDal.SetParameter(command4, nameof(JW_SeniorAndroidDetail.UUID), item.UUID);
                                    fDal.ExecuteNonQuery(command4);
                                }
                            }
                            // Only inserted rows are added to the grid agent, by group and UUID.
                            // Both paths record the group in the tree status.
                            if (aData.NeedBackup == true)
                            {
                                _GridAgent.Add(EDataType.SeniorAndroidDetail, item.GroupUUID, item.UUID);
                            }
							_TreeStatus.Add(EDataType.SeniorAndroidDetail, item.GroupUUID);
							MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
							MyTools.CountIncrement(ref _EditResult.SuccessCount);
						}
					}
				}
			}
			catch (Exception e)
			{
				App.Logging.LogContext.GetLogger().Print.Error(e);
				_TaskResult = false;
			}
		}
		/// <summary>
		/// Works like the word insert, but edits each row with ReplaceColumnValues using the Regex
		/// passed in by the caller. The same pattern is therefore used for every row in the batch.
		/// </summary>
		private void URLWordReplaceBatch(List<long> taskUuid, TaskCommand aComm, WordReplaceEditModel aData, DBHelper _DBHelper, DBKey aKey, GridIndexFactory _GridAgent, TreeEditStatusFactory _TreeStatus, AdvEditResult _EditResult, List<string> _UpdateColumns, Regex _Regex, DateTime _UpdateTime, ref bool _TaskResult, ref int _TaskCurrentCount, int _TaskTotalCount)
		{
			try
			{
				if (!_TaskResult) { return; }
				if (aComm.IsCancel) { return; }
				List<SqlWhere> sqlWheres = new List<SqlWhere>();
				var where01 = fDal.GetWhereContain(ESqlConnectionSign.And, nameof(JW_SeniorAndroidDetail.UUID), taskUuid);
				sqlWheres.Add(where01);
				DbCommand command1;
                if (aData.NeedBackup == true)
                {
                    command1 = fDal.GetInsertCommand(_DBHelper.Conn);
                }
                else
                {
                    command1 = fDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                }
				// The select command, default-tag command and reader are disposed when the block
				// ends, including on an early return.
				using (var command2 = fDal.GetSelectCommand(_DBHelper.Conn, sqlWheres, null, null))
				using (var command4 = fDal.GetDefaultTagCommand(_DBHelper.Conn, 0))
				using (var reader = fDal.ExecuteReader(command2))
				{
					if (reader != null)
					{
						while (reader.Read())
						{
					        if (!_TaskResult) { return; }
					        if (aComm.IsCancel) { return; }
							MSeniorAndroidDetail item = new MSeniorAndroidDetail();
							ReaderToModel(reader, item);
                            // Rows the replace leaves unchanged are skipped after advancing
                            // progress, so they are neither written nor counted as a success.
                            if (!ReplaceColumnValues(item, _Regex, aData)) 
                            {
							    MyTools.CountIncrement(ref _TaskCurrentCount);
                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                continue;
                            }
                            // With NeedBackup the row is prepared as a new record; otherwise only
                            // its timestamp is refreshed to the batch time.
                            if (aData.NeedBackup == true)
                            {
								SetAddDefault(aKey, item);
                                UpdateBak(item);
                            }
                            else
                            {
                                item.LastUpdateTime = _UpdateTime;
                            }
							var validRes = ToValid(aKey, item, aData.Coloums, true);
							List<LocalStatusModel> orgValidRes = null;
							if (validRes != null && validRes.Count > 0)
							{
								orgValidRes = new List<LocalStatusModel>();
								foreach (var res in validRes)
								{
									LocalStatusModel localStatus = new LocalStatusModel();
									localStatus.ColumnName = res.ColumnName;
									localStatus.ErrorCode = res.ErrorCode;
									orgValidRes.Add(localStatus);
								}
							}
							// Drops stale entries for the edited columns and keeps entries for the
							// others, as in the other two methods.
							var valid = JsonHelper.Deserialize<List<LocalStatusModel>>(item.LocalStatus);
							if (orgValidRes != null && orgValidRes.Count > 0)
							{
								if (valid == null)
								{
									valid = new List<LocalStatusModel>();
								}
								else
								{
									valid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
								}
								valid.AddRange(orgValidRes);
							}
							else
							{
								if (valid != null)
								{
									valid.RemoveAll(e => aData.Coloums.Contains(e.ColumnName));
								}
							}
							if (valid == null || valid.Count == 0)
							{
								item.LocalStatus = "";
							}
							else
							{
								item.LocalStatus = JsonHelper.SerializeObject(valid);
							}
							if (item.Tag == ETagType.Default)
							{
								item.Tag = ETagType.Update;
							}
                            // Writes either a full insert or a column-limited update keyed by
                            // UUID, matching how command1 was chosen above.
                            if (aData.NeedBackup == true)
                            {
                                fDal.SetParameter(command1, item);
                                fDal.ExecuteNonQuery(command1);
                            }
                            else
                            {
                                fDal.SetParameter(command1, nameof(JW_SeniorAndroidDetail.UUID), item.UUID);
                                fDal.SetParameter(command1, item, _UpdateColumns.ToArray());
                                fDal.ExecuteNonQuery(command1);
                                if (EditorConfig.IgnoreTagCheck == 0)
                                {
                                    fDal.SetParameter(command4, nameof(JW_SeniorAndroidDetail.UUID), item.UUID);
                                    fDal.ExecuteNonQuery(command4);
                                }
                            }
                            // New rows must be registered with the grid agent to be indexed;
                            // updated rows already exist there.
                            if (aData.NeedBackup == true)
                            {
                                _GridAgent.Add(EDataType.SeniorAndroidDetail, item.GroupUUID, item.UUID);
                            }
							_TreeStatus.Add(EDataType.SeniorAndroidDetail, item.GroupUUID);
							MyTools.CountIncrement(ref _TaskCurrentCount);
                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
							MyTools.CountIncrement(ref _EditResult.SuccessCount);
						}
					}
				}
			}
			catch (Exception e)
			{
				// Logs the error and clears the shared flag, so remaining rows and any later
				// batches are skipped.
				App.Logging.LogContext.GetLogger().Print.Error(e);
				_TaskResult = false;
			}
		}
    }
}
