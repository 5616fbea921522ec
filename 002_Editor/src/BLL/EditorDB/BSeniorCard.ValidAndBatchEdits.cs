using Editor.BLL.Factory;
using Editor.Bll.Validate.Template;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Common.Report;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorCard
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var helper = new DBHelper(aKey);
                // The command is disposed after reading, while the helper's connection is left
                // open.
                using (var cmd = _SeniorCard.GetSelectUnionCommand(helper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                var helper = new DBHelper(aKey);
                // The report filter supplies the date range, so it must not be null; a null filter
                // is logged and gives no callback.
                using (var cmd = _SeniorCard.GetSelectFullCommand(helper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(cmd, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static MSeniorCard GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                var helper = new DBHelper(aKey);
                return GetByIndex(helper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Any error is logged and null is returned, so callers cannot tell a missing card
                // from a failed read.
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetAddDefault(DBKey aKey, MSeniorCard aSource)
        {
            try
            {
                // A null source is ignored and no defaults are applied.
                if (aSource != null)
                {
                    SetAddDefaultBase(aKey, aSource);
                }

            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // No column of this table ever needs a repeat check, so callers always get false.
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorCard aSource)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorCard aItem)
        {
            // Validates all default columns and keeps going after the first error.
            return BSeniorCard.ToValid(aKey, aItem, null, true);
        }
#if SENIORCARD_OTHER_COLUMNS // written for SearchClass/SubClass/EngineID/KeyWord/PositionCode/Negative/AddDate columns the card table lacks; the ToValid that stands is BSeniorCard.Validate.cs
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorCard aItem, List<string> aColumns, bool aValidAll)
        {
            var ValidationResultList = new List<ValidResult>();
            try
            {
                // With IgnoreValidate set to 1 nothing is checked and the empty list is returned,
                // so callers see the item as valid.
                if (EditorConfig.IgnoreValidate == 1) return ValidationResultList;
                // A null item or one tagged DelSet yields no errors; cards marked for deletion are
                // not validated.
                if (aItem == null || aItem.Tag == ETagType.DelSet) return ValidationResultList;
                if (aColumns == null || aColumns.Count == 0)
                {
                 	 // An empty or null column list means validate every editable column of the
                 	 // card.
                 	 aColumns = new List<string>() { JW_SeniorCard.SearchClass, JW_SeniorCard.SubClass, JW_SeniorCard.NewTargetUrl, JW_SeniorCard.TargetUrl, JW_SeniorCard.NewProUrl1, JW_SeniorCard.NewProUrl2, JW_SeniorCard.EngineID, JW_SeniorCard.ProUrl1, JW_SeniorCard.KeyWord, JW_SeniorCard.PositionCode, JW_SeniorCard.NewPositionCode, JW_SeniorCard.Negative, JW_SeniorCard.ProUrl2, JW_SeniorCard.AddDate };
                }
                bool needBreak = false;
                Parallel.ForEach(aColumns, column =>
                {
                    // When aValidAll is true every column is checked; otherwise later columns are
                    // skipped once any column has reported an error.
                    if (!aValidAll && needBreak)
                    {
                        return;
                    }
                    ValidResult result = new ValidResult();
                    var validColumn = column;
                    switch (column)
                    {
                        case JW_SeniorCard.SearchClass:
                            result = SeniorCardValidate.Validate(aKey, aItem.SearchClass);
                            break;
                        case JW_SeniorCard.SubClass:
                            result = SeniorCardValidate.Validate(aKey, aItem.SubClass);
                            break;
                        case JW_SeniorCard.TargetUrl:
                            result = SeniorCardValidate.Validate(aKey, aItem.TargetUrl);
                            break;
                        case JW_SeniorCard.ProUrl1:
                            result = SeniorCardValidate.Validate(aKey, aItem.ProUrl1);
                            break;
                        case JW_SeniorCard.NewTargetUrl:
                            result = SeniorCardValidate.Validate(aKey, aItem.NewTargetUrl);
                            break;
                        case JW_SeniorCard.NewProUrl1:
                            result = SeniorCardValidate.Validate(aKey, aItem.NewProUrl1);
                            break;
                        case JW_SeniorCard.NewProUrl2:
                            result = SeniorCardValidate.Validate(aKey, aItem.NewProUrl2);
                            break;
                        case JW_SeniorCard.EngineID:
                            result = SeniorCardValidate.Validate(aKey, aItem.EngineID);
                            break;
                        case JW_SeniorCard.KeyWord:
                            result = SeniorCardValidate.Validate(aKey, aItem.KeyWord);
                            break;
                        case JW_SeniorCard.PositionCode:
                            result = SeniorCardValidate.Validate(aKey, aItem.PositionCode);
                            break;
                        case JW_SeniorCard.NewPositionCode:
                            result = SeniorCardValidate.Validate(aKey, aItem.NewPositionCode);
                            break;
                        case JW_SeniorCard.Negative:
                            result = SeniorCardValidate.Validate(aKey, aItem.Negative);
                            break;
                        case JW_SeniorCard.AddDate:
                            result = SeniorCardValidate.Validate(aKey, aItem.AddDate);
                            break;
                        case JW_SeniorCard.ProUrl2:
                            result = SeniorCardValidate.Validate(aKey, aItem.ProUrl2);
                            break;
                        default:
                            break;
                    }
                    // Columns without a case in the switch keep the default ValidResult and are
                    // only reported if that default has IsError set.
                    if (result.IsError)
                    {
                        CommentError error = new CommentError();
                        error.ColumnName = validColumn;
                        error.ErrorCode = result.ErrorCode;
                        var validResult = ValidResultHandle(aKey, error, validColumn);
                        lock (ValidationResultList)
                        {
                            ValidationResultList.Add(validResult);
                        }
                        // Parallel.ForEach runs this body concurrently, so needBreak only stops
                        // columns that have not started yet; several errors can still be added
                        // when aValidAll is false.
                        needBreak = true;
                    }
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return ValidationResultList;
        }
#endif

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {
            
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                if (EditorConfig.IgnoreValidate == 1) return;
                // A null or empty parent list returns without doing anything.
                if (aParentUuids == null || aParentUuids.Count == 0) return;
                Parallel.ForEach(aParentUuids, aParentUuid =>
                {

                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {
                if (aIndexs == null || aIndexs.Count == 0) return;
                // IDs are updated in chunks of EditorConfig.TaskCount, with the chunks running in
                // parallel on the same connection.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), aUuids => _SeniorCard.UpdateDefaultTag(aConn, aUuids)
              );
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


#if SENIORCARD_OTHER_COLUMNS // customRemark/Message/UpdateTime columns, GetForAddTrackPara and DataTable helpers (GetDataTableByChangeUrl, CreateBasic/CreateCustom), URLHelper: no part holds them; the AddTrackPara/DelTrackPara that BatchTrackPara calls are BSeniorCard.TrackPara.cs
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {


            #region Local Variables


            var _DBHelper = new DBHelper(aKey);
            // The transaction is opened before the try so that the catch and finally blocks can
            // always roll it back and release the writer.
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);

            #endregion

            try
            {
                //窗体取消
                if (aComm.IsCancel) return false;

                #region Variable Define

                SqlColumn[] _SelectColumns = new SqlColumn[] {
							new SqlColumn {
								ColumnName = JW_SeniorCard.UUID,
								TableName = JW_SeniorCard.TableName
							},
							new SqlColumn {
								ColumnName = JW_SeniorCard.Tag,
								TableName = JW_SeniorCard.TableName
							},
							new SqlColumn {
								ColumnName = JW_SeniorCard.UpdateTime,
								TableName = JW_SeniorCard.TableName
							}
                        };

                string[] _UpdateColumns = new string[] { JW_SeniorCard.customRemark, JW_SeniorCard.UpdateTime, JW_SeniorCard.Message };
                var _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #endregion

                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aItems =>
                {

                });

                // A cancel or a failed chunk rolls back every change made in this call.
                if (aComm.IsCancel || _TaskResult == false)
                {
                    //任务取消或程序错误 -> 事务回滚
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    //任务执行成功 -> 事务提交
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                //程序错误 -> 事务回滚
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
        {


            #region Local Variables


            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();
            var _TreeStatus = new TreeEditStatusFactory(aKey);

            #endregion

            try
            {
                //窗体取消
                if (aComm.IsCancel) return false;

                #region Variable Define

                SqlColumn[] _SelectColumns = new SqlColumn[] {
							new SqlColumn {
								ColumnName = JW_SeniorCard.UUID,
								TableName = JW_SeniorCard.TableName
							},
							new SqlColumn {
								ColumnName = JW_SeniorCard.Tag,
								TableName = JW_SeniorCard.TableName
							},
							new SqlColumn {
								ColumnName = JW_SeniorCard.UpdateTime,
								TableName = JW_SeniorCard.TableName
							},
							new SqlColumn {
								ColumnName = JW_SeniorCard.Message,
								TableName = JW_SeniorCard.TableName
							}
                        };

                // Besides the edited column, the update time, message and customRemark are
                // rewritten for each card.
                List<string> _UpdateColumns = new List<string>() { aColumn, JW_SeniorCard.UpdateTime, JW_SeniorCard.Message, JW_SeniorCard.customRemark };
                string ValidColumn = aColumn;
                // The value is validated once for the whole batch; when it fails, ErrorModel keeps
                // the column and error code.
                ValidResult result = SeniorCardValidate.Validate(aKey, aData, aColumn);
                LocalStatusModel ErrorModel = null;
                if (result.IsError)
                {
                    ErrorModel = new LocalStatusModel();
                    ErrorModel.ColumnName = ValidColumn;
                    ErrorModel.ErrorCode = result.ErrorCode;
                }
                var _UpdateTime = DateTime.Now;
                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #endregion

                //开始批量编辑
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), aItems =>
                {

                });

                if (aComm.IsCancel || _TaskResult == false)
                {
                    //任务取消或程序错误 -> 事务回滚
                    _DBHelper.Rollback();
                    return false;
                }
                else
                {
                    //任务执行成功 -> 事务提交
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
            }
            catch (Exception ex)
            {
                //程序错误 -> 事务回滚
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
		{
			#region
			var _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			var _TreeStatus = new TreeEditStatusFactory(aKey);
			#endregion
			try
			{
				// Cancel before any work returns false; the transaction opened above is not
				// committed, and the writer is still released in finally.
				if (aCommand.IsCancel) return false;
				#region
				SqlColumn[] _SelectColumn = new SqlColumn[8] {
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.TargetUrl,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.ProUrl1,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.ProUrl2,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.UUID,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.customRemark,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.Tag,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.UpdateTime,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.Message,
						  TableName=JW_SeniorCard.TableName
					 }
				};
				string[] _UpdateColumn = new string[6] { JW_SeniorCard.TargetUrl, JW_SeniorCard.ProUrl1, JW_SeniorCard.ProUrl2, JW_SeniorCard.UpdateTime, JW_SeniorCard.Message, JW_SeniorCard.customRemark };
				List<string> _ValidColumns = new List<string>() { JW_SeniorCard.TargetUrl, JW_SeniorCard.ProUrl1, JW_SeniorCard.ProUrl2 };
				// Index 0 assumes the allowed domain list for this key is not empty; an empty list
				// throws and the whole edit is rolled back.
				var _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
				var _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
				var _UpdateTime = DateTime.Now;
				int _TaskTotalCount = aUUIDs.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;

				#endregion
				// Work is split into chunks of EditorConfig.TaskCount IDs and at most 8 chunks run
				// at once on the same transaction.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, aUuids =>
				{
					 DataTable dt = new DataTable();
					 DataTable ValidDt = new DataTable();
					 List<string> Columns = new List<string>();
					 // Each chunk reads its own rows through the shared transaction connection; a
					 // failed read skips the chunk silently and does not clear _TaskResult.
					 var TempUrlResult = _SeniorCard.GetForAddTrackPara(_DBHelper.Conn, aUuids, _SelectColumn, out dt);
					 if (TempUrlResult == false) return;
					 // Rewrites the URL columns of dt in place, adding the tracking parameter
					 // built from the key and the first allowed PC domain.
					 var UrlResult = BSeniorCard.GetDataTableByChangeUrl(dt, _DefaultUrl, _Para);
					 // Update columns are listed only when a URL actually changed, so CreateCustom
					 // writes nothing from this chunk otherwise.
					 if (UrlResult) Columns.AddRange(_UpdateColumn);
					 var ValidResult = false;
					 if (_ValidColumns != null && _ValidColumns.Count > 0)
					 {
						  // The value 2 is passed through unchanged to GetDataTableAfterValid;
						  // ValidDt holds the rows whose URL columns it returned for copying back.
						  ValidResult = BSeniorCard.GetDataTableAfterValid(aKey, dt, 2, _ValidColumns, out ValidDt);
					 }
					 if (ValidResult)
					 {
						  foreach (DataRow r in ValidDt.Rows)
						  {
								// Maps a validated row back to its row in dt by UUID; this assumes
								// the UUID is present in dt, otherwise indexing the empty Select
								// result throws.
								int Index = dt.Rows.IndexOf(dt.Select(string.Format("UUID='{0}'", r[JW_SeniorCard.UUID]))[0]);
								foreach (string s in _ValidColumns)
								{
									 dt.Rows[Index][s] = r[s];
								}
						  }
					 }
					 // Rows are written only when a URL changed or validation returned rows;
					 // chunks with neither leave the database untouched.
					 if (UrlResult || ValidResult) BSeniorCard.CreateBasic(_DBHelper, _UpdateTime, dt);
					 if (UrlResult || ValidResult) BSeniorCard.CreateCustom(_DBHelper, _UpdateTime, dt, Columns);
				});
				// Cancelling during the loop still discards every chunk's writes, since all of
				// them share the one open transaction.
				if (aCommand.IsCancel || _TaskResult == false)
				{
					_DBHelper.Rollback();
					return false;
				}
				else
				{
					_DBHelper.Commit();
					// The tree edit status is committed only after the database commit succeeds,
					// so a rollback leaves it untouched.
					_TreeStatus.Commit();
					return true;
				}
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error("为高级卡片添加记录参采用的参数出现异常：", ex);
				return false;
			}
			finally
			{
				// The writer is released on every path, including the early return on cancel
				// before any write.
				_DBHelper.ReleaseWriter();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool ApplyPara(Editor.Domain.EditorDB.MSeniorCard aBasic, List<string> _UpdateColumn, string _DefaultUrl)
		{
			try
			{
				bool modify = false;
				// A null card is reported as unchanged.
				if (aBasic == null) return false;
				foreach (var column in _UpdateColumn)
				{
					switch (column)
					{
						 case JW_SeniorCard.TargetUrl:
							  URLEditResult ParaRe = URLHelper.addParaFunc(aBasic.TargetUrl, _DefaultUrl);
							  if (ParaRe.Result)
							  {
									aBasic.TargetUrl = ParaRe.NewValue;
									modify = true;
							  }
							  break;
						 case JW_SeniorCard.ProUrl1:
							  URLEditResult ParaRe1 = URLHelper.addParaFunc(aBasic.ProUrl1, _DefaultUrl);
							  if (ParaRe1.Result)
							  {
									aBasic.ProUrl1 = ParaRe1.NewValue;
									modify = true;
							  }
							  break;
						 case JW_SeniorCard.ProUrl2:
							  URLEditResult ParaRe2 = URLHelper.addParaFunc(aBasic.ProUrl2, _DefaultUrl);
							  if (ParaRe2.Result)
							  {
									aBasic.ProUrl2 = ParaRe2.NewValue;
									modify = true;
							  }
							  break;
						 default:
							  break;
					}
				}
				return modify;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error("高级卡片添加点击追踪参数的时候出现异常：", ex);
				return false;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
		{
			#region
			var _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			var _TreeStatus = new TreeEditStatusFactory(aKey);
			#endregion
			try
			{
				if (aCommand.IsCancel) return false;
				#region
				SqlColumn[] _SelectColumn = new SqlColumn[7] {
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.TargetUrl,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.ProUrl1,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.ProUrl2,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.UUID,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.Tag,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.UpdateTime,
						  TableName=JW_SeniorCard.TableName
					 },
					 new SqlColumn
					 {
						  ColumnName=JW_SeniorCard.Message,
						  TableName=JW_SeniorCard.TableName
					 }
				};
				string[] _UpdateColumn = new string[6] { JW_SeniorCard.TargetUrl, JW_SeniorCard.ProUrl1, JW_SeniorCard.ProUrl2, JW_SeniorCard.UpdateTime, JW_SeniorCard.Message, JW_SeniorCard.customRemark };
				List<string> _ValidColumns = new List<string>() { JW_SeniorCard.TargetUrl, JW_SeniorCard.ProUrl1, JW_SeniorCard.ProUrl2 };
				var _UpdateTime = DateTime.Now;
				int _TaskTotalCount = aUUIDs.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;

				#endregion
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, aUuids =>
				{
					 DataTable dt = new DataTable();
					 DataTable ValidDt = new DataTable();
					 List<string> Columns = new List<string>();
					 var TempUrlResult = _SeniorCard.GetForAddTrackPara(_DBHelper.Conn, aUuids, _SelectColumn, out dt);
					 if (TempUrlResult == false) return;
					 // Strips the tracking parameters from the URL columns of dt in place; the
					 // same select, validate and write steps as AddTrackPara follow.
					 var UrlResult = DelDataTableByChangeUrl(dt);
					 if (UrlResult) Columns.AddRange(_UpdateColumn);
					 var ValidResult = false;
					 if (_ValidColumns != null && _ValidColumns.Count > 0)
					 {
						  ValidResult = BSeniorCard.GetDataTableAfterValid(aKey, dt, 2, _ValidColumns, out ValidDt);
					 }
					 if (ValidResult)
					 {
						  foreach (DataRow r in ValidDt.Rows)
						  {
								// Looks up the row by UUID as in AddTrackPara; a UUID missing from
								// dt throws here.
								int Index = dt.Rows.IndexOf(dt.Select(string.Format("UUID='{0}'", r[JW_SeniorCard.UUID]))[0]);
								foreach (string s in _ValidColumns)
								{
									 dt.Rows[Index][s] = r[s];
								}
						  }
					 }
					 if (UrlResult || ValidResult) BSeniorCard.CreateBasic(_DBHelper, _UpdateTime, dt);
					 if (UrlResult || ValidResult) BSeniorCard.CreateCustom(_DBHelper, _UpdateTime, dt, Columns);
				});
				if (aCommand.IsCancel || _TaskResult == false)
				{
					_DBHelper.Rollback();
					return false;
				}
				else
				{
					_DBHelper.Commit();
					_TreeStatus.Commit();
					return true;
				}
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error("为高级卡片删除记录参采用的参数出现异常：", ex);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}
#endif
	}
}
