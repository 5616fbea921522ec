using System.Collections.Generic;
using System;
using System.Threading.Tasks;
using Editor.BLL.Factory;
using Editor.BLL.Validate.Template;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.BLL.EditorDB;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.DalSQLite.EditorDB;
using Editor.Domain.Error;
using System.Data.Common;
using Editor.Domain.SQL.Enum;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorGoodsCardSlogan
	{
	    #region 字段
		
		/// <summary>
		/// Data-access object shared by every static method. It must be set before any method runs;
		/// every query path goes through it.
		/// </summary>
		private static ISeniorGoodsCardSlogan _RDAL = Editor.BLL.Factory.DalFactory.EditorDB.SeniorGoodsCardSlogan;
		
		#endregion 

		#region ""
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="aKey">连标</param>
        /// <param name="aWhere">查询条件</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<MSeniorGoodsCardSlogan> GetListFull(DBKey aKey, List<long> aUUIDs, Domain.Common.Report.GridReportFilter aRecordReportFilter, params SqlColumn[] aColumns)
        {
            try
            {

                // A null or empty id list returns an empty list, not null. Null is returned only
                // when the query throws, so callers can tell "nothing selected" apart from a
                // failure.
                if (aUUIDs == null || aUUIDs.Count == 0)
                {
                    return new List<MSeniorGoodsCardSlogan>();
                }
                List<SqlWhere> _Wheres = new List<SqlWhere>();

                // A single id is queried by equality and several ids by a contain condition. Both
                // filter on the Index column and are joined with And.
                if(aUUIDs.Count == 1)
                {
                    SqlWhere _SqlIndex = _RDAL.GetWhereEqual(ESqlConnectionSign.And,Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,aUUIDs[0]);
                    _Wheres.Add(_SqlIndex);
                }
                else
                {
                    SqlWhere _SqlIndex = _RDAL.GetWhereContain(ESqlConnectionSign.And,Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, aUUIDs);
                    _Wheres.Add(_SqlIndex);
                }

                // No sort or group is passed, so the row order comes from the data layer.
                return GetListFull(aKey, _Wheres, aRecordReportFilter, null, null, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                // Errors are logged and swallowed; callers must check for null.
                return null;
            }
        }
		
        /// <summary>
        /// 获取DataReader
        /// </summary>
        /// <param name="aKey">连标</param>
        /// <param name="aWhere">查询条件</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReader(DBKey aKey, List<SqlWhere> aWheres,List<SqlSort> aSorts,List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                Editor.BLL.Factory.DBHelper _DBHelper = new DBHelper(aKey);
                // The command is disposed after the callback has consumed the reader, so the
                // callback must not keep the reader past its return.
                using (DbCommand _Command = _RDAL.GetSelectCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_Command, aCallback);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged only. The callback may have received no rows or only some of
                // them, and the caller gets no signal.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取DataReader
        /// </summary>
        /// <param name="aKey">连标</param>
        /// <param name="aWhere">查询条件</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderUnion(DBKey aKey, List<SqlWhere> aWheres, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                Editor.BLL.Factory.DBHelper _DBHelper = new DBHelper(aKey);
                using (DbCommand _Command = _RDAL.GetSelectUnionCommand(_DBHelper.Conn, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_Command, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }


        /// <summary>
        /// 获取DataReader
        /// </summary>
        /// <param name="aKey">连标</param>
        /// <param name="aWhere">查询条件</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GetDataReaderFull(DBKey aKey, List<SqlWhere> aWheres, Domain.Common.Report.GridReportFilter aRecordReportFilter, List<SqlSort> aSorts, List<SqlGroup> aGroups, IDbDataReaderCallBack aCallback, params SqlColumn[] aColumns)
        {
            try
            {
                Editor.BLL.Factory.DBHelper _DBHelper = new DBHelper(aKey);
                // aRecordReportFilter must not be null; its start and end dates bound the full
                // query. A null filter throws, and the error is only logged.
                using (DbCommand _Command = _RDAL.GetSelectFullCommand(_DBHelper.Conn, aRecordReportFilter.StartDate, aRecordReportFilter.EndDate, aWheres, aSorts, aGroups, aColumns))
                {
                    GetDataReader(_Command, aCallback);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

		
		/// <summary>
        /// 获取单表
        /// </summary>
        /// <param name="aKey">连标</param>
        /// <param name="aUUID">主键</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static MSeniorGoodsCardSlogan GetByIndex(DBKey aKey, long aUUID, params SqlColumn[] aColumns)
        {
            try
            {
                Editor.BLL.Factory.DBHelper _DBHelper = new DBHelper(aKey);
                // The lookup runs on the helper's connection. Null means either no row or an
                // error; the two cases cannot be told apart here.
                return GetByIndex(_DBHelper.Conn, aUUID, aColumns);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// 赋默认值
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aSource"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void SetAddDefault(DBKey aKey, MSeniorGoodsCardSlogan aSource)
		{
		    try
            {
                // A null source is ignored, so defaults are applied only to a real object.
                if (aSource == null)
                {
                    return;
                }
                SetAddDefaultBase(aKey, aSource);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
		}
		
		#endregion

        #region 自定义规则

        /// <summary>
        /// 是否需要重复校验
        /// </summary>
        /// <param name="aColumns"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool NeedRepeat(List<string> aColumns)
        {
            // No column set triggers a duplicate check for this component, so UpdateRepeat is
            // never reached through this rule.
            return false;
        }

        /// <summary>
        /// 重复处理
        /// </summary>
        /// <param name="aSource"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateRepeat(MSeniorGoodsCardSlogan aSource)
        {
            
        }

        #endregion


        #region 校验

        /// <summary>
        /// 数据校验
        /// </summary>
        /// <param name="aItem"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(Domain.Common.DBKey aKey, MSeniorGoodsCardSlogan aItem)
        {
            // With no columns and aValidAll true, every column is checked and every error is
            // collected.
            return ToValid(aKey,aItem, null, true);
        }

#if BSENIORGOODSCARDSLOGAN_TOVALID_OTHER
        // Written for another product's columns (Name, Idx, ProTitleLine1-3, ProDiscount1-3, ProTitle3,
        // ProUrl3, through SeniorGoodsCardSloganValidate.ValidateName/Idx/ProTitleLine*/ProDiscount*, which no
        // part holds); the 4-argument ToValid of BSeniorGoodsCardSlogan.Validate.cs checks the card's columns.
        /// <summary>
        /// 数据校验
        /// </summary>
        /// <param name="aItem"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<ValidResult> ToValid(Domain.Common.DBKey aKey, MSeniorGoodsCardSlogan aItem,List<string> aColumns, bool aValidAll)
		{
			List<ValidResult> _ValidationResultList = new List<ValidResult>();
		    try
            {
                // A global setting of 1 turns off all validation and every caller gets an empty
                // list, as if the item were valid.
                if (Editor.Domain.Config.EditorConfig.IgnoreValidate == 1)
                {
                    return _ValidationResultList;
                }

			    // Items tagged Stateless are not validated, and neither is a null item; both
			    // return an empty list rather than an error.
			    if(aItem == null || aItem.Tag == ETagType.Default)
                {
                    return _ValidationResultList;
                }

                if (aColumns == null || aColumns.Count == 0)
				{
					// An empty or null column list means "validate every editable column". Tag,
					// Pause, Track and UpdateTime are never validated here.
					aColumns = new List<string>(){ 
						Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,
						MSeniorGoodsCardSlogan.Name_,
						Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl,
						MSeniorGoodsCardSlogan.Idx_,
						Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1,
						Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle1,
						MSeniorGoodsCardSlogan.ProTitleLine1_,
						MSeniorGoodsCardSlogan.ProDiscount1_,
						Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2,
						Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle2,
						MSeniorGoodsCardSlogan.ProTitleLine2_,
						MSeniorGoodsCardSlogan.ProDiscount2_,
						MSeniorGoodsCardSlogan.ProUrl3_,
						MSeniorGoodsCardSlogan.ProTitle3_,
						MSeniorGoodsCardSlogan.ProTitleLine3_,
						MSeniorGoodsCardSlogan.ProDiscount3_ };
				}


				bool _Break = false;

				// Each column is validated in parallel, so the order of results in the returned
				// list does not follow the order of aColumns; callers must not rely on position.
				Parallel.ForEach(aColumns, aCN =>

				{
					// The early stop is only best-effort: tasks already running keep going, so
					// with aValidAll false the list may still hold more than one error.
					if (aValidAll == false && _Break == true)
					{
						return;
					}
					
					// A column name not listed in the switch is skipped without any result, so an
					// unknown name yields no error.
					switch(aCN)
					{
						case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID:
							// UUID
							var _IndexValidResult = SeniorGoodsCardSloganValidate.ValidateIndex(aKey, aItem.Index, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID);
							if (_IndexValidResult.IsError)
							{
								// The result list is a plain List<T> shared by all parallel tasks,
								// so each add is taken under a lock on the list.
								lock (_ValidationResultList) _ValidationResultList.Add(_IndexValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case MSeniorGoodsCardSlogan.Name_:
							// 组件名称
							var _NameValidResult = SeniorGoodsCardSloganValidate.ValidateName(aKey, (object)aItem.Name, MSeniorGoodsCardSlogan.Name_);
							if (_NameValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_NameValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl:
							// 标题Url
							var _TargetUrlValidResult = SeniorGoodsCardSloganValidate.ValidateTargetUrl(aKey, (object)aItem.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl);
							if (_TargetUrlValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_TargetUrlValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case MSeniorGoodsCardSlogan.Idx_:
							// 组内顺序
							var _IdxValidResult = SeniorGoodsCardSloganValidate.ValidateIdx(aKey, (object)aItem.Idx, MSeniorGoodsCardSlogan.Idx_);
							if (_IdxValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_IdxValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1:
							// 图片地址
							var _ProUrl1ValidResult = SeniorGoodsCardSloganValidate.ValidateProUrl1(aKey, (object)aItem.ProUrl1, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1);
							if (_ProUrl1ValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_ProUrl1ValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle1:
							// 标题
							var _ProTitle1ValidResult = SeniorGoodsCardSloganValidate.ValidateProTitle1(aKey, (object)aItem.ProTitle1, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle1);
							if (_ProTitle1ValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_ProTitle1ValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case MSeniorGoodsCardSlogan.ProTitleLine1_:
							// 标题行数
							var _ProTitleLine1ValidResult = SeniorGoodsCardSloganValidate.ValidateProTitleLine1(aKey, (object)aItem.ProTitleLine1, MSeniorGoodsCardSlogan.ProTitleLine1_);
							if (_ProTitleLine1ValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_ProTitleLine1ValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case MSeniorGoodsCardSlogan.ProDiscount1_:
							// 优惠描述
							var _ProDiscount1ValidResult = SeniorGoodsCardSloganValidate.ValidateProDiscount1(aKey, (object)aItem.ProDiscount1, MSeniorGoodsCardSlogan.ProDiscount1_);
							if (_ProDiscount1ValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_ProDiscount1ValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2:
							// 图片地址
							var _ProUrl2ValidResult = SeniorGoodsCardSloganValidate.ValidateProUrl2(aKey, (object)aItem.ProUrl2, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2);
							if (_ProUrl2ValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_ProUrl2ValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle2:
							// 标题
							var _ProTitle2ValidResult = SeniorGoodsCardSloganValidate.ValidateProTitle2(aKey, (object)aItem.ProTitle2, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProTitle2);
							if (_ProTitle2ValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_ProTitle2ValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case MSeniorGoodsCardSlogan.ProTitleLine2_:
							// 标题行数
							var _ProTitleLine2ValidResult = SeniorGoodsCardSloganValidate.ValidateProTitleLine2(aKey, (object)aItem.ProTitleLine2, MSeniorGoodsCardSlogan.ProTitleLine2_);
							if (_ProTitleLine2ValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_ProTitleLine2ValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case MSeniorGoodsCardSlogan.ProDiscount2_:
							// 优惠描述
							var _ProDiscount2ValidResult = SeniorGoodsCardSloganValidate.ValidateProDiscount2(aKey, (object)aItem.ProDiscount2, MSeniorGoodsCardSlogan.ProDiscount2_);
							if (_ProDiscount2ValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_ProDiscount2ValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case MSeniorGoodsCardSlogan.ProUrl3_:
							// 图片地址
							var _ProUrl3ValidResult = SeniorGoodsCardSloganValidate.ValidateProUrl3(aKey, (object)aItem.ProUrl3, MSeniorGoodsCardSlogan.ProUrl3_);
							if (_ProUrl3ValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_ProUrl3ValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case MSeniorGoodsCardSlogan.ProTitle3_:
							// 标题
							var _ProTitle3ValidResult = SeniorGoodsCardSloganValidate.ValidateProTitle3(aKey, (object)aItem.ProTitle3, MSeniorGoodsCardSlogan.ProTitle3_);
							if (_ProTitle3ValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_ProTitle3ValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case MSeniorGoodsCardSlogan.ProTitleLine3_:
							// 标题行数
							var _ProTitleLine3ValidResult = SeniorGoodsCardSloganValidate.ValidateProTitleLine3(aKey, (object)aItem.ProTitleLine3, MSeniorGoodsCardSlogan.ProTitleLine3_);
							if (_ProTitleLine3ValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_ProTitleLine3ValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
						case MSeniorGoodsCardSlogan.ProDiscount3_:
							// 优惠描述
							var _ProDiscount3ValidResult = SeniorGoodsCardSloganValidate.ValidateProDiscount3(aKey, (object)aItem.ProDiscount3, MSeniorGoodsCardSlogan.ProDiscount3_);
							if (_ProDiscount3ValidResult.IsError)
							{
								lock (_ValidationResultList) _ValidationResultList.Add(_ProDiscount3ValidResult);
								if (aValidAll == false) _Break = true;
							}
							break;
					}
				});

				return _ValidationResultList;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				// On an exception the errors gathered so far are returned, so the list can be
				// partial and still look like a normal result.
				return _ValidationResultList;
			}
		}
#endif

		#endregion

        #region 一致性校验


        /// <summary>
        /// 重复性校验
        /// </summary>
        /// <param name="aParentUuids"></param>
        /// <param name="aConn"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RepeatValid(DbConnection aConn, List<long> aParentUuids)
        {

        }

        /// <summary>
        /// 一致性校验
        /// </summary>
        /// <param name="aParentUuids"></param>
        /// <param name="aConn"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ConflictValid(DbConnection aConn, List<long> aParentUuids)
        {
            try
            {
                // As in ToValid, the global ignore setting skips the conflict check entirely.
                if (EditorConfig.IgnoreValidate == 1)
                {
                    return;
                }

                // An empty or null parent list does nothing and raises no error.
                if (aParentUuids == null || aParentUuids.Count == 0)
                {
                    return;
                }
				
				Parallel.ForEach(aParentUuids, aItem =>
				{
                       
                });
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 更新默认数据
        /// </summary>
        /// <param name="aIndexs"></param>
        /// <param name="aConn"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateDefaultTag(DbConnection aConn, List<long> aIndexs)
        {
            try
            {


                if (aIndexs == null || aIndexs.Count == 0)
                {
                    return;
                }
				
                // Ids are split into batches by the configured task count, and each batch is one
                // unit of parallel work.
                var _TaskUuids = TaskSplitHelper<long>.SplitCollectionsByPer(aIndexs, Editor.Domain.Config.EditorConfig.TaskCount);
				
				
                Parallel.ForEach(_TaskUuids, aItem =>
				{
				    
				});

            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
		}
		
        #endregion

        #region 批量操作

#if BSENIORGOODSCARDSLOGAN_TRACK_COLUMN
        // EditPause, EditDefault and AddTrackPara select and update a Track_ column that no goods card
        // table holds under any name (their batch steps are empty); the written AddTrackPara/DelTrackPara
        // (BSeniorGoodsCardSlogan.TrackPara.cs) do the tracking edit.
        #region 计划暂停
        /// <summary>
        /// 批量操作计划暂停
        /// </summary>
        /// <param name="aComm">状态参数</param>
        /// <param name="aKey">连线参数</param>
        /// <param name="aSelectedUuid">选中所有</param>
        /// <param name="aData">Y/N</param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData)
		{
			// The transaction is opened before the try block. Every return path, including
			// cancellation, ends in the finally block that releases the writer.
			Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);
			_DBHelper.BeginTransaction();
			Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);
			try
			{
				//取消
				if (aComm.IsCancel)
				{
					// Returning on cancel skips both Rollback and Commit. The open transaction is
					// left for ReleaseWriter in the finally block to deal with.
					return false;
				}

                //查询
                SqlColumn[] _SelectColumns = new SqlColumn[]{
                        new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID ,TableName = MSeniorGoodsCardSlogan.TableName},
						new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag ,TableName = MSeniorGoodsCardSlogan.TableName},
						new SqlColumn(){ColumnName = MSeniorGoodsCardSlogan.UpdateTime_ ,TableName = MSeniorGoodsCardSlogan.TableName}};

                //编辑列
                string[] _UpdateColumns = new string[] { 
                        Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Pause,
						MSeniorGoodsCardSlogan.UpdateTime_,
						MSeniorGoodsCardSlogan.Track_};

                //当前时间
				DateTime _UpdateTime = DateTime.Now;
				
				//总数
				int _TaskTotalCount = aSelectedUuid.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				
				
				// Selected ids are split into batches of the configured size and processed in
				// parallel inside the single transaction.
				var _TaskUuids = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount);
				
				
				Parallel.ForEach(_TaskUuids, aItem =>
				{
                   
				});

				//判断差错
				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				}
				else
				{
					// The database commits first and the tree edit status commits only after it,
					// so tree status never records a change that did not reach the database.
					_DBHelper.Commit();
					_TreeStatus.Commit();
					return true;
				}
				
			}
			catch( Exception ex)
			{
			    // Any exception rolls back the whole batch and returns false; the error is only
			    // logged.
			    _DBHelper.Rollback();
                
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}
        #endregion

                #region 修改默认值
        /// <summary>
        /// 批量修改默认值
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aKey"></param>
        /// <param name="aSelectedUuid"></param>
        /// <param name="aData"></param>
        /// <param name="aColumn"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData, string aColumn)
		{
			// Same transaction pattern as EditPause: it is opened before the try block and the
			// writer is always released in finally.
			Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);
			_DBHelper.BeginTransaction();
			Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);
			try
			{
				//取消
				if (aComm.IsCancel)
				{
					return false;
				}

                //查询
                SqlColumn[] _SelectColumns = new SqlColumn[]{
                        new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID ,TableName = MSeniorGoodsCardSlogan.TableName},
						new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag ,TableName = MSeniorGoodsCardSlogan.TableName},
						new SqlColumn(){ColumnName = MSeniorGoodsCardSlogan.UpdateTime_ ,TableName = MSeniorGoodsCardSlogan.TableName},
						new SqlColumn(){ColumnName = MSeniorGoodsCardSlogan.Track_ ,TableName = MSeniorGoodsCardSlogan.TableName}};

                //编辑列
                List<string> _UpdateColumns = new List<string>()
                                        { 
                                            aColumn,
                                            MSeniorGoodsCardSlogan.UpdateTime_,
                                            MSeniorGoodsCardSlogan.Track_,
						                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag
					                    };

                //校验列
                string ValidColumn = aColumn;

                //数据校验
                var _ValidResult  = SeniorGoodsCardSloganValidate.Validate(aKey, (object)aData, aColumn);
                LocalStatusModel _ErrorModel = null;
                // A failed check does not stop the edit. It builds an error model holding the
                // column and code; a null model means the value is valid.
                if (_ValidResult.IsError)
                {
                    _ErrorModel = new LocalStatusModel();
                    _ErrorModel.ColumnName = ValidColumn;
                    _ErrorModel.ErrorCode = _ValidResult.ErrorCode;
                }

                //当前时间
				DateTime _UpdateTime = DateTime.Now;
				
				//总数
				int _TaskTotalCount = aSelectedUuid.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;
				
				
				var _TaskUuids = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, Editor.Domain.Config.EditorConfig.TaskCount);
				
				
				Parallel.ForEach(_TaskUuids, aItem =>
				{
                    
				});

				//判断差错
				if (aComm.IsCancel || !_TaskResult)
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
			catch( Exception ex)
			{
			    _DBHelper.Rollback();
                
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}
        #endregion

        #region 添加脚本埋点链接
        /// <summary>
        /// 添加环保码参数
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
            Editor.BLL.Factory.DBHelper _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);
			_DBHelper.BeginTransaction();
			Editor.BLL.Factory.TreeEditStatusFactory _TreeStatus = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);
			try
			{
				//取消
				if (aCommand.IsCancel)
				{
					return false;
				}
				
                SqlColumn[] _SelectColumn = new SqlColumn[]{
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl,TableName = MSeniorGoodsCardSlogan.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1,TableName = MSeniorGoodsCardSlogan.TableName},
                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2,TableName = MSeniorGoodsCardSlogan.TableName},

                    new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,TableName = MSeniorGoodsCardSlogan.TableName},
                    new SqlColumn(){ColumnName = MSeniorGoodsCardSlogan.Track_,TableName = MSeniorGoodsCardSlogan.TableName},
                    new SqlColumn(){ColumnName = MSeniorGoodsCardSlogan.UpdateTime_,TableName = MSeniorGoodsCardSlogan.TableName},
						new SqlColumn(){ColumnName = Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag ,TableName = MSeniorGoodsCardSlogan.TableName}
                };

                string[] _UpdateColumn = new string[] { 
                        Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl,
                        Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1,
                        Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2,

                        MSeniorGoodsCardSlogan.UpdateTime_,
						Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag,
						MSeniorGoodsCardSlogan.Track_
                    };

                List<string> _ValidColumns = new List<string>() { 
                    Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl ,

                   Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1,
                   
                   Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2
                };



                // The first PC allow-domain for this key is the default. An empty domain list
                // throws here, which rolls back and returns false.
                var _DefaultUrl = AllowDomainFactory.GetPCAllowDomain(aKey)[0];
                // The parameter text is the configured format filled in with aKey.Key, so every
                // row in this run gets the same parameter.
                var _Para = string.Format(Editor.Domain.Config.DafaultValueConfig.DefaultXLPara, aKey.Key);




                //当前时间
				DateTime _UpdateTime = DateTime.Now;
				
				//总数
				int _TaskTotalCount = aUUIDs.Count;
				int _TaskCurrentCount = 0;
				bool _TaskResult = true;

                var _TaskUuids = TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, Editor.Domain.Config.EditorConfig.TaskCount);


                // Parallelism is capped at 8 here, unlike the other bulk edits, which use the
                // default degree.
                System.Threading.Tasks.Parallel.ForEach(_TaskUuids, new ParallelOptions { MaxDegreeOfParallelism = 8}, aItem =>
				{
                    
                    
				});

				//判断差错
				if (aCommand.IsCancel || !_TaskResult)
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
			catch( Exception ex)
			{
			    _DBHelper.Rollback();
				// The log label names link-parameter replacement, so failures can be told apart
				// from other bulk edits in the log.
				App.Logging.LogContext.GetLogger().Print.Error("替换链接参数", ex);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
        }
        #endregion
#endif

        #region 替换链接
        /// <summary>
        /// 替换链接
        /// </summary>
        /// <param name="aSource"></param>
        /// <param name="aColumns"></param>
        /// <param name="aEditValue"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool ConvertOneUrl(MSeniorGoodsCardSlogan aSource, List<string> aColumns, string aEditValue)
        {
		    try
            {
                bool _Result = false;

                // A null source returns false, so nothing counts as changed.
                if (aSource == null)
                {
                    return _Result;
                }

                // Columns other than TargetUrl, ProUrl1 and ProUrl2 are ignored. aColumns must not
                // be null: a null list throws, which is logged and returns false.
                foreach (var _CN in aColumns)
                {
                    switch (_CN)
                    {
                        //标题Url
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl:
             
                            var _TargetUrlEditResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.TargetUrl, aEditValue);
                            // A field is overwritten only when the helper reports success;
                            // otherwise the old value stays and the next column is tried.
                            if (_TargetUrlEditResult.Result)
                            {
                                aSource.TargetUrl = _TargetUrlEditResult.NewValue;
                                _Result = true;
                            }
							break;
						//图片地址
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1:
             
                            var _ProUrl1EditResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.ProUrl1, aEditValue);
                            if (_ProUrl1EditResult.Result)
                            {
                                aSource.ProUrl1 = _ProUrl1EditResult.NewValue;
                                _Result = true;
                            }
							break;
						//图片地址
                        case Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2:
             
                            var _ProUrl2EditResult = UrlParameterEditing.UrlParameterEditor.AddUrlParameter(aSource.ProUrl2, aEditValue);
                            if (_ProUrl2EditResult.Result)
                            {
                                aSource.ProUrl2 = _ProUrl2EditResult.NewValue;
                                _Result = true;
                            }
							break;
					}
                }
                return _Result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("组件选品", ex);
                // On an exception the columns already changed on aSource stay changed, but false
                // is returned, so callers may skip saving an object that was partly edited.
                return false;
            }
		}
        #endregion

        #endregion


	}
}
