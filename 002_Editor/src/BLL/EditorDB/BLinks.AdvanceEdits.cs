/*
 * Runs two bulk edits over the link rows of the library chosen by a DBKey, each spreading the work
 * over Parallel.ForEach batches of EditorConfig.TaskCount UUIDs. The fixed-value edit fetches a
 * UUID list, makes a sequential pre-pass over it, then for each changed row either inserts a
 * backup copy or updates the selected columns. The template edit pages UUIDs from the link table,
 * rebuilds a tracking URL for each row and updates the rows that URLTrackFun reports as changed.
 * Both merge validation errors into each row's LocalStatus JSON, move Default tags to Update and
 * record touched groups in the tree status factory. All batches share the captured _TaskResult
 * flag and the counters, so a failed batch stops the others and the result becomes an error.
 */
using Editor.BLL.Factory;
using Editor.DalInterface.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Editor.Domain.Error;
using App.Logging;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BLinks
    {
        /// <summary>
         /// 高级修改（按固定值）
         /// </summary>
         /// <param name="aComm"></param>
         /// <param name="aKey"></param>
         /// <param name="aData"></param>
         /// <returns></returns>
        public AdvEditResult EditAdvanceFixed(TaskCommand aComm, DBKey aKey, WordCommonEditModel aData)
        {
			// The helper's connection is used by every batch below. _GridAgent receives group/row
			// pairs only for backup inserts, while _TreeStatus receives the group of every changed
			// row.
			var _DBHelper = new DBHelper(aKey);
			var _GridAgent = new GridIndexFactory(aKey);

            var _TreeStatus = new TreeEditStatusFactory(aKey);

            var _EditResult = new AdvEditResult();
            // A null edit model returns a new AdvEditResult at once, without checks and without
            // touching any data.
            if (aData == null)
            {
                return _EditResult;
            }

			string message;
            // The columns are derived before the checks so CheckEditData can validate them. The
            // same list later builds the UPDATE command and limits which properties are bound.
            List<string> _UpdateColumns = WordCommon.GetWordCommonSetColumn(aKey, aData);
			// The library check runs first and its message is returned as is. The column check
			// runs only after it passes.
			var _successCheck = TaskCheckHelper.CheckLibrary(aComm, aKey, out message);
			if(!_successCheck)
			{
				_EditResult.Result = false;
				_EditResult.Message = message;
				return _EditResult;
			}
		    else
            if (!WordCommon.CheckEditData(_DBHelper.Conn, _UpdateColumns, out message))
            {
                _EditResult.Result = false;
                _EditResult.Message = message;
                return _EditResult;
            }
            DateTime _UpdateTime = DateTime.Now;
            // _NeedRepeat gates all repeat-count work: the per-UUID UpdateRepeatCount pass,
            // UpdateRepeat on each changed row and the final ReCalculateRepeat over the recorded
            // groups.
            bool _NeedRepeat = _UpdateColumns.Exists("GroupUUID", "Author", "Publisher", "PublishDate");
            bool _TaskResult = true;
            int _TaskCurrentCount = 0;
            int _TaskTotalCount = 0;
            // IsCancel is passed as a value, so GetUUIDList only sees the flag as it is at call
            // time. A false _TaskResult ends the edit with an error before any row is written.
            List<long> _TaskList = WordCommon.GetUUIDList(_DBHelper.Conn, aComm.IsCancel, out _TaskResult);
            if (_TaskResult == false)
            {
                _EditResult.Result = false;
                _EditResult.Message = "查询出错";
                return _EditResult;
            }
            // This sequential pass runs before any parallel work. With NeedBackup, the first UUID
            // for which IsCollectionGetEdit returns false aborts the whole edit. A cancel here
            // calls Complate(false, ...) and returns the result without setting Result. Otherwise
            // repeat counts are updated one UUID at a time.
            foreach (var _GroupUUID in _TaskList)
            {
                if (aData.NeedBackup && !FixedHelper.IsCollectionGetEdit(_GroupUUID, aKey))
                {
                    _EditResult.Result = false;
                    _EditResult.Message = "采集正在使用，请稍候再试！";
                    return _EditResult;
                }
                if (aComm.IsCancel)
                {
                    aComm.Complate(false, null, "操作已取消", 0);
                    return _EditResult;
                }
                if (_NeedRepeat)
                {
                    UpdateRepeatCount(_GroupUUID);
                }
            }
            // Rows are read through an IN-style filter on UUID, in batches of the parallel task size.
            int _EachBatch = EditorConfig.TaskCount;
            List<List<long>> _TaskListGroup = TaskSplitHelper<long>.SplitCollectionsByPer(_TaskList, _EachBatch);
            // _TaskTotalCount is the full UUID count, so progress from all batches is reported
            // against one shared total.
            _TaskTotalCount = _TaskList.Count;
            // Used as a concurrent set of group UUIDs, with key equal to value. A group touched by
            // many rows or batches is stored once and recalculated once.
            var _ParentDic = new ConcurrentDictionary<long, long>();

            // Parallel.ForEach blocks until every batch returns. UpdateLinks catches its own
            // exceptions, so a failure reaches this method only through _TaskResult.
            Parallel.ForEach(_TaskListGroup, UpdateLinks);
			// The error is checked before the cancel, so a run that both failed and was cancelled
			// reports the update error. Rows written by other batches before the failure stay
			// written.
			if (!_TaskResult)
            {
                _EditResult.Result = false;
                _EditResult.Message = "更新出错";
                return _EditResult;
            }

			if(aComm.IsCancel)
            {
                _EditResult.Result = false;
                _EditResult.Message = "操作已取消";
                return _EditResult;
            }
            // ReCalculateRepeat runs only after all batches finish, so it sees every row change,
            // and it is skipped on error or cancel. Groups recorded only because NeedBackup was
            // set are not recalculated unless _NeedRepeat is also true.
            if (_NeedRepeat)
            {
                _ParentDic.Values.ToList().ForEach(ReCalculateRepeat);
            }
            _EditResult.Result = true;
			return _EditResult;

            // Runs once per batch on pool threads and captures the outer locals. The shared
            // counters are raised through MyTools.CountIncrement(ref ...) rather than ++, and a
            // failure is signalled by clearing _TaskResult rather than by throwing.
            void UpdateLinks(List<long> taskUuid)
            {
                try
                {
                    // The checks at batch start and before each row let one failure or a cancel
                    // stop the remaining work. They return silently and leave the reporting to the
                    // outer method.
                    if (!_TaskResult) { return; }
                    if (aComm.IsCancel) { return; }

                    List<SqlWhere> _selectWhere = new List<SqlWhere>();

                    // Each batch selects only its own UUIDs, so its reader covers just the rows in
                    // taskUuid.
                    SqlWhere _where1 = linkDal.GetWhereContain(ESqlConnectionSign.And, nameof(MLinks.UUID), taskUuid);


                    _selectWhere.Add(_where1);
                    DbCommand _selectComm = linkDal.GetSelectCommand(_DBHelper.Conn, _selectWhere, null, null);

                    DbCommand _updateComm;
					// With NeedBackup, an INSERT command replaces the UPDATE, so each changed row
					// is written as a new row after SetAddDefault and UpdateBak adjust it, instead
					// of overwriting the stored row.
					if(aData.NeedBackup)
                    {
                        _updateComm = linkDal.GetInsertCommand(_DBHelper.Conn);
					}
                    else
                    {
                        _updateComm = linkDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());
                    }
					// All three commands are built once per batch and reused for every row by
					// rebinding parameters. The nested using blocks dispose them and the reader
					// when the batch ends, including on an early return or an exception.
					DbCommand _defaultTagCommand = linkDal.GetDefaultTagCommand(_DBHelper.Conn, 0);
                    using (_selectComm)
                    {
                        using (_updateComm)
                        {
                            using (_defaultTagCommand)
                            {
                                using (DbDataReader _dataReader = linkDal.ExecuteReader(_selectComm))
                                {
                                    // A null reader is treated as an empty batch: nothing is
                                    // written and nothing is counted.
                                    if (_dataReader != null)
                                    {
                                        while (_dataReader.Read())
                                        {
                                            if (!_TaskResult) { return; }
                                            if (aComm.IsCancel)
                                            {
                                                return;
                                            }
                                            MLinks _MLinks = new MLinks();
                                            ReaderToModel(_dataReader, _MLinks);
                                            //判断条件
                                            bool IsChange = isChange(_MLinks, aData);
                                            // Unchanged rows still advance progress, so the
                                            // counter reaches the total, but they do not count
                                            // toward SuccessCount.
                                            if (!IsChange)
                                            {
                                                //计数
                                                MyTools.CountIncrement(ref _TaskCurrentCount);
                                                aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                                continue;
                                            }
                                            // The backup defaults and repeat updates are applied
                                            // before ToValid, so validation sees the values that
                                            // will be written.
                                            if (aData.NeedBackup)
                                            {
                                                SetAddDefault(aKey, _MLinks);
                                                if (_NeedRepeat)
                                                {
                                                    UpdateRepeat(_MLinks);
                                                }
                                                UpdateBak(_MLinks);
                                            }
                                            else
                                            {
                                                // Only the update path stamps LastUpdateTime. The
                                                // shared _UpdateTime gives every row in this run the
                                                // same timestamp.
                                                _MLinks.LastUpdateTime = _UpdateTime;
                                                if (_NeedRepeat)
                                                {
                                                    UpdateRepeat(_MLinks);
                                                }
                                            }

                                            // ToValid's results are reduced to column name and
                                            // error code pairs, which is all LocalStatus stores.
                                            var _resultlist = ToValid(aKey, _MLinks);

                                            List<LocalStatusModel> _localStatuslist = null;
                                            if (_resultlist != null && _resultlist.Count > 0)
                                            {
                                                _localStatuslist = new List<LocalStatusModel>();
                                                foreach (var _model in _resultlist)
                                                {
                                                    LocalStatusModel _newModel = new LocalStatusModel();
                                                    _newModel.ColumnName = _model.ColumnName;
                                                    _newModel.ErrorCode = _model.ErrorCode;
                                                    _localStatuslist.Add(_newModel);
                                                }
                                            }

                                            // New errors replace stored entries for the same
                                            // column and the others are kept. For example, stored
                                            // [{A,1},{B,2}] with new [{B,5}] becomes
                                            // [{A,1},{B,5}]. Null entries and entries with an
                                            // empty ColumnName are never removed.
                                            var localstatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_MLinks.LocalStatus);
                                            if (_localStatuslist != null && _localStatuslist.Count > 0)
                                            {

                                                if (localstatus == null)
                                                {
                                                    localstatus = new List<LocalStatusModel>();
                                                }
                                                else
                                                {
                                                    localstatus.RemoveAll(x =>
                                                         x != null &&
                                                            _localStatuslist.Any(y => !string.IsNullOrEmpty(x.ColumnName) && x.ColumnName == y.ColumnName));
                                                }
                                                localstatus.AddRange(_localStatuslist);
                                            }
                                            else
                                            {
                                                if (localstatus != null)
                                                {
                                                    localstatus.RemoveAll(x =>
                                                     x != null &&
                                                         _resultlist.Any(y => !string.IsNullOrEmpty(x.ColumnName) && x.ColumnName == y.ColumnName));
                                                }
                                            }
                                            // An empty merged list is stored as an empty string,
                                            // not as a serialized empty array.
                                            if (localstatus == null || localstatus.Count == 0)
                                            {
                                                _MLinks.LocalStatus = "";
                                            }
                                            else
                                            {
                                                _MLinks.LocalStatus = JsonHelper.SerializeObject(localstatus);
                                            }

                                            // Only Default is promoted to Update. Every other tag
                                            // is left as it was.
                                            if (_MLinks.Tag == ETagType.Default)
                                            {
                                                _MLinks.Tag = ETagType.Update;
                                            }
                                            // The group is recorded for the final repeat
                                            // recalculation. The indexer overwrite keeps it unique
                                            // across threads.
                                            if (_NeedRepeat || aData.NeedBackup)
                                            {
                                                _ParentDic[_MLinks.GroupUUID] = _MLinks.GroupUUID;
                                            }
                                            if (aData.NeedBackup)
                                            {
                                                // The insert binds the whole model. The update below
                                                // binds UUID as its key and then only the
                                                // _UpdateColumns properties.
                                                linkDal.SetParameter(_updateComm, _MLinks);
                                                linkDal.ExecuteNonQuery(_updateComm);
                                            }
                                            else
                                            {
                                                linkDal.SetParameter(_updateComm, nameof(MLinks.UUID), _MLinks.UUID);
                                                linkDal.SetParameter(_updateComm, _MLinks, _UpdateColumns.ToArray());
                                                linkDal.ExecuteNonQuery(_updateComm);
                                                // With IgnoreTagCheck at 0, the default-tag command
                                                // runs for the same UUID after the update. The
                                                // backup path never runs it.
                                                if (EditorConfig.IgnoreTagCheck == 0)
                                                {
                                                    linkDal.SetParameter(_defaultTagCommand, nameof(MLinks.UUID), _MLinks.UUID);

                                                    linkDal.ExecuteNonQuery(_defaultTagCommand);
                                                }
                                            }
                                            if (aData.NeedBackup)
                                            {
                                                _GridAgent.Add(EDataType.Links, _MLinks.GroupUUID, _MLinks.UUID);
                                            }

                                            _TreeStatus.Add(EDataType.Links, _MLinks.GroupUUID);
                                            // Progress and SuccessCount are raised only after the
                                            // writes; an exception above leaves them unchanged for
                                            // that row.
                                            MyTools.CountIncrement(ref _TaskCurrentCount);
                                            aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
                                            MyTools.CountIncrement(ref _EditResult.SuccessCount);

                                        }

                                    }
                                }
                            }
                        }
                    }



                }
                catch (Exception ex)
                {
                    // Any exception in a batch is logged and clears _TaskResult. Other batches see
                    // this at their next check, but rows they have already written are not undone.
                    LogContext.GetLogger().Print.Error(ex);
                    _TaskResult = false;
                }
            }
        }

		/// <summary>
		/// Template-driven URL edit. There is no backup path or repeat-count work here: every
		/// changed row is updated in place with the template's columns.
		/// </summary>
		public AdvEditResult EditAdvanceRegular(TaskCommand aComm, MConditionTemplate aTemplate, DBKey aKey)
		{
			var _DBHelper = new DBHelper(aKey);
			var _TreeStatus = new TreeEditStatusFactory(aKey);
			var _EditResult = new AdvEditResult();
			// A null template returns a new AdvEditResult without any checks.
			if(aTemplate == null) { return _EditResult; }



			List<string> _UpdateColumns = WordCommon.GetWordCommonSetColumn(aKey, aTemplate);
			string message;
			// Same gating as in the fixed edit: the library check first, then the column check,
			// each returning its own message.
			var _successCheck = TaskCheckHelper.CheckLibrary(aComm, aKey, out message);
			if(!_successCheck)
			{
				_EditResult.Result = false;
				_EditResult.Message = message;
				return _EditResult;

			}
			else
			if(!WordCommon.CheckEditData(_DBHelper.Conn, _UpdateColumns, out message))
			{
				_EditResult.Result = false;
				_EditResult.Message = message;
				return _EditResult;
			}
			DateTime _UpdateTime = DateTime.Now;
			bool _TaskResult = true;
			int _TaskCurrentCount = 0;
			int _TaskTotalCount = 0;

			// The count is taken with no filter. Zero rows end early with Result false and a "not
			// edited" message, instead of running empty batches.
			var _taskTotalCount = GetCount(_DBHelper.Conn, null);

            if(_taskTotalCount == 0)
            {
                //没有数据时，提前结束
                _EditResult.Result = false;
			    _EditResult.Message = "未编辑";
			    return _EditResult;
			}
			int _EachBatch = EditorConfig.TaskCount;
			// GetPageUUID is given the row total and the batch size, and each page of UUIDs it
			// yields becomes one parallel batch.
			Parallel.ForEach(linkDal.GetPageUUID(_DBHelper.Conn, nameof(MLinks), _taskTotalCount, _EachBatch), UpdateLinksByTemplate);

            // Here the cancel is checked before the error, the reverse of the fixed edit's order,
            // so a cancelled run that also failed reports the cancel.
            if(aComm.IsCancel)
            {
				_EditResult.Result = false;
				_EditResult.Message = "操作已取消";
				return _EditResult;
			}
			if(!_TaskResult)
			{
				_EditResult.Result = false;
				_EditResult.Message = "更新出错";
				return _EditResult;
			}


			_EditResult.Result = true;
			return _EditResult;

			// Each batch worker calls Complate(null, ...) on cancel before returning, both at
			// batch start and before each row.
			void UpdateLinksByTemplate(List<long> taskUuid)
			{
				try
				{
					if(!_TaskResult) { return; }
					if(aComm.IsCancel) { aComm.Complate(null, null, "操作已取消", 0); return; }

					// Each batch makes its own MConditionTemplate and fills it from aTemplate with
					// Copy. The row loop writes URLModel.URLString on this instance, not on
					// aTemplate directly.
					MConditionTemplate _mConditionTemplate = new MConditionTemplate();
					_mConditionTemplate.Copy(aTemplate);


					List<SqlWhere> _selectWhere = new List<SqlWhere>();

					SqlWhere _where1 = linkDal.GetWhereContain(ESqlConnectionSign.And, nameof(MLinks.UUID), taskUuid);


					_selectWhere.Add(_where1);
					// The union select returns the extra PName and GName columns, which are read
					// by name below.
					DbCommand _selectCommonComm = linkDal.GetSelectUnionCommand(_DBHelper.Conn, _selectWhere, null, null);

					DbCommand _updateComm = linkDal.GetUpdateCommand(_DBHelper.Conn, 0, _UpdateColumns.ToArray());

					DbCommand _defaultTagCommand = linkDal.GetDefaultTagCommand(_DBHelper.Conn, 0);

					using (_selectCommonComm)
					{
						using (_updateComm)
						{
							using (_defaultTagCommand)
							{
								using (DbDataReader _dataReader = linkDal.ExecuteReader(_selectCommonComm))
								{
									if(_dataReader != null)
									{
										while(_dataReader.Read())
										{
											if(!_TaskResult) { return; }
											if(aComm.IsCancel) { aComm.Complate(null, null, "操作已取消", 0); return; }
											MLinks _MLinks = new MLinks();
											ReaderToModel(_dataReader, _MLinks);

											// The DBNull checks leave PName and GName at the
											// model's values when the joined column is empty.
											object value = new object();
											value = _dataReader["PName"];
											if(value != DBNull.Value)
											{
												_MLinks.PName = value.ToString();
											}
											value = _dataReader["GName"];
											if(value != DBNull.Value)
											{
												_MLinks.GName = value.ToString();
											}

											// The URL is rebuilt for each row, starting from
											// TargetURL. ApplyConditionEdit then works on the
											// builder using this row's GName and PName and the
											// library key converted to long as AID.
											StringBuilder _sb = new StringBuilder();
											//track关键词                                           
											_sb.Append(_mConditionTemplate.TargetURL.ToString());
											ParameterValue _paraetervalue = new ParameterValue()
											{
												GName = _MLinks.GName,
												PName = _MLinks.PName,
												AID = MyConvert.ToLong(aKey.Key),
											};
											UrlParameterEditor.ApplyConditionEdit(_mConditionTemplate, _paraetervalue, _sb);
											// The built string is stored on the template before
											// URLTrackFun runs, so the comparison uses this row's
											// URL rather than the previous row's.
											_mConditionTemplate.URLModel.URLString = _sb.ToString();
											//判断条件
											bool IsChange = URLTrackFun(_MLinks, _mConditionTemplate);
											// Unchanged rows report progress without raising the
											// counter or SuccessCount.
											if(!IsChange)
											{
												aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
												continue;
											}

											// The LocalStatus merge follows the same rules as in
											// the fixed edit: errors replace entries for the same
											// column, and an empty result is stored as an empty
											// string.
											var _resultlist = ToValid(aKey, _MLinks);


											List<LocalStatusModel> _localStatuslist = null;
											if(_resultlist != null && _resultlist.Count > 0)
											{
												_localStatuslist = new List<LocalStatusModel>();
												foreach(var _model in _resultlist)
												{
													LocalStatusModel _newModel = new LocalStatusModel();
													_newModel.ColumnName = _model.ColumnName;
													_newModel.ErrorCode = _model.ErrorCode;
													_localStatuslist.Add(_newModel);

												}
											}

											var _localstatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_MLinks.LocalStatus);
											if(_localStatuslist != null && _localStatuslist.Count > 0)
											{

												if(_localstatus == null)
												{
													_localstatus = new List<LocalStatusModel>();
												}
												else
												{
													_localstatus.RemoveAll(x =>
														 x != null &&
															_localStatuslist.Any(y => !string.IsNullOrEmpty(x.ColumnName) && x.ColumnName == y.ColumnName));
												}

												_localstatus.AddRange(_localStatuslist);
											}
											else
											{
												if(_localstatus != null)
												{
													_localstatus.RemoveAll(x =>
													 x != null &&
														 _resultlist.Any(y => !string.IsNullOrEmpty(x.ColumnName) && x.ColumnName == y.ColumnName));

												}
											}
											if(_localstatus == null || _localstatus.Count == 0)
											{
												_MLinks.LocalStatus = "";

											}
											else
											{
												_MLinks.LocalStatus = JsonHelper.SerializeObject(_localstatus);
											}
											if(_MLinks.Tag == ETagType.Default)
											{
												_MLinks.Tag = ETagType.Update;
											}
											// Every changed row gets the same run timestamp and
											// goes through the UPDATE, with only _UpdateColumns
											// bound besides UUID.
											_MLinks.LastUpdateTime = _UpdateTime;

											linkDal.SetParameter(_updateComm, nameof(MLinks.UUID), _MLinks.UUID);
											linkDal.SetParameter(_updateComm, _MLinks, _UpdateColumns.ToArray());
											linkDal.ExecuteNonQuery(_updateComm);
											// With IgnoreTagCheck at 0, the default-tag command
											// follows each update for the same UUID.
											if(EditorConfig.IgnoreTagCheck == 0)
											{
												linkDal.SetParameter(_defaultTagCommand, nameof(MLinks.UUID), _MLinks.UUID);

												linkDal.ExecuteNonQuery(_defaultTagCommand);
											}

											// The group is recorded for tree status and the
											// counters are raised only after the writes succeed.
											_TreeStatus.Add(EDataType.Links, _MLinks.GroupUUID);
											MyTools.CountIncrement(ref _TaskCurrentCount);
											aComm.ReportValue(_TaskCurrentCount, _TaskTotalCount);
											MyTools.CountIncrement(ref _EditResult.SuccessCount);
										}
									}
								}
							}
						}
					}
				}
				catch(Exception ex)
				{
					// A batch failure is logged and clears _TaskResult. The outer method then
					// reports an update error unless the run was cancelled.
					LogContext.GetLogger().Print.Error(ex);
					_TaskResult = false;
				}
			}
		}
	}
}
