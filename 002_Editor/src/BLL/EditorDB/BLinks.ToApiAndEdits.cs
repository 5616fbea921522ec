using App.Logging;
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.DalInterface.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Privonex.qh360api.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using MFenwuInfo = Privonex.qh360api.Model.MFenwuInfo;

namespace Editor.BLL.EditorDB
{
	public partial class BLinks
	{
		/// <summary>
		/// Builds the platform sitelink list from slots 1 to 10 of aValue and, as a side effect,
		/// appends one ModfColumn to aValue.Modfs for each field that differs from its Bak copy.
		/// Returns null if anything throws, so callers must handle null.
		/// </summary>
		public static List<MFenwuInfo.fengwuLinksItem> ConvertToAPIModel(MLinks aValue)
		{
			try
			{
		
				var _Result = new List<MFenwuInfo.fengwuLinksItem>();
				_Result.Add(new MFenwuInfo.fengwuLinksItem() { dece = aValue.Dece1, text = aValue.Text1, url = aValue.Url1 });
				_Result.Add(new MFenwuInfo.fengwuLinksItem() { dece = aValue.Dece2, text = aValue.Text2, url = aValue.Url2 });
				_Result.Add(new MFenwuInfo.fengwuLinksItem() { dece = aValue.Dece3, text = aValue.Text3, url = aValue.Url3 });
				_Result.Add(new MFenwuInfo.fengwuLinksItem() { dece = aValue.Dece4, text = aValue.Text4, url = aValue.Url4 });
				_Result.Add(new MFenwuInfo.fengwuLinksItem() { dece = aValue.Dece5, text = aValue.Text5, url = aValue.Url5 });
				_Result.Add(new MFenwuInfo.fengwuLinksItem() { dece = aValue.Dece6, text = aValue.Text6, url = aValue.Url6 });
				_Result.Add(new MFenwuInfo.fengwuLinksItem() { dece = aValue.Dece7, text = aValue.Text7, url = aValue.Url7 });
				_Result.Add(new MFenwuInfo.fengwuLinksItem() { dece = aValue.Dece8, text = aValue.Text8, url = aValue.Url8 });
				_Result.Add(new MFenwuInfo.fengwuLinksItem() { dece = aValue.Dece9, text = aValue.Text9, url = aValue.Url9 });
				_Result.Add(new MFenwuInfo.fengwuLinksItem() { dece = aValue.Dece10, text = aValue.Text10, url = aValue.Url10 });
				// Only trailing empty slots are dropped: the loop stops at the first slot from the
				// end that has any field set. With slots 1 and 3 filled, three items come back and
				// slot 2 stays as an empty placeholder, which keeps later links in their
				// positions.
				for (int loopCount = _Result.Count - 1; loopCount >= 0; loopCount--)
				{
					// A slot counts as used if any one of description, text or address is
					// non-empty.
					if (!string.IsNullOrEmpty(_Result[loopCount].dece) || !string.IsNullOrEmpty(_Result[loopCount].text) || !string.IsNullOrEmpty(_Result[loopCount].url)) { break; }
					_Result.RemoveAt(loopCount);
				}

				// String comparison is exact, so null versus "" or a change in case is recorded as
				// a modification. Nothing is cleared first, so a second call on the same object
				// appends every difference again.
				if (aValue.Dece1 != aValue.Dece1Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Dece1Bak, ColumnAfter = aValue.Dece1, Column = nameof(aValue.Dece1) }); }
                    if (aValue.Text1 != aValue.Text1Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text1Bak, ColumnAfter = aValue.Text1, Column = nameof(aValue.Text1) }); }
			        if (aValue.Url1 != aValue.Url1Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url1Bak, ColumnAfter = aValue.Url1, Column = nameof(aValue.Url1) }); }
		        if (aValue.Dece2 != aValue.Dece2Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Dece2Bak, ColumnAfter = aValue.Dece2, Column = nameof(aValue.Dece2) }); }
                    if (aValue.Text2 != aValue.Text2Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text2Bak, ColumnAfter = aValue.Text2, Column = nameof(aValue.Text2) }); }
			        if (aValue.Url2 != aValue.Url2Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url2Bak, ColumnAfter = aValue.Url2, Column = nameof(aValue.Url2) }); }
		        if (aValue.Dece3 != aValue.Dece3Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Dece3Bak, ColumnAfter = aValue.Dece3, Column = nameof(aValue.Dece3) }); }
                    if (aValue.Text3 != aValue.Text3Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text3Bak, ColumnAfter = aValue.Text3, Column = nameof(aValue.Text3) }); }
			        if (aValue.Url3 != aValue.Url3Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url3Bak, ColumnAfter = aValue.Url3, Column = nameof(aValue.Url3) }); }
		        if (aValue.Dece4 != aValue.Dece4Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Dece4Bak, ColumnAfter = aValue.Dece4, Column = nameof(aValue.Dece4) }); }
                    if (aValue.Text4 != aValue.Text4Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text4Bak, ColumnAfter = aValue.Text4, Column = nameof(aValue.Text4) }); }
			        if (aValue.Url4 != aValue.Url4Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url4Bak, ColumnAfter = aValue.Url4, Column = nameof(aValue.Url4) }); }
		        if (aValue.Dece5 != aValue.Dece5Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Dece5Bak, ColumnAfter = aValue.Dece5, Column = nameof(aValue.Dece5) }); }
                    if (aValue.Text5 != aValue.Text5Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text5Bak, ColumnAfter = aValue.Text5, Column = nameof(aValue.Text5) }); }
			        if (aValue.Url5 != aValue.Url5Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url5Bak, ColumnAfter = aValue.Url5, Column = nameof(aValue.Url5) }); }
		        if (aValue.Dece6 != aValue.Dece6Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Dece6Bak, ColumnAfter = aValue.Dece6, Column = nameof(aValue.Dece6) }); }
                    if (aValue.Text6 != aValue.Text6Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text6Bak, ColumnAfter = aValue.Text6, Column = nameof(aValue.Text6) }); }
			        if (aValue.Url6 != aValue.Url6Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url6Bak, ColumnAfter = aValue.Url6, Column = nameof(aValue.Url6) }); }
		        if (aValue.Dece7 != aValue.Dece7Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Dece7Bak, ColumnAfter = aValue.Dece7, Column = nameof(aValue.Dece7) }); }
                    if (aValue.Text7 != aValue.Text7Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text7Bak, ColumnAfter = aValue.Text7, Column = nameof(aValue.Text7) }); }
			        if (aValue.Url7 != aValue.Url7Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url7Bak, ColumnAfter = aValue.Url7, Column = nameof(aValue.Url7) }); }
		        if (aValue.Dece8 != aValue.Dece8Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Dece8Bak, ColumnAfter = aValue.Dece8, Column = nameof(aValue.Dece8) }); }
                    if (aValue.Text8 != aValue.Text8Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text8Bak, ColumnAfter = aValue.Text8, Column = nameof(aValue.Text8) }); }
			        if (aValue.Url8 != aValue.Url8Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url8Bak, ColumnAfter = aValue.Url8, Column = nameof(aValue.Url8) }); }
		        if (aValue.Dece9 != aValue.Dece9Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Dece9Bak, ColumnAfter = aValue.Dece9, Column = nameof(aValue.Dece9) }); }
                    if (aValue.Text9 != aValue.Text9Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text9Bak, ColumnAfter = aValue.Text9, Column = nameof(aValue.Text9) }); }
			        if (aValue.Url9 != aValue.Url9Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url9Bak, ColumnAfter = aValue.Url9, Column = nameof(aValue.Url9) }); }
		        if (aValue.Dece10 != aValue.Dece10Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Dece10Bak, ColumnAfter = aValue.Dece10, Column = nameof(aValue.Dece10) }); }
                    if (aValue.Text10 != aValue.Text10Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Text10Bak, ColumnAfter = aValue.Text10, Column = nameof(aValue.Text10) }); }
			        if (aValue.Url10 != aValue.Url10Bak) { aValue.Modfs.Add(new ModfColumn() { ColumnBefore = aValue.Url10Bak, ColumnAfter = aValue.Url10, Column = nameof(aValue.Url10) }); }
		
				return _Result;

			}
			catch (Exception ex)
			{
				// The exception is logged and swallowed, and null is returned in place of a list.
				LogContext.GetLogger().Print.Error("BLinks:ConvertToAPIModel",ex);
				return null;
			}
		}

		
		// EditPause and EditDefault are written for another product: a MySQL activity store (JW_Activities, SqlActivity,
		// MysqlHepler, SDKV4) and link columns JW_Links does not have (Uuid, Owner, Parent, Domain, Category, Class,
		// Updatetime, Modfs), with Editor.Domain.BaseModel enums no part holds: they stay out of the build.
#if LINKS_ACTIVITY_STORE
		/// <summary>
		/// Sets the pause state on every selected link inside one transaction and writes one
		/// activity entry per link whose state actually changes. Returns true only when every batch
		/// ran and the work was committed.
		/// </summary>
		public static bool EditPause(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, EPause aData) 
        {
            
            // The transaction starts before the try block, and ReleaseWriter in finally runs on
            // every exit path, including the early cancel return.
            var _DBHelper = new DBHelper(aKey);
            _DBHelper.BeginTransaction();

            var _TreeStatus = new TreeEditStatusFactory(aKey);

            
            try
            {
                // Cancelling before any batch starts returns false before any row is read or
                // written.
                if (aComm.IsCancel) { return false; }
                // Only the columns listed here are loaded. Every other property of the loaded rows
                // keeps the model's default value.
                var _SelectColumns = new SqlColumn[] {new SqlColumn(){ColumnName=nameof(JW_Links.Uuid),TableName=JW_Links.TableName} ,new SqlColumn(){ColumnName=nameof(JW_Links.Owner),TableName=JW_Links.TableName} ,new SqlColumn(){ColumnName=nameof(JW_Links.Parent),TableName=JW_Links.TableName} ,new SqlColumn(){ColumnName=nameof(JW_Links.Pause),TableName=JW_Links.TableName} ,new SqlColumn(){ColumnName=nameof(JW_Links.Updatetime),TableName=JW_Links.TableName} ,new SqlColumn(){ColumnName=nameof(JW_Links.Domain),TableName=JW_Links.TableName} ,new SqlColumn(){ColumnName=nameof(JW_Links.Category),TableName=JW_Links.TableName} ,new SqlColumn(){ColumnName=nameof(JW_Links.Class),TableName=JW_Links.TableName} };
                var _UpdateColumns = new string[] {nameof(JW_Links.Pause),nameof(JW_Links.Parent),nameof(JW_Links.Updatetime)};
                // One timestamp is shared by all rows and log entries of this edit, so they can be
                // matched to each other afterwards.
                var _UpdateTime = DateTime.Now;
                var _TaskTotalCount = aSelectedUuid.Count;
                var _TaskCurrentCount = 0;
                var _TaskResult = true;

                // The selected ids are split into batches of EditorConfig.TaskCount and run in
                // parallel. All batches share the same DBHelper, transaction and tree status, so
                // whether the edit commits or rolls back is decided once, after all batches
                // finish.
                Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
                    (item) =>
                    {
                        // Cancellation is checked once per batch. A batch that has already started
                        // still runs to the end, and the final check then rolls back its work.
                        if (!_TaskResult || aComm.IsCancel) { return; }
                        #region 编辑信息提取	

                        var _LogSBRemark = new StringBuilder();
                         
                        var _SelectWhere = $"{SQLDict.whereAnd}{nameof(JW_Links.Uuid)} in {_DBHelper.ConvertListValueToFuzzQuery(item)}";
                        var _DataList = _DBHelper.SqlQueryList(false,new List<JW_Links>(), _SelectColumns, Editor.Domain.Common.MysqlHepler.AddBracket(_SelectWhere)); 
			            foreach (var updateitem in _DataList as List<JW_Links>)
                        {
                            // Rows already in the target state get no log entry. They still stay
                            // in _DataList and are included in the batch write below.
                            if (updateitem.Pause == aData) { continue; }
                            var _PauseBefore = updateitem.Pause;
                            updateitem.Pause = (EPause)aData;
                            updateitem.Modfs.Add(new ModfColumn() { Column = nameof(JW_Links.Pause), ColumnAfter = aData.ToString(), ColumnBefore = _PauseBefore.ToString() });
                            updateitem.Updatetime = _UpdateTime;

                            // This finds the Pause entry that was just added, unless the row
                            // already held an earlier Pause entry, in which case First returns
                            // that one.
                            var _ModfColumn = updateitem.Modfs.First(w => w.Column == nameof(updateitem.Pause));

                            #region 标题
                            _LogSBRemark.Clear();

                            _LogSBRemark.Append($"{EditorLanguageTwo.langSBPause}");	
                            _LogSBRemark.Append($"{_ModfColumn.ColumnBefore}{EditorLanguageTwo.langSBTo}{_ModfColumn.ColumnAfter}");

                        #endregion

                        #region 写入act库

                        _DBHelper.SqlActivity(aComm,
                          new Domain.EditorDB.JW_Activities() { AtId = aKey.AtID, Executor = aKey.Account, Uuid = updateitem.Uuid, Domain = updateitem.Domain, Owner = updateitem.Owner, Parent = updateitem.Parent, Category = updateitem.Category, Class = updateitem.Class, Action = (int)Jw.SDKV4.Xiaolu.Enums.EActionType.Saving, Remark = _LogSBRemark.ToString(), Exedate = _UpdateTime });
                    
                        #endregion
		
                    }

                    #endregion

                    #region 写入domain库

                    // The update filter is built from the rows that were actually read, not from
                    // the requested ids, so ids with no matching row are ignored.
                    var _WhereFilter = $"and Uuid in {_DBHelper.ConvertListValueToFuzzQuery(_DataList.Select(o => o.Uuid).ToList()) }";
                    _DBHelper.SqlInsertString(_DataList as List<JW_Links>, _UpdateColumns, _WhereFilter);
                    _TreeStatus.Put(_DataList as List<JW_Links>);

                    #endregion

                    // The batch list is emptied once its rows are written, which mutates the
                    // sub-lists produced by the split.
                    item.Clear(); }); if (!aComm.IsCancel && _TaskResult)
                {
                    // The database commits first and the tree status second. On rollback, the tree
                    // status changes are never committed.
                    _DBHelper.Commit();
                    _TreeStatus.Commit();
                    return true;
                }
                else
                {
                    _DBHelper.Rollback();
                    return false;
                }

            }
            catch (Exception ex)
            {
                _DBHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally{
            _DBHelper.ReleaseWriter();

            }
        }

		/// <summary>
		/// Sets the property named by aColumn to aData, parsed into that property's type, on every
		/// selected link. Uses the same batching, transaction and commit rules as EditPause.
		/// </summary>
		public static bool EditDefault(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, string aData ,string aColumn)
		{
			#region 初始化
			var _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();

			var _TreeStatus = new TreeEditStatusFactory(aKey);
			#endregion

			try
			{
				if (aComm.IsCancel) { return false; }

				#region 准备
				var _UpdateColumns = new List<string>() { aColumn, nameof(MLinks.Parent), nameof(MLinks.Owner), nameof(MLinks.Updatetime) };
				var _UpdateTime = DateTime.Now;
				var _TaskTotalCount = aSelectedUuid.Count;
				var _TaskCurrentCount = 0;
				var _TaskResult = true;
				#endregion
		
				#region 分批次执行
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount),
					(item) =>
					{
					if (!_TaskResult || aComm.IsCancel) { return; }

					var _LogSBRemark = new StringBuilder();
					var _SelectWhere = $"{SQLDict.whereAnd}{nameof(MLinks.Uuid)} in {_DBHelper.ConvertListValueToFuzzQuery(item)}";
					// Passing null for the columns loads the whole row, so the activity fields and
					// the write below carry real values.
					var _DataList = _DBHelper.SqlQueryList(false, new List<MLinks>(), null, Editor.Domain.Common.MysqlHepler.AddBracket(_SelectWhere));
					foreach (var updateitem in _DataList as List<MLinks>)
					{
					
					#region 编辑信息提取
					var _ModfColumn = new ModfColumn() { Column = aColumn};
					// ColumnBefore must be read before SetValue below overwrites the property.
					// Unboxing with (long) succeeds only if the property's type is exactly long,
					// and the int cast in the enum branch needs an enum or int whose underlying
					// type is int; otherwise an InvalidCastException ends the whole edit through
					// the catch.
					if (Domain.BaseModel.IsType<EPrivonexDate>(aData)){ _ModfColumn.Column = EColumnTool.bitselect; ;_ModfColumn.ColumnBefore = ((long)(updateitem.GetType().GetProperty(aColumn).GetValue(updateitem))).ToString(); }
					if (Domain.BaseModel.IsType<EGender>(aData)){ _ModfColumn.Column = EColumnTool.radio02; ;_ModfColumn.ColumnBefore = ((long)(updateitem.GetType().GetProperty(aColumn).GetValue(updateitem))).ToString(); }
					if (Domain.BaseModel.IsType<EBoolean>(aData) || Domain.BaseModel.IsType<EJCategory>(aData)|| Domain.BaseModel.IsType<ETristate>(aData)|| Domain.BaseModel.IsType<EType>(aData)|| Domain.BaseModel.IsType<EPause>(aData)|| Domain.BaseModel.IsType<EGrade>(aData)|| Domain.BaseModel.IsType<EUrgent>(aData)|| Domain.BaseModel.IsType<ELevel>(aData)|| Domain.BaseModel.IsType<EImportant>(aData)|| Domain.BaseModel.IsType<EDifficulty>(aData)|| Domain.BaseModel.IsType<EEdition>(aData)|| Domain.BaseModel.IsType<EUrgent>(aData)|| Domain.BaseModel.IsType<ECategory>(aData)|| Domain.BaseModel.IsType<EClass>(aData)|| Domain.BaseModel.IsType<ESource>(aData)|| Domain.BaseModel.IsType<EAction>(aData)|| Domain.BaseModel.IsType<EFrom>(aData)|| Domain.BaseModel.IsType<EHelpfrom>(aData)||Domain.BaseModel.IsType<EElective>(aData)) { _ModfColumn.Column = EColumnTool.radio03; ;_ModfColumn.ColumnBefore = ((int)(updateitem.GetType().GetProperty(aColumn).GetValue(updateitem))).ToString();}

					var _Property = updateitem.GetType().GetProperty(aColumn);
					// Enum.Parse accepts a member name or a numeric string: "1" parses even if 1
					// is not a defined member. A value that fails to parse throws and rolls back
					// every batch.
					_Property.SetValue(updateitem, _Property.PropertyType.IsEnum ? Enum.Parse(_Property.PropertyType, aData) : Convert.ChangeType(aData, _Property.PropertyType));
					updateitem.Updatetime = _UpdateTime;

					#endregion
					
					#region 标题
					_LogSBRemark.Clear();
					var _LogDece = BLogs.FormatValueLogDece(aData);
					
					_LogSBRemark.Append($"{EditorLanguageTwo.langSBEdit}");

					_LogSBRemark.Append($"{_ModfColumn.GetColumn(out string _)}");

					_LogSBRemark.Append(":");

					_LogSBRemark.Append($"{_ModfColumn.ColumnBefore}{EditorLanguageTwo.langSBTo}");

					// The new value is written after "to". For ETristate nothing is appended, so
					// the entry ends at "to"; enum-like values show their text followed by the
					// converted value in brackets.
					if (Domain.BaseModel.IsType<EPrivonexDate>(aData)) { _LogSBRemark.Append($"{Domain.Common.EPrivonexDateExpand.ToDateTime(aData.ToInt64()).ToTimeFormat()}"); }
					else if (Domain.BaseModel.IsType<ETristate>(aData)) { }
					else if (Domain.BaseModel.IsType<EGender>(aData) || Domain.BaseModel.IsType<EBoolean>(aData)||Domain.BaseModel.IsType<EJCategory>(aData)||Domain.BaseModel.IsType<EType>(aData)|| Domain.BaseModel.IsType<EPause>(aData)|| Domain.BaseModel.IsType<EGrade>(aData)|| Domain.BaseModel.IsType<EUrgent>(aData)|| Domain.BaseModel.IsType<ELevel>(aData)|| Domain.BaseModel.IsType<EImportant>(aData)|| Domain.BaseModel.IsType<EDifficulty>(aData)|| Domain.BaseModel.IsType<EEdition>(aData)|| Domain.BaseModel.IsType<EUrgent>(aData)|| Domain.BaseModel.IsType<ECategory>(aData)|| Domain.BaseModel.IsType<EClass>(aData)|| Domain.BaseModel.IsType<ESource>(aData)|| Domain.BaseModel.IsType<EAction>(aData)||Domain.BaseModel.IsType<EFrom>(aData)||Domain.BaseModel.IsType<EHelpfrom>(aData)||Domain.BaseModel.IsType<EElective>(aData)) { _LogSBRemark.Append($"{_LogDece}({_ModfColumn.getColumnAfter(out _LogDece)})"); }

					else { _LogSBRemark.Append($"{aData}"); }
					
					#endregion

					#region 写入act库
					
					// Exedate comes from the row's Updatetime, which holds the shared timestamp
					// set just above.
					_DBHelper.SqlActivity(aComm,
						new JW_Activities() {AtId=aKey.AtID, Executor = aKey.Account, Uuid =updateitem.Uuid, Domain = updateitem.Domain, Owner = updateitem.Owner, Parent=updateitem.Parent, Category = updateitem.Category, Class = updateitem.Class, Action = (int)Jw.SDKV4.Xiaolu.Enums.EActionType.Saving, Remark = _LogSBRemark.ToString(), Exedate = updateitem.Updatetime });
		
					#endregion

					}

				#region 写入domain库

					var _WhereFilter = $"and Uuid in {_DBHelper.ConvertListValueToFuzzQuery(_DataList.Select(o => o.Uuid).ToList()) }";
					_DBHelper.SqlInsertString(_DataList as List<MLinks>, _UpdateColumns, _WhereFilter);
					_TreeStatus.Put(_DataList as List<MLinks>);

				#endregion

				}); 
				#endregion

				// Commit happens only when no cancel arrived during any batch; otherwise every
				// batch's writes are rolled back together.
				if (!aComm.IsCancel && _TaskResult)
				{
					_DBHelper.Commit();
					_TreeStatus.Commit();
					return true;
				}
				else
				{
					_DBHelper.Rollback();
					return false;
				}

			}
			catch (Exception ex)
			{
				// Any exception from any batch reaches this point, because Parallel.ForEach
				// rethrows it wrapped in an AggregateException, and the whole transaction is
				// undone.
				_DBHelper.Rollback();
				LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally{
				_DBHelper.ReleaseWriter();
			}
	
		}
#endif
		
	}
}
