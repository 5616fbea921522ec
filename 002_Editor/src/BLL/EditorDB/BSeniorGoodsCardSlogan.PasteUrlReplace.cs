using CommDefine = Editor.Domain.CommEnum;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Editor.DalSQLite;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGoodsCardSlogan
    {
        //分支1

        /// <summary>
        /// 1分级节点跨会话复制到其他节点
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aTargetKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeAgent"></param>
        /// <param name="aOldGroupUUID"></param>
        /// <param name="aNewPlanUUID"></param>
        /// <param name="aNewPlanID"></param>
        /// <param name="aNewGroupUUID"></param>
        /// <param name="aNewGroupID"></param>
        /// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool Root1Paste_Copy_DiffKey_s1(TaskCommand aComm, DbConnection aConn, DBKey aTargetKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeAgent, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            // Copies every record of the old group into the new group and plan, then retires the
            // originals, so the net effect is a move within one database.
            try
            {
                // Cancellation is checked before any work and again for each row, so a cancelled
                // run can stop with only some rows already copied.
                if (aComm.IsCancel)
                    return false;
                // Only these columns are loaded. The copy itself is done in SQL from the source
                // UUID, so the model needs just the keys and the Tag that decides how the original
                // is retired.
                var _ModelList = new SqlColumn[] {
                 new SqlColumn(){ ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, TableName=JW_SeniorGoodsCardSlogan.TableName},
                 new SqlColumn(){ ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.PlanUUID, TableName=JW_SeniorGoodsCardSlogan.TableName},
                 new SqlColumn(){ ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.PlanID, TableName=JW_SeniorGoodsCardSlogan.TableName},
                 new SqlColumn(){ ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID, TableName=JW_SeniorGoodsCardSlogan.TableName},
                 new SqlColumn(){ ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupID, TableName=JW_SeniorGoodsCardSlogan.TableName},
                 new SqlColumn(){ ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, TableName=JW_SeniorGoodsCardSlogan.TableName}};
                // Retiring an original that is kept only rewrites its Tag and LastUpdateTime, so
                // the update command is prepared once for these two columns.
                var _UpdateCols = new string[] { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime };
                // Collects every group whose contents changed, old and new, so duplicate checking
                // runs once per group rather than once per row.
                var _TreeStatus = new ConcurrentDictionary<long, long>();
                var _SqlWhereList = new List<SqlWhere>();
                var _SqlWhere = _Basic.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID, aOldGroupUUID);
                _SqlWhereList.Add(_SqlWhere);
                using (var _SelectCommand = _Basic.GetSelectCommand(aConn, _SqlWhereList, null, null, _ModelList)) {
                    using (var _UpdateCommand = _Basic.GetUpdateCommand(aConn, 0, _UpdateCols)) {
                        using (var _DeleteCommand = _Basic.GetDeleteCommand(aConn, 0)) {
                            using (var _DataReader = _Basic.ExecuteReader(_SelectCommand)) {
                                if (_DataReader != null) {
                                    while (_DataReader.Read()) {
                                        if (aComm.IsCancel)
                                            return false;
                                        var _Model = new MSeniorGoodsCardSlogan();
                                        ReaderToModel(_DataReader, _Model, _ModelList);
                                        // The new UUID comes from the target key, so the copy gets
                                        // an identity from the target database's sequence.
                                        var _NewUUID = GuidFactory.GetGuid(aTargetKey);
                                        var _CopyCommand = _Basic.GetCopyCommand(aConn, _Model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _NewUUID);
                                        _Basic.ExecuteNonQuery(_CopyCommand);
                                        // The grid index and the tree edit status must both learn
                                        // about the new row, or it stays invisible in the grid and
                                        // the tree shows no pending change for the group.
                                        aGridAgent.Add(CommDefine.EDataType.SeniorGoodsCardSlogan, aNewGroupUUID, _NewUUID);
                                        aTreeAgent.Add(CommDefine.EDataType.SeniorGoodsCardSlogan, aNewGroupUUID);
                                        _TreeStatus[aNewGroupUUID] = aNewGroupUUID;
                                        // A record tagged Add has never left this database, so it
                                        // can be removed outright along with its grid index entry.
                                        // Any other record is kept with a Delete tag so the
                                        // removal can still be carried forward.
                                        if (_Model.Tag == CommDefine.ETagType.Add) {
                                            aGridAgent.Delete(CommDefine.EDataType.SeniorGoodsCardSlogan, _Model.UUID);
                                            _Basic.SetParameter(_DeleteCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Model.UUID);
                                            _Basic.ExecuteNonQuery(_DeleteCommand);
                                        }else {
                                            // Setting the model fields before SetParameter
                                            // matters, because the update command takes its values
                                            // from the model for _UpdateCols.
                                            _Model.Tag = CommDefine.ETagType.Delete;
                                            _Model.LastUpdateTime = DateTime.Now;
                                            _Basic.SetParameter(_UpdateCommand, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, _Model.UUID);
                                            _Basic.SetParameter(_UpdateCommand, _Model, _UpdateCols);
                                            _Basic.ExecuteNonQuery(_UpdateCommand);
                                        }
                                        //生成树编辑状态
                                        aTreeAgent.Add(CommDefine.EDataType.SeniorGoodsCardSlogan, _Model.GroupUUID);
                                        // The source group also changed, since it lost a record,
                                        // so it is marked in the tree and included in the
                                        // duplicate check.
                                        _TreeStatus[_Model.GroupUUID] = _Model.GroupUUID;
                                    }
                                }
                            }
                        }
                    }
                }
                if (aComm.IsCancel)
                    return false;
                // Duplicate checking is skipped when the config switch is on, or when no row was
                // found, which leaves _TreeStatus empty.
                if (EditorConfig.IgnoreRepeatCheck == 0 && _TreeStatus.Count > 0) {
                    RepeatValid(aConn, _TreeStatus.Keys.ToList());
                }

                // True also covers an empty source group, because nothing was copied and nothing
                // failed.
                return true;
            }
            catch (Exception ex)
            {
                // Any failure is logged and reported as false. Rows already written stay as they
                // are unless the caller's transaction rolls them back.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }

        //分支2

        /// <summary>
        /// 1级节点跨会话复制到2级节点
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aConn"></param>
        /// <param name="aTargetKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeAgent"></param>
        /// <param name="aOldGroupUUID"></param>
        /// <param name="aNewPlanUUID"></param>
        /// <param name="aNewPlanID"></param>
        /// <param name="aNewGroupUUID"></param>
        /// <param name="aNewGroupID"></param>
        /// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static bool Root1Paste_Copy_DiffKey_s2(TaskCommand aComm, DbConnection aConn, DBKey aTargetKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeAgent, long aOldGroupUUID, long aNewPlanUUID, long aNewPlanID, long aNewGroupUUID, long aNewGroupID)
        {
            try
            {
                // Same as the branch above but a pure copy: the originals are left untouched, so
                // only the UUID column is read.
                if (aComm.IsCancel)
                    return false;
                var _ModelList = new SqlColumn[] {
                 new SqlColumn(){ ColumnName=Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID, TableName=JW_SeniorGoodsCardSlogan.TableName}};
                var _TreeStatus = new ConcurrentDictionary<long, long>();
                var _SqlWhereList = new List<SqlWhere>();
                var _SqlWhere = _Basic.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID, aOldGroupUUID);
                _SqlWhereList.Add(_SqlWhere);
                using (var _SelectCommand = _Basic.GetSelectCommand(aConn, _SqlWhereList, null, null, _ModelList)) {
                    using (var _DataReader = _Basic.ExecuteReader(_SelectCommand)) {
                        if (_DataReader != null) {
                            while (_DataReader.Read()) {
                                if (aComm.IsCancel)
                                    return false;
                                var _Model = new MSeniorGoodsCardSlogan();
                                ReaderToModel(_DataReader, _Model, _ModelList);
                                var _NewUUID = GuidFactory.GetGuid(aTargetKey);
                                var _CopyCommand = _Basic.GetCopyCommand(aConn, _Model.UUID, aNewPlanUUID, aNewPlanID, aNewGroupUUID, aNewGroupID, _NewUUID);
                                _Basic.ExecuteNonQuery(_CopyCommand);
                                aGridAgent.Add(CommDefine.EDataType.SeniorGoodsCardSlogan, aNewGroupUUID, _NewUUID);
                                aTreeAgent.Add(CommDefine.EDataType.SeniorGoodsCardSlogan, aNewGroupUUID);

                                //生成树编辑状态
                                _TreeStatus[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                if (aComm.IsCancel)
                    return false;
                if (EditorConfig.IgnoreRepeatCheck == 0 && _TreeStatus.Count > 0) {
                    RepeatValid(aConn, _TreeStatus.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }

        /// <summary>
        /// 父节点跨会话复制到其他子节点
        /// </summary>
        /// <param name="aComm"></param>
        /// <param name="aTargetKey"></param>
        /// <param name="aSourceKey"></param>
        /// <param name="aGridAgent"></param>
        /// <param name="aTreeStatus"></param>
        /// <param name="aOldGroupUUID"></param>
        /// <param name="aNewPlanUUID"></param>
        /// <param name="aNewPlanID"></param>
        /// <param name="aNewGroupUUID"></param>
        /// <param name="aNewGroupID"></param>
        /// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool ParentPaste_Copy_DiffKey(TaskCommand aComm, DBKey aTargetKey, DBKey aSourceKey, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, long aOldGroupUUID, long aNewPlanUUID,
            long aNewPlanID, long aNewGroupUUID,
            long aNewGroupID)
        {
            // Copies records between two databases. Rows are read in full from the source
            // connection and inserted through the target connection, so plan and group IDs have to
            // be rewritten by hand.
            try {
                if (aComm.IsCancel)
                    return false;

                DBHelper _SourceHelper = new DBHelper(aSourceKey);
                DBHelper _TargetHelper = new DBHelper(aTargetKey);
                var _TrackColumns = new List<string> { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2 };
                // The tracking parameter format is bound to the target key, so copied URLs carry
                // the target database's tracking values.
                var _XLFormat = string.Format(DafaultValueConfig.DefaultXLPara, aTargetKey.Key);
                var _TreeStatus = new ConcurrentDictionary<long, long>();

                // One insert command on the target connection is reused for every row;
                // SetParameter overwrites its values each time.
                var _InsertCommand = _Basic.GetInsertCommand(_TargetHelper.Conn);

                var _SqlWhereList = new List<SqlWhere>();
                var _SqlWhere = _Basic.GetWhereEqual(Editor.Domain.SQL.Enum.ESqlConnectionSign.None, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.GroupUUID, aOldGroupUUID);
                _SqlWhereList.Add(_SqlWhere);

                using (var _SelectCommand = _Basic.GetSelectCommand(_SourceHelper.Conn, _SqlWhereList, null, null)) {
                    using (var _DataReader = _Basic.ExecuteReader(_SelectCommand)) {
                        if (_DataReader != null) {
                            while (_DataReader.Read()) {
                                if (aComm.IsCancel)
                                    return false;
                                var _Model = new MSeniorGoodsCardSlogan();
                                ReaderToModel(_DataReader, _Model);
                                // Group and plan IDs and UUIDs are replaced before SetAddDefault,
                                // so the record belongs to the target group before its defaults
                                // are applied.
                                _Model.GroupID = aNewGroupID;
                                _Model.GroupUUID = aNewGroupUUID;
                                _Model.PlanID = aNewPlanID;
                                _Model.PlanUUID = aNewPlanUUID;
                                // The stored LocalStatus is captured before SetAddDefault runs.
                                var _OldStatus = _Model.LocalStatus;
                                SetAddDefault(aTargetKey, _Model);

                                //校验
                                var _UpdateColumns = new List<string> { Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ShowUrl, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1, Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2 };
                                // The flag passed to ToValid here is true.
                                var _ValidList = ToValid(aTargetKey, _Model, _UpdateColumns, true);
                                var _ValidStatus = new List<LocalStatusModel>();
                                if (_ValidList != null && _ValidList.Count > 0) {
                                    foreach (var item in _ValidList) {
                                        var _LocalModel = new LocalStatusModel();
                                        _LocalModel.ColumnName = item.ColumnName;
                                        _LocalModel.ErrorCode = item.ErrorCode;
                                        _ValidStatus.Add(_LocalModel);
                                    }
                                }

                                var TempLocalStatus = JsonHelper.Deserialize<List<LocalStatusModel>>(_Model.LocalStatus);
                                if (_ValidStatus != null && _ValidStatus.Count > 0) {
                                    if (TempLocalStatus == null) {
                                        TempLocalStatus = new List<LocalStatusModel>();
                                    }
                                    else {
                                        // Stale entries for the revalidated columns are dropped
                                        // before the new results are appended, so a column never
                                        // holds both an old and a new entry.
                                        TempLocalStatus.RemoveAll(t => _UpdateColumns.Contains(t.ColumnName));
                                    }
                                    TempLocalStatus.AddRange(_ValidStatus);
                                }
                                else if (TempLocalStatus != null) {
                                    // No new errors were found, so old errors on the URL columns
                                    // are cleared while entries for other columns stay.
                                    TempLocalStatus.RemoveAll(t => _UpdateColumns.Contains(t.ColumnName));
                                }

                                // An empty or missing status list is stored as an empty string
                                // rather than as an empty JSON array.
                                if (TempLocalStatus == null || TempLocalStatus.Count == 0) {
                                    _OldStatus = "";
                                }
                                else {
                                    _OldStatus = JsonHelper.SerializeObject(TempLocalStatus);
                                }

                                _Model.LocalStatus = _OldStatus;
                                //处理溯源参数
                                UpdateTrackPara(aTargetKey, _Model, _TrackColumns, _XLFormat);

                                _Basic.SetParameter(_InsertCommand, _Model);
                                _Basic.ExecuteNonQuery(_InsertCommand);
                                //插入索引
                                aGridAgent.Add(CommDefine.EDataType.SeniorGoodsCardSlogan, aNewGroupUUID, _Model.UUID);
                                //生成树编辑状态
                                aTreeStatus.Add(CommDefine.EDataType.SeniorGoodsCardSlogan, aNewGroupUUID);
                                _TreeStatus[aNewGroupUUID] = aNewGroupUUID;
                            }
                        }
                    }
                }
                if (aComm.IsCancel)
                    return false;
                if (EditorConfig.IgnoreRepeatCheck == 0 && _TreeStatus.Count > 0) {
                    // The duplicate check runs against the target connection, because that is
                    // where the new rows live.
                    RepeatValid(_TargetHelper.Conn, _TreeStatus.Keys.ToList());
                }

                return true;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error(ex);
                return false;
            }

        }


        /// <summary>
		/// URL地址编辑
		/// </summary>
		/// <param name="aComm"></param>
		/// <param name="aKey"></param>
		/// <param name="aSelectedUuid"></param>
		/// <param name="aData"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static AdvEditResult URLEdit(TaskCommand aComm,DBKey aKey,List<long> aSelectedUuid,URLEditModel aData){
		    // The main helper holds the write transaction. Each parallel chunk opens its own
		    // helper, and all changes commit or roll back together at the end.
		    DBHelper _DBHelper=new DBHelper(aKey);
			_DBHelper.BeginTransaction();
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
			try{
				if(aComm.IsCancel){
					_EditResult.Result=false;
					return _EditResult;
				}
				var _UpdateColumns=new List<string>{Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag,Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime};
				// Tag and the time columns are always written along with the URL columns the user
				// chose. This relies on URLEditFun having set those fields on the model.
				_UpdateColumns.AddRange(aData.Coloums);
				var _UpdateTime=DateTime.Now;

				//任务数据
				var _TaskTotalCount= aSelectedUuid.Count;
				var _TaskCurrentCount=0;
				var _TaskResult=true;
				
				// The selected UUIDs are split into chunks by EditorConfig.TaskCount, and the
				// chunks are processed in parallel, each with its own connection and update
				// command.
				Parallel.ForEach(Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _ActiveModelList=>{
					var _TaskHelper=new DBHelper(aKey);
					var _TaskTreeAgent=new  TreeEditStatusFactory(aKey);
					var _UpdateCommand=_Basic.GetUpdateCommand(_TaskHelper.Conn,0,_UpdateColumns.ToArray());
						var _WhereTask=_Basic.GetWhereIn(Editor.Domain.SQL.Enum.ESqlConnectionSign.None,Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,_ActiveModelList);
					using(var _GroupDataReader=_Basic.ExecuteReader(_Basic.GetSelectCommand(_TaskHelper.Conn,new List<SqlWhere>{_WhereTask},null,null))){
						if(_GroupDataReader!=null){
							while(_GroupDataReader.Read()){
								//检查当前操作状态
								if(aComm.IsCancel)
								{
									// A cancel seen inside any chunk clears _TaskResult, so the
									// whole transaction is rolled back below, not just that chunk.
									_TaskResult=false;
									break;
								}
								var _Source=new MSeniorGoodsCardSlogan();
								ReaderToModel(_GroupDataReader,_Source);
								
								
								// A row is written only if at least one URL column actually
								// changed.
								if(URLEditFun(_Source,aData)){
									//插入
									_Basic.SetParameter(_UpdateCommand,Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,_Source.UUID);
									_Basic.SetParameter(_UpdateCommand,_Source,_UpdateColumns.ToArray());
									_Basic.ExecuteNonQuery(_UpdateCommand);
									_TreeStatus.Add(CommDefine.EDataType.SeniorGoodsCardSlogan,_Source.GroupUUID);
								}
								
								//更新任务数据
								Interlocked.Increment(ref _TaskCurrentCount);
								aComm.ReportValue(_TaskCurrentCount,_TaskTotalCount);

								
							}
						}
					}
				});
				// Commit happens only when no chunk was cancelled. The tree status is committed
				// after the database, so the tree never reports edits that were rolled back.
				if(aComm.IsCancel || !_TaskResult){
					_DBHelper.Rollback();
					_EditResult.Result=false;
					return _EditResult;
				}
				_DBHelper.Commit();
                _TreeStatus.Commit();
                _EditResult.Result = true;
                return _EditResult;
			}catch(Exception e){
				// On any exception the whole transaction is rolled back, and the writer is
				// released in finally on every path.
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(e);
				_EditResult.Result=false;
				return _EditResult;
			}finally{
				_DBHelper.ReleaseWriter();
			}
		}
		
		/// <summary>
		/// 替换方法
		/// </summary>
		/// <param name="aSource"></param>
		/// <param name="aModel"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static bool URLEditFun(MSeniorGoodsCardSlogan aSource,URLEditModel aModel){
		    // Returns true if at least one selected column was changed. The caller uses this to
		    // skip writing unchanged rows.
		    bool _Result=false;
			try{
				foreach(var _Col in aModel.Coloums){
					// ShowUrl goes through URLEdit, while the other URL columns go through
					// URLEditHttp.
					if(_Col==Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ShowUrl){
						//链接
						if(aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ShowUrl))
							continue;
						var _ShowUrl=Domain.Common.URLEditHelper.URLEdit(aSource.ShowUrl,aModel);
						if(!_ShowUrl.Result)
							continue;
						aSource.ShowUrl=_ShowUrl.NewValue;
						_Result=true;
					}else if(_Col==Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.TargetUrl){
						if(aModel.IsSkipNull && string.IsNullOrEmpty(aSource.TargetUrl))
							continue;
						var _TargetUrl=Domain.Common.URLEditHelper.URLEditHttp(aSource.TargetUrl,aModel);
						if(!_TargetUrl.Result)
							continue;
						aSource.TargetUrl=_TargetUrl.NewValue;
						_Result=true;
					}else if(_Col==Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl1){
						//主图一
						if(aModel.IsSkipNull && string.IsNullOrEmpty(aSource.ProUrl1))
							continue;
						var _ProUrl1=Domain.Common.URLEditHelper.URLEditHttp(aSource.ProUrl1,aModel);
						if(!_ProUrl1.Result)
							continue;
						aSource.ProUrl1=_ProUrl1.NewValue;
						_Result=true;
					}else if(_Col==Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.ProUrl2){
						//主图二
						if(!aModel.IsSkipNull || !string.IsNullOrEmpty(aSource.ProUrl2)){
							var _ProUrl2=Domain.Common.URLEditHelper.URLEditHttp(aSource.ProUrl2,aModel);
							if(_ProUrl2.Result){
								aSource.ProUrl2=_ProUrl2.NewValue;
								_Result=true;
							}
						}
					}
				}
			}catch(Exception e){
				// An exception is logged, and whatever changes were already applied to aSource are
				// still reported through _Result.
				App.Logging.LogContext.GetLogger().Print.Error(e);
			}
			return _Result;
		}

#if BSENIORGOODSCARDSLOGAN_WORDREPLACE_OTHER
        // WordReplace replaces words in columns no goods card table holds under any name (ShowText, ShowText2,
        // ShowName, ProShowName, ProRemPrice, ProPrice3, ProPiPrice1-3, Location, PromoterAccount, Extract*,
        // AuditorAccount/AuditorAccount2, AuditOpinion) through Editor.Domain.Common.WordReplaceHelper (no part).
        /// <summary>
		/// 词语替换
		/// </summary>
		/// <param name="aComm"></param>
		/// <param name="aKey"></param>
		/// <param name="aSelectedUuid"></param>
		/// <param name="aData"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] 
		public static AdvEditResult WordReplace(TaskCommand aComm,DBKey aKey,List<long> aSelectedUuid,WordReplaceEditModel aData){
		    DBHelper _DBHelper=new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			GridIndexFactory _GridAgent=new GridIndexFactory(aKey);
            TreeEditStatusFactory _TreeStatus = new TreeEditStatusFactory(aKey);
            AdvEditResult _EditResult = new AdvEditResult();
			try{
				if(aComm.IsCancel){
					_EditResult.Result=false;
					return _EditResult;
				}
				var _UpdateColumns=new List<string>{Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.Tag,_Basic.ModifyTime,Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.LastUpdateTime};
				_UpdateColumns.AddRange(aData.Coloums);
				Regex _Regex=null;
				var _FindStr=Regex.Escape(aData.FindString);
				// The default is case-insensitive. This holds for any option not listed in the
				// switch.
				RegexOptions _Ro=RegexOptions.IgnoreCase; 
				
				switch(aData.ROpt){
					case Domain.CommEnum.EWordReplaceOpt.NoOption:
					_Ro=RegexOptions.None;
					break;
					case Domain.CommEnum.EWordReplaceOpt.AllMatching:
					// The find string is escaped above and matches literally. Whole-word modes
					// wrap it in \b, so "ab" matches "ab c" but not "abc".
					_FindStr=@"\b"+ _FindStr + @"\b";
					break;
					case Domain.CommEnum.EWordReplaceOpt.AllMatchingNoOption:
					_Ro=RegexOptions.None;
					_FindStr=@"\b"+ _FindStr + @"\b";
					break;
					case Domain.CommEnum.EWordReplaceOpt.IgnoreCase:
					_Ro=RegexOptions.IgnoreCase;
					break;
				}
				// One Regex instance is built here and shared by all parallel chunks.
				_Regex=new Regex(_FindStr,_Ro);
				var _UpdateTime=DateTime.Now;

				//任务数据
				var _TaskTotalCount= aSelectedUuid.Count;
				var _TaskCurrentCount=0;
				var _TaskResult=true;
				
				Parallel.ForEach(Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), _ActiveModelList=>{
				    var _TaskHelper=new DBHelper(aKey,false);
					var _TaskTreeAgent=new  TreeEditStatusFactory(aKey);
					var _UpdateCommand=_Basic.GetUpdateCommand(_TaskHelper.Conn,0,_UpdateColumns);
						var _WhereTask=_Basic.GetWhereIn(Editor.Domain.SQL.Enum.ESqlConnectionSign.None,Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,_ActiveModelList);
					using(var _GroupDataReader=_Basic.ExecuteReader(_TaskHelper.Conn,_WhereTask)){
						if(_GroupDataReader!=null){
							while(_GroupDataReader.Read()){
								//检查当前操作状态
								if(aComm.IsCancel)
								{
									_TaskResult=false;
									break;
								}
								var _Source=new MSeniorGoodsCardSlogan();
								ReaderToModel(_GroupDataReader,_Source);
								var _Next=false;
								// Each field is tested only until the first match. A row with no
								// match in any of these fields is skipped without an update, so it
								// is not counted in progress either.
								_Next=_Next ? _Next : _Regex.Match(_Source.ShowUrl).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ShowText).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ShowText2).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.TargetUrl).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ProShowName).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ProUrl1).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ProUrl2).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ProPrice1).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ProPrice2).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ProPrice3).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ProPiPrice1).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ProPiPrice2).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ProPiPrice3).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ProRemPrice).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ExtractProUrl1).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ExtractProUrl2).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ExtractProPrice).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ExtractProUrl).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ExtractProId).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ExtractSupAccount).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ExtractSupName).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ExtractSupId).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ExtractProTitle).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ExtractMemberAccount).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.ShowName).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.AuditorAccount2).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.Location).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.PromoterAccount).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.AuditorAccount).Success;
_Next=_Next ? _Next : _Regex.Match(_Source.AuditOpinion).Success;

								if(!_Next)
									continue;
								// Every listed field is run through the replacer. Only fields that
								// report a change are overwritten on the model.
								var _WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ShowUrl);
if(_WordReplaceValue.Result){
	_Source.ShowUrl=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ShowText);
if(_WordReplaceValue.Result){
	_Source.ShowText=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ShowText2);
if(_WordReplaceValue.Result){
	_Source.ShowText2=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.TargetUrl);
if(_WordReplaceValue.Result){
	_Source.TargetUrl=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ProShowName);
if(_WordReplaceValue.Result){
	_Source.ProShowName=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ProUrl1);
if(_WordReplaceValue.Result){
	_Source.ProUrl1=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ProUrl2);
if(_WordReplaceValue.Result){
	_Source.ProUrl2=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ProPrice1);
if(_WordReplaceValue.Result){
	_Source.ProPrice1=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ProPrice2);
if(_WordReplaceValue.Result){
	_Source.ProPrice2=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ProPrice3);
if(_WordReplaceValue.Result){
	_Source.ProPrice3=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ProPiPrice1);
if(_WordReplaceValue.Result){
	_Source.ProPiPrice1=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ProPiPrice2);
if(_WordReplaceValue.Result){
	_Source.ProPiPrice2=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ProPiPrice3);
if(_WordReplaceValue.Result){
	_Source.ProPiPrice3=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ProRemPrice);
if(_WordReplaceValue.Result){
	_Source.ProRemPrice=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ExtractProUrl1);
if(_WordReplaceValue.Result){
	_Source.ExtractProUrl1=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ExtractProUrl2);
if(_WordReplaceValue.Result){
	_Source.ExtractProUrl2=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ExtractProPrice);
if(_WordReplaceValue.Result){
	_Source.ExtractProPrice=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ExtractProUrl);
if(_WordReplaceValue.Result){
	_Source.ExtractProUrl=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ExtractProId);
if(_WordReplaceValue.Result){
	_Source.ExtractProId=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ExtractSupAccount);
if(_WordReplaceValue.Result){
	_Source.ExtractSupAccount=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ExtractSupName);
if(_WordReplaceValue.Result){
	_Source.ExtractSupName=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ExtractSupId);
if(_WordReplaceValue.Result){
	_Source.ExtractSupId=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ExtractProTitle);
if(_WordReplaceValue.Result){
	_Source.ExtractProTitle=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ExtractMemberAccount);
if(_WordReplaceValue.Result){
	_Source.ExtractMemberAccount=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.ShowName);
if(_WordReplaceValue.Result){
	_Source.ShowName=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.AuditorAccount2);
if(_WordReplaceValue.Result){
	_Source.AuditorAccount2=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.Location);
if(_WordReplaceValue.Result){
	_Source.Location=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.PromoterAccount);
if(_WordReplaceValue.Result){
	_Source.PromoterAccount=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.AuditorAccount);
if(_WordReplaceValue.Result){
	_Source.AuditorAccount=_WordReplaceValue.NewValue;
}
_WordReplaceValue=Domain.Common.WordReplaceHelper.ReplaceValue(_Regex,aData,_Source.AuditOpinion);
if(_WordReplaceValue.Result){
	_Source.AuditOpinion=_WordReplaceValue.NewValue;
}
//插入
_Basic.SetParameter(_UpdateCommand,Editor.Domain.EditorDB.TableColumn.CSeniorGoodsCardSlogan.UUID,_Source.UUID);
_Basic.SetParameter(_UpdateCommand,_Source,_UpdateColumns);
_Basic.ExecuteNonQuery(_UpdateCommand);
//更新树
_TreeStatus.Add(CommDefine.EDataType.SeniorGoodsCardSlogan,_Source.GroupUUID);
//备份数据
if(aData.NeedBackup){
// With backup enabled, the edited row is stored in the grid backup as JSON together with its
// LastUpdateTime.
_GridAgent.UpdateBackup(CommDefine.EDataType.SeniorGoodsCardSlogan,_Source.UUID,BContent.ModelToDbJson(_Source),_Source.LastUpdateTime);}

								
								//更新任务数据
								Interlocked.Increment(ref _TaskCurrentCount);
								aComm.TaskProgress=_TaskTotalCount==0 ? 100 : (int)(_TaskCurrentCount*100/_TaskTotalCount);

								
							}
						}
					}
				});
				if(aComm.IsCancel || !_TaskResult){
					_DBHelper.Rollback();
					_EditResult.Result=false;
					return _EditResult;
				}
				// The database is committed first. The grid backup is committed only when backups
				// were requested, and the tree status is committed last.
				_DBHelper.Commit();
				if(aData.NeedBackup){
				    _GridAgent.Commit();
				}
				//提交属性表变更
				_TreeStatus.Commit();

				_EditResult.Result=true;
                return _EditResult;

			}catch(Exception e){
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(e);
				_EditResult.Result=false;
				return _EditResult;
			}finally{
				_DBHelper.ReleaseWriter();
			}
		}
#endif
	}
}
