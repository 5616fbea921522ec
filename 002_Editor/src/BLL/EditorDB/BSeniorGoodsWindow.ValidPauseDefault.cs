using Editor.BLL.Factory;
using Editor.Domain;
using Editor.Domain.Common;
using Editor.Domain.Common.Report;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using JW_SeniorGoodsWindowConstant=Editor.Domain.EditorDB.JW_SeniorGoodsWindow;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Prilarix.Common;
using Editor.Bll.Validate.Template;


namespace Editor.BLL.EditorDB
{
	public partial class BSeniorGoodsWindow
	{
		#region 查询表数据
		/// <summary>
		/// 根据条件查询数据
		/// </summary>
		/// <param name="aKey">库连接</param>
		/// <param name="aUUIDs">编号列表</param>
		/// <param name="aRecordReportFilter">报表筛选</param>
		/// <param name="aColumns">查询列</param>
		/// <returns></returns>
		public static List<MSeniorGoodsWindow> GetListFull(DBKey aKey, List<long> aUUIDs, GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
		{
			try
			{
				// A null or empty id list yields an empty list, not null; null is returned only
				// when an exception is logged.
				if (aUUIDs == null || aUUIDs.Count == 0)
					return new List<MSeniorGoodsWindow>();
				List<SqlWhere> wheres = new List<SqlWhere>();
				// A single id uses an equality condition, and two or more use a contains condition
				// on UUID.
				if (aUUIDs.Count == 1)
				{
					SqlWhere where = iDal.GetWhereEqual(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, aUUIDs[0]);
					wheres.Add(where);
				}
				else
				{
					SqlWhere where = iDal.GetWhereContain(ESqlConnectionSign.And, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID, aUUIDs);
					wheres.Add(where);
				}
				// Sorts and groups are passed as null, so the full query runs unsorted and
				// ungrouped.
				return GetListFull(aKey, wheres, aRecordReportFilter, null, null, aColumns);
			}
			catch (Exception Err)
			{
				App.Logging.LogContext.GetLogger().Print.Error(Err);
				return null;
			}
		}


		
		/// <summary>
		/// 根据条件查询数据
		/// </summary>
		/// <param name="aKey">库连接</param>
		/// <param name="aWheres">查询条件</param>
		/// <param name="aSorts">排序</param>
		/// <param name="aGroups">分组</param>
		/// <param name="aCallback">读取回调</param>
		/// <param name="aColumns">查询列</param>
		public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				DBHelper _DBHelper = new DBHelper(aKey);
				// The command is disposed when reading finishes, so the callback must consume the
				// reader before GetDataReader returns.
				using (DbCommand mcommand = iDal.GetSelectCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
				{
					GetDataReader(mcommand, aCallback);
				}
			}
			catch (Exception Err)
			{
				App.Logging.LogContext.GetLogger().Print.Error(Err);
			}
		}

		public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				DBHelper _DBHelper = new DBHelper(aKey);
				using (DbCommand mcommand = iDal.GetSelectUnionCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
				{
					GetDataReader(mcommand, aCallback);
				}
			}
			catch (Exception Err)
			{
				App.Logging.LogContext.GetLogger().Print.Error(Err);
			}
		}

		public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
		{
			try
			{
				DBHelper _DBHelper = new DBHelper(aKey);
				// aRecordReportFilter must not be null; its StartDate and EndDate bound the full
				// query, and a null filter ends in the logged catch below.
				using (DbCommand mcommand = iDal.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
				{
					GetDataReader(mcommand, aCallback);
				}
			}
			catch (Exception Err)
			{
				App.Logging.LogContext.GetLogger().Print.Error(Err);
			}
		}



        /// <summary>
        /// 根据编号获取
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aUUID"></param>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        public static MSeniorGoodsWindow GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                DBHelper _DBHelper = new DBHelper(aKey);
                // Returns null when the lookup throws, after the error is logged.
                return GetByIndex(_DBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception Err)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Err);
                return null;
            }
        }


		/// <summary>
		/// 添加表数据
		/// </summary>
		/// <param name="aKey"></param>
		/// <param name="aSource"></param>
		public static void SetAddDefault(DBKey aKey, MSeniorGoodsWindow aSource)
		{
			try
			{
				// A null source is ignored without logging.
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

        public static bool NeedRepeat(List<string> aColumns)
        {
            return false;
        }


        public static void UpdateRepeat(MSeniorGoodsWindow aSource)
        {

        }

        public static List<ValidResult> ToValid(DBKey aKey, MSeniorGoodsWindow aItem)
        {
            return ToValid(aKey, aItem, null, true);
        }

#if BSENIORGOODSWINDOW_SQLCOLUMNS // the 4-argument ToValid: its columns named only by hidden-number constants (SqlColumns.JW_SeniorGoodsWindowConstant._NNN, which no part holds) and a check loop with an empty body; the ToValid that stands is BSeniorGoodsWindow.Validate.cs
        public static List<ValidResult> ToValid(DBKey aKey, MSeniorGoodsWindow aItem, List<string> aColumns, bool aValidAll)
        {
            List<ValidResult> ValidationResultList = new List<ValidResult>();
            try
            {
                // When validation is switched off in config, an empty result list is returned,
                // meaning no errors.
                if (EditorConfig.IgnoreValidate == 1)
                    return ValidationResultList;

                // Records tagged D are not validated and yield an empty result list.
                if (aItem == null|| aItem.Tag == ETagType.Delete)
                    return ValidationResultList;

                // With no columns named, the full set of validated columns is used by default.
                if (aColumns == null || aColumns.Count == 0)
                {
                    aColumns = new List<string> { SqlColumns.JW_SeniorGoodsWindowConstant._178, SqlColumns.JW_SeniorGoodsWindowConstant._240, SqlColumns.JW_SeniorGoodsWindowConstant._258, SqlColumns.JW_SeniorGoodsWindowConstant._2572, SqlColumns.JW_SeniorGoodsWindowConstant._2620, SqlColumns.JW_SeniorGoodsWindowConstant._2598, SqlColumns.JW_SeniorGoodsWindowConstant._2644, SqlColumns.JW_SeniorGoodsWindowConstant._2666, SqlColumns.JW_SeniorGoodsWindowConstant._2714, SqlColumns.JW_SeniorGoodsWindowConstant._2692, SqlColumns.JW_SeniorGoodsWindowConstant._2738, SqlColumns.JW_SeniorGoodsWindowConstant._2760, SqlColumns.JW_SeniorGoodsWindowConstant._2808, SqlColumns.JW_SeniorGoodsWindowConstant._2786, SqlColumns.JW_SeniorGoodsWindowConstant._2832, SqlColumns.JW_SeniorGoodsWindowConstant._2854, SqlColumns.JW_SeniorGoodsWindowConstant._2902, SqlColumns.JW_SeniorGoodsWindowConstant._2880, SqlColumns.JW_SeniorGoodsWindowConstant._2926 };
                }

                bool needBreak = false;
                Parallel.ForEach(aColumns, columnName =>
                {
                    // When aValidAll is false, remaining columns are skipped once needBreak is
                    // set.
                    if (needBreak && !aValidAll)
                        return;
                });
            }
            catch (Exception Err)
            {
                App.Logging.LogContext.GetLogger().Print.Error(Err);
            }
            return ValidationResultList;
        }
#endif

		public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
		{
		}


		public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
		{
			try
			{
				// Skipped when validation is switched off in config or when there are no parent
				// ids.
				if (EditorConfig.IgnoreValidate == 1)
					return;
				if (aParentUuids == null || aParentUuids.Count == 0)
					return;
			}
			catch (Exception Err)
			{
				App.Logging.LogContext.GetLogger().Print.Error(Err);
			}
		}

		/// <summary>
		/// 更新为默认值
		/// </summary>
		/// <param name="aConn"></param>
		/// <param name="aIndexs"></param>
		public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
		{
			try
			{
				// A null or empty id list returns without touching the database.
				if (aIndexs == null || aIndexs.Count == 0)
					return;
				// Ids are split into chunks by EditorConfig.TaskCount, and the chunks are updated
				// in parallel on the same connection.
				Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(aIndexs, EditorConfig.TaskCount), Indexs => UpdateDefaultTag_Thread(aConn, Indexs));
			}
			catch (Exception Err)
			{
				App.Logging.LogContext.GetLogger().Print.Error(Err);
			}
		}
		#endregion

		#region 批量
		#region 设置挂起
#if BSENIORGOODSWINDOW_SQLCOLUMNS // columns named only by hidden-number constants (SqlColumns.JW_SeniorGoodsWindowConstant._NNN) and OPERATOR/UPDTIME columns that no table holds; the row work in *_Thread workers that receive none of the values they would write
		/// <summary>
        /// 批量设置挂起
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <returns></returns>
        public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
        {
            DBHelper _DBHelper = new DBHelper(aKey);
            // The transaction is opened before the try block, so the catch and the finally can
            // always roll back and release the writer, even when the first check returns early.
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                // A cancel before any work returns false without a Rollback call; ReleaseWriter
                // in the finally block rolls the transaction back.
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = SqlColumns.JW_SeniorGoodsWindowConstant.OPERATOR , TableName = JW_SeniorGoodsWindow.TableName}
                };

                string[] _UpdateColumns = new string[]
                {
					SqlColumns.JW_SeniorGoodsWindowConstant.OPERATE_TAG, 
					SqlColumns.JW_SeniorGoodsWindowConstant.OPERATOR, 
					SqlColumns.JW_SeniorGoodsWindowConstant.UPDTIME,
                };

                DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #region 循环更新
                // The selected ids are split into chunks by EditorConfig.TaskCount and the chunks
                // run in parallel on the same DBHelper, so every chunk writes inside the one
                // transaction opened above.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), UUIDs => EditPause_Thread(_DBHelper, _TreeStatus, UUIDs));
                #endregion

                // The transaction is rolled back as a whole, so a cancel raised while the chunks
                // run undoes every chunk's writes, not just the ones still pending.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }


                // The database commit comes before the tree status commit, so tree status changes
                // are only published once the rows they describe are stored.
                _DBHelper.Commit();

                _TreeStatus.Commit();

                return true;
            }
            catch (Exception Err)
            {
                // Any exception rolls back the whole batch and returns false after logging.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(Err);
                return false;
            }
            finally
            {
                // The writer is released on every path, including early returns and exceptions, so
                // the next batch job can open its own transaction.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
		#endregion

		#region 批量修改
#if BSENIORGOODSWINDOW_SQLCOLUMNS // columns named only by hidden-number constants (SqlColumns.JW_SeniorGoodsWindowConstant._NNN) and OPERATOR/UPDTIME columns that no table holds; the row work in *_Thread workers that receive none of the values they would write
		/// <summary>
        /// 批量修改
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <param name="aColumn"></param>
        /// <returns></returns>
        public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, String aData, String aColumn)
        {
            //开启事务
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                if (aComm.IsCancel)
                {
                    return false;
                }

                SqlColumn[] _SelectColumns = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = SqlColumns.JW_SeniorGoodsWindowConstant.OPERATOR , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID , TableName = JW_SeniorGoodsWindow.TableName}
                };

                List<string> _UpdateColumns = new List<string>
                {
                    aColumn,
                    SqlColumns.JW_SeniorGoodsWindowConstant.OPERATOR,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID,
                    SqlColumns.JW_SeniorGoodsWindowConstant.UPDTIME
                };
				string ValidColumn = aColumn;
				// The new value is validated once for the column rather than per record, because
				// every selected record receives the same aData.
				ValidResult validResult = SeniorGoodsWindowValidate.Validate(aKey, aData, aColumn);
                LocalStatusModel _ErrorModel = null;
				// A failed validation does not stop the batch; the error code and column are kept
				// as a status model.
				if (validResult.IsError)
				{
					_ErrorModel = new LocalStatusModel();
					_ErrorModel.ColumnName = ValidColumn;
					_ErrorModel.ErrorCode = validResult.ErrorCode;
				}

				DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aSelectedUuid.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;

                #region 循环更新
                // Each chunk runs in parallel against the shared transaction, the same as in
                // EditPause.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), UUIDs => EditDefault_Thread(_DBHelper, _TreeStatus, UUIDs));
                #endregion

                // Any cancel seen after the chunks finish undoes the whole batch.
                if (aComm.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }


                // Rows are committed before the tree status so the two stay in step.
                _DBHelper.Commit();

                _TreeStatus.Commit();

                return true;
            }
            catch (Exception Err)
            {
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(Err);
                return false;
            }
            finally
            {
                _DBHelper.ReleaseWriter();
            }
        }
#endif



		#endregion

		#region 批量添加关键词
#if BSENIORGOODSWINDOW_SQLCOLUMNS // columns named only by hidden-number constants (SqlColumns.JW_SeniorGoodsWindowConstant._NNN) and OPERATOR/UPDTIME columns that no table holds; the row work in *_Thread workers that receive none of the values they would write
		/// <summary>
        /// 批量添加关键词
        /// </summary>
        /// <param name="aCommand"></param>
        /// <param name="aKey"></param>
        /// <param name="aUUIDs"></param>
        /// <returns></returns>
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            // The transaction is opened before the try block so the catch and the finally can
            // always roll back and release the writer.
            DBHelper _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);

			try
            {
                // A cancel before any work returns false; the finally block still releases the
                // writer.
                if (aCommand.IsCancel)
                {
                    return false;
                }

                SqlColumn[] _SelectColumn = new SqlColumn[]
                {
                    new SqlColumn{ ColumnName = SqlColumns.JW_SeniorGoodsWindowConstant._258 , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = SqlColumns.JW_SeniorGoodsWindowConstant._2644 , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = SqlColumns.JW_SeniorGoodsWindowConstant._2738 , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = SqlColumns.JW_SeniorGoodsWindowConstant._2832 , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = SqlColumns.JW_SeniorGoodsWindowConstant._2926 , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = SqlColumns.JW_SeniorGoodsWindowConstant._117902 , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.Tag , TableName = JW_SeniorGoodsWindow.TableName},
                    new SqlColumn{ ColumnName = SqlColumns.JW_SeniorGoodsWindowConstant.OPERATOR , TableName = JW_SeniorGoodsWindow.TableName},
					new SqlColumn{ ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID , TableName = JW_SeniorGoodsWindow.TableName},
				};

				String[] _UpdateColumn = new String[]
                {
                    SqlColumns.JW_SeniorGoodsWindowConstant._258,
                    SqlColumns.JW_SeniorGoodsWindowConstant._2644,
                    SqlColumns.JW_SeniorGoodsWindowConstant._2738,
                    SqlColumns.JW_SeniorGoodsWindowConstant._2832,
                    SqlColumns.JW_SeniorGoodsWindowConstant._2926,
                    SqlColumns.JW_SeniorGoodsWindowConstant.OPERATOR,
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsWindow.UUID,
                    SqlColumns.JW_SeniorGoodsWindowConstant.UPDTIME
                };
				// Only the five link columns are validated, matching the link columns selected and
				// written above.
				List<string> _ValidColumns = new List<string>
				{
					SqlColumns.JW_SeniorGoodsWindowConstant._258,
					SqlColumns.JW_SeniorGoodsWindowConstant._2644,
					SqlColumns.JW_SeniorGoodsWindowConstant._2738,
					SqlColumns.JW_SeniorGoodsWindowConstant._2832,
					SqlColumns.JW_SeniorGoodsWindowConstant._2926
				};
				// The first allowed PC domain is used; an empty domain list throws here, which the
				// catch below turns into a rollback and a false result.
				var _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];

				// The default tracking parameter is built by inserting aKey.Key into the
				// configured format string.
				String _Para = String.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
				    
				DateTime _UpdateTime = DateTime.Now;

                int _TaskTotalCount = aUUIDs.Count;
                int _TaskCurrentCount = 0;
                bool _TaskResult = true;
                #region 循环更新
                // Parallelism here is capped at 8 chunks at a time on top of the TaskCount split.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), new ParallelOptions() { MaxDegreeOfParallelism = 8 }, UUIDs => AddTrackPara_Thread(_DBHelper, _TreeStatus, UUIDs));
                #endregion

                if (aCommand.IsCancel || !_TaskResult)
                {
                    _DBHelper.Rollback();
                    return false;
                }

                // Rows are committed before the tree status so tree status changes only follow
                // stored data.
                _DBHelper.Commit();

                _TreeStatus.Commit();

                return true;
            }
            catch (Exception Err)
            {
                // An exception in any chunk rolls back every chunk's changes, and the error is
                // logged with the AddTrackPara message.
                _DBHelper.Rollback();
                App.Logging.LogContext.GetLogger().Print.Error(BLLResource.BSeniorGoodsWindow_AddTrackPara_, Err);
                return false;
            }
            finally
            {
                // The writer is released on every path so later batch jobs are not blocked.
                _DBHelper.ReleaseWriter();
            }
        }
#endif
		#endregion
		#endregion
	}
}
