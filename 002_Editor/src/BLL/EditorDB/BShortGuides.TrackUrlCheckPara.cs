/*
 * Rewrites the URL columns of ShortGuides records inside one database transaction, in two ways.
 * TrackURL applies a condition template to a list of record UUIDs. It splits them into chunks that
 * run in parallel against one shared TemplateShortGuidesContext, then commits or rolls back the
 * whole batch depending on cancellation and the shared result flag. URLTrackFun applies the
 * template's URL edit to a single loaded record in place. CheckPara reads rows through a select
 * command, corrects their URL fields with UpdateUrlFields against a default parameter string, and
 * writes changed rows back one by one with prepared commands. Both batch methods commit the
 * database before the tree status, and both release the writer in their finally block.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using Editor.Domain.Error;
using Editor.Domain.CommEnum;
using System.Web;
using Pro.Common;
namespace Editor.BLL.EditorDB
{
	public partial class BShortGuides
	{
		#region URL追踪
		/// <summary>
		/// 根据操作任务、localkey、查询条件模版对数据进行URL追踪
		/// </summary>
		/// <param name="aComm">操作任务</param>
		/// <param name="aKey">localkey</param>
		/// <param name="aTemplate">查询条件模版</param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static AdvEditResult TrackURL(TaskCommand aComm, DBKey aKey, List<Int64> UUIDs,MConditionTemplate aTemplate)
		{
			// The transaction is opened first so that every chunk's writes through the shared
			// context either commit together or roll back together; the finally block releases the
			// writer whether the run commits, rolls back, returns early or throws.
			var _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);
			_DBHelper.BeginTransaction(); 
			var _TreeStatus = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);
			var _EditResult = new AdvEditResult();
			// The context carries the command, key, template, helper, tree status and result into
			// each parallel worker, so all chunks share these same instances and the fields set
			// below.
			var _context = new TemplateShortGuidesContext { aComm = aComm, aKey = aKey, aTemplate = aTemplate, _DBHelper = _DBHelper, _TreeStatus = _TreeStatus, _EditResult = _EditResult };
			try
			{
				// An already-cancelled task is completed with a string-table message and reports
				// failure; no row has been written at this point.
				if (aComm.IsCancel)
				{
					aComm.Complate(null, null, StringTable.StringTable.dFpVGWpYY4(91940)); _EditResult.Result = false; return _EditResult; 
				}
				#region 准备相关需要的数据
				// Every update writes these three fixed columns plus whichever URL columns the
				// template selects; when the template's column list is null, only the three fixed
				// columns are in the list.
				_context._UpdateColumns = new List<string>() { 
				    StringTable.StringTable.dFpVGWpYY4(52808), 
                    StringTable.StringTable.dFpVGWpYY4(52818), 
                    StringTable.StringTable.dFpVGWpYY4(65744)
                };
				if (aTemplate.URLModel.Coloums != null)
				{
					_context._UpdateColumns.AddRange(aTemplate.URLModel.Coloums);
				}
				// One timestamp is taken for the whole run, so every record updated in this call
				// shares it; _TaskResult starts true and the check after the parallel loop treats
				// it going false as failure of the whole batch.
				_context._UpdateTime = DateTime.Now;
				_context._TaskTotalCount = UUIDs.Count;
				_context._TaskCurrentCount = 0;
				_context._TaskResult = true;
				#endregion 
				// UUIDs are cut into chunks sized by EditorConfig.TaskCount and each chunk runs
				// ApplyTemplateUpdates concurrently; Parallel.ForEach returns only after every
				// chunk has finished, so the checks below see the final state of the shared
				// context.
				System.Threading.Tasks.Parallel.ForEach(TaskSplitHelper<Int64>.SplitCollectionsByPer(UUIDs, EditorConfig.TaskCount),
					UUIDsPer => _context.ApplyTemplateUpdates(UUIDsPer));
				// Cancellation during the run, or any chunk clearing _TaskResult, discards the
				// writes of every chunk, not just the failing one.
				if (aComm.IsCancel || !(_context._TaskResult))
				{   
					_DBHelper.Rollback();
					_EditResult.Result = false;
					return _EditResult; 
				}
				// The database is committed before the tree status, so tree edit state is recorded
				// only once the row changes are committed.
				_DBHelper.Commit();
				_TreeStatus.Commit();
				_EditResult.Result = true;
				return _EditResult; 
			}
			catch (Exception ex)
			{
				// Any exception, including an AggregateException raised by Parallel.ForEach when a
				// worker throws, rolls back the whole batch, is logged, and becomes a false result
				// rather than being rethrown.
				_DBHelper.Rollback();
				LogContext.GetLogger().Print.Error(ex);
				_EditResult.Result = false;
				return _EditResult; 
			}
			finally {
				_DBHelper.ReleaseWriter(); 
			}
		}
		#region URL追踪逻辑函数
        /// <summary>
        /// URL追踪逻辑函数
        /// </summary>
        /// <param name="aSource">数据源</param>
        /// <param name="aModel">URL追踪条件模版</param>
        /// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool URLTrackFun(Editor.Domain.EditorDB.MShortGuides aSource, MConditionTemplate aModel)
		{
		   // Returns true when at least one template column was accepted by URLEditHttp; aSource
		   // is edited in place, so the caller sees the new values on the same object. A null
		   // column list throws inside the try, is logged, and yields false.
		   var _result = false;
           try
           {
				// Columns are handled in the template's order; names that match none of the twelve
				// URL columns fall through to default and are ignored.
				foreach(var _edit in aModel.URLModel.Coloums)
				{
					URLEditResult _editResult;					switch (_edit)
					{
						// Each case passes the current value of its own column and the whole
						// template to URLEditHttp; the other eleven cases repeat this same pattern
						// for their own column.
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url11:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url11,aModel); 
							// continue here jumps to the next template column rather than only
							// leaving the switch, so a rejected edit leaves both the field and
							// _result untouched.
							if (!_editResult.Result) continue ;
							// A null or empty URL is kept as it is, yet _result below is still
							// set, so a successful edit of an empty field counts as a change.
							if(aSource.Url11 != string.Empty && aSource.Url11 != null)
							   aSource.Url11 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url12:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url12,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url12 != string.Empty && aSource.Url12 != null)
							   aSource.Url12 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url13:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url13,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url13 != string.Empty && aSource.Url13 != null)
							   aSource.Url13 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url14:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url14,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url14 != string.Empty && aSource.Url14 != null)
							   aSource.Url14 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url21:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url21,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url21 != string.Empty && aSource.Url21 != null)
							   aSource.Url21 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url22:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url22,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url22 != string.Empty && aSource.Url22 != null)
							   aSource.Url22 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url23:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url23,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url23 != string.Empty && aSource.Url23 != null)
							   aSource.Url23 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url24:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url24,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url24 != string.Empty && aSource.Url24 != null)
							   aSource.Url24 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url31:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url31,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url31 != string.Empty && aSource.Url31 != null)
							   aSource.Url31 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url32:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url32,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url32 != string.Empty && aSource.Url32 != null)
							   aSource.Url32 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url33:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url33,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url33 != string.Empty && aSource.Url33 != null)
							   aSource.Url33 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url34:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url34,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url34 != string.Empty && aSource.Url34 != null)
							   aSource.Url34 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url41:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url41,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url41 != string.Empty && aSource.Url41 != null)
							   aSource.Url41 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url42:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url42,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url42 != string.Empty && aSource.Url42 != null)
							   aSource.Url42 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url43:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url43,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url43 != string.Empty && aSource.Url43 != null)
							   aSource.Url43 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						case Editor.Domain.EditorDB.TableColumn.CShortGuides.Url44:
							#region
							_editResult = URLEditHelper.URLEditHttp(aSource.Url44,aModel); 
							if (!_editResult.Result) continue ;
							if(aSource.Url44 != string.Empty && aSource.Url44 != null)
							   aSource.Url44 = _editResult.NewValue;
							_result = true ;
							break;
							#endregion
						default:
							break;
					}
				}
           }
           catch(Exception ex){
                // An exception part-way through keeps any edits already made to aSource and
                // returns the flag as it stood at that moment.
                LogContext.GetLogger().Print.Error(ex);
           }
		   return _result ;
		}
		#endregion
        #endregion
        /// <summary>
        /// 数据检查与订正
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aComm"></param>
        /// <param name="aCurrentCount"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void CheckPara(DBKey aKey, TaskCommand aComm, int aCurrentCount)
		{
			// Corrects the URL fields of each row read by the select command, writing back only
			// rows that UpdateUrlFields reports as changed, all within one transaction. Progress
			// for aCurrentCount is reported in finally, so the caller is notified even after
			// cancellation or an error.
			var _DBHelper = new Editor.BLL.Factory.DBHelper(aKey);
			_DBHelper.BeginTransaction();
			var _TreeStatus = new Editor.BLL.Factory.TreeEditStatusFactory(aKey);
			try
			{
				if (aComm.IsCancel)
                    return;
				// Reads the key, two string-table columns and the twelve URL columns;
				// ReaderToModel is given this same array to map reader values onto each new model.
				var _selectColumns = new SqlColumn[]{
 
					new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = StringTable.StringTable.dFpVGWpYY4(52808), TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName }, 
                    new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.Url11, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.Url12, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.Url13, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.Url14, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.Url21, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.Url22, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.Url23, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.Url24, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.Url31, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.Url32, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.Url33, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = Editor.Domain.EditorDB.TableColumn.CShortGuides.Url34, TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName },  
                    new SqlColumn {  ColumnName = StringTable.StringTable.dFpVGWpYY4(52818), TableName = Editor.Domain.EditorDB.JW_ShortGuides.TableName }  
				}; 
				// These twelve names are the fields handed to UpdateUrlFields for correction.
				var _URLKeys = new List<string>{ 
                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url11,
                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url12,
                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url13,
                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url14,
                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url21,
                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url22,
                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url23,
                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url24,
                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url31,
                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url32,
                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url33,
                    Editor.Domain.EditorDB.TableColumn.CShortGuides.Url34
			}; 
                // The update always writes all twelve URL columns plus the same three fixed
                // columns used by TrackURL, whichever subset actually changed.
                var _updateColumns = new string[]{                     
                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url11,
                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url12,
                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url13,
                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url14,
                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url21,
                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url22,
                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url23,
                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url24,
                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url31,
                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url32,
                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url33,
                Editor.Domain.EditorDB.TableColumn.CShortGuides.Url34,
				StringTable.StringTable.dFpVGWpYY4(52808),
				StringTable.StringTable.dFpVGWpYY4(52818),
				StringTable.StringTable.dFpVGWpYY4(65744)
			}; 
            // A single timestamp is shared by every row updated in this run.
            var _dtTime = DateTime.Now;			
			bool isImport = true;
						// The default parameter string is built once, from the
						// DafaultValueConfig.DefaultXLPara format with the key and the value 1,
						// and reused for every row's correction.
						string _defaultPara = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key, 1); 
						if (aComm.IsCancel)
							return; 
			// The select, update and tag commands are prepared once and reused for every row, with
			// only their parameters changing; the using blocks dispose them and the reader on
			// every exit, including the early returns inside the loop.
			using(DbCommand _selectCommand = shortGuidesDal.GetSelectCommand(_DBHelper.Conn,null,null,null, _selectColumns)){
				using(DbCommand _updateCommand = shortGuidesDal.GetUpdateCommand(_DBHelper.Conn, 0, _updateColumns)){
					using(DbCommand _tagCmd = shortGuidesDal.GetDefaultTagCommand(_DBHelper.Conn, 0)){
						using(DbDataReader _reader = shortGuidesDal.ExecuteReader(_selectCommand))
						{
							// A null reader means no row is processed and the method falls through
							// to the commit.
							if (_reader != null)
							{
								while (_reader.Read())
								{ 
								// Cancellation is checked before each row, so a cancel stops at
								// the next row boundary and leaves the method without reaching the
								// commit.
								if (!isImport) return;if (aComm.IsCancel)
                            return;								Editor.Domain.EditorDB.MShortGuides _model = new Editor.Domain.EditorDB.MShortGuides();
                        ReaderToModel(_reader, _model, _selectColumns);
                        // A row whose URL fields UpdateUrlFields leaves unchanged is skipped
                        // entirely: no validation, no update and no tree status entry.
                        if (UpdateUrlFields(_model,_defaultPara,_URLKeys)){
						// Validation errors from ToValid are copied as column-and-error-code pairs
						// into _editType.
						var _err = ToValid(aKey, _model);
						List<LocalStatusModel> _editType = null;
						if (_err != null && _err.Count > 0){
						_editType = new List<LocalStatusModel>();
						foreach (var item in _err)
						{
							LocalStatusModel _errorStatus = new LocalStatusModel();
							_errorStatus.ColumnName = item.ColumnName;
							_errorStatus.ErrorCode = item.ErrorCode; 
							_editType.Add(_errorStatus);
						}
}
// A row still tagged Default is marked Update, and rows with other tags keep theirs. The UUID
// parameter picks the row, and the remaining parameters come from the model for every update
// column.
if(_model.Tag == ETagType.Default) _model.Tag = ETagType.Update; _model.LastUpdateTime = _dtTime;
										shortGuidesDal.SetParameter(_updateCommand,Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID, _model.UUID); 
										shortGuidesDal.SetParameter(_updateCommand, _model, _updateColumns);
										shortGuidesDal.ExecuteNonQuery(_updateCommand);
										// When EditorConfig.IgnoreTagCheck is 0 the tag command
										// also runs for this UUID; any other value skips it.
										if(EditorConfig.IgnoreTagCheck == 0){
										shortGuidesDal.SetParameter(_tagCmd,Editor.Domain.EditorDB.TableColumn.CShortGuides.UUID,_model.UUID);
										shortGuidesDal.ExecuteNonQuery(_tagCmd);
										}
										// The row's group UUID is queued on the tree status, which
										// is committed only after the database commit below.
										_TreeStatus.Add(EDataType.ShortGuides, _model.GroupUUID);
										}
										}
									}
							}
						}
					}
				}


			
			// Cancellation noticed after the loop rolls back every row already written in this
			// run.
			if(aComm.IsCancel || !isImport)
			{
				_DBHelper.Rollback();
				return;
			}
			_DBHelper.Commit();  
		_TreeStatus.Commit();			
			        }
			catch(Exception ex)
			{
				// An error rolls back the whole run and is logged with a string-table message;
				// nothing is rethrown to the caller.
				_DBHelper.Rollback();
				LogContext.GetLogger().Print.Error(StringTable.StringTable.dFpVGWpYY4(160356), ex);
				return;
			}
			finally 
			{
				_DBHelper.ReleaseWriter();
				// Progress is reported against aComm.MaxValue using the caller's count, whatever
				// the outcome of the run.
				aComm.ReportValue(aCurrentCount, aComm.MaxValue,null);
			}
		}
	}
}
