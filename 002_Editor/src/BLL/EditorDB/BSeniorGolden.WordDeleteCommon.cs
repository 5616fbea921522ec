using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Prilarix.Common;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Editor.Domain.Config;
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorGolden
    {
		/// <summary>
		/// Empties each requested field that has text and returns true only if at least one field
		/// changed. Names that match no field are ignored.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			private static bool ClearColumns(MSeniorGolden aItem, WordDeleteEditModel aModel)
			{
			bool ed = false;
			try
			{
			foreach (var item in aModel.Coloums)
			{
			switch ((item))
			{
			case (nameof(JW_SeniorGolden.Title)):
			if (!string.IsNullOrEmpty(aItem.Title)) { aItem.Title = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.DescText)):
			if (!string.IsNullOrEmpty(aItem.DescText)) { aItem.DescText = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.ShowUrl)):
			if (!string.IsNullOrEmpty(aItem.ShowUrl)) { aItem.ShowUrl = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.TargetUrl)):
			if (!string.IsNullOrEmpty(aItem.TargetUrl)) { aItem.TargetUrl = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.H11)):
			if (!string.IsNullOrEmpty(aItem.H11)) { aItem.H11 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.H12)):
			if (!string.IsNullOrEmpty(aItem.H12)) { aItem.H12 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.H13)):
			if (!string.IsNullOrEmpty(aItem.H13)) { aItem.H13 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathText11)):
			if (!string.IsNullOrEmpty(aItem.SubpathText11)) { aItem.SubpathText11 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathText12)):
			if (!string.IsNullOrEmpty(aItem.SubpathText12)) { aItem.SubpathText12 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathText13)):
			if (!string.IsNullOrEmpty(aItem.SubpathText13)) { aItem.SubpathText13 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathText21)):
			if (!string.IsNullOrEmpty(aItem.SubpathText21)) { aItem.SubpathText21 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathText22)):
			if (!string.IsNullOrEmpty(aItem.SubpathText22)) { aItem.SubpathText22 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathText23)):
			if (!string.IsNullOrEmpty(aItem.SubpathText23)) { aItem.SubpathText23 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathText31)):
			if (!string.IsNullOrEmpty(aItem.SubpathText31)) { aItem.SubpathText31 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathText32)):
			if (!string.IsNullOrEmpty(aItem.SubpathText32)) { aItem.SubpathText32 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathText33)):
			if (!string.IsNullOrEmpty(aItem.SubpathText33)) { aItem.SubpathText33 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathUrl11)):
			if (!string.IsNullOrEmpty(aItem.SubpathUrl11)) { aItem.SubpathUrl11 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathUrl12)):
			if (!string.IsNullOrEmpty(aItem.SubpathUrl12)) { aItem.SubpathUrl12 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathUrl13)):
			if (!string.IsNullOrEmpty(aItem.SubpathUrl13)) { aItem.SubpathUrl13 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathUrl21)):
			if (!string.IsNullOrEmpty(aItem.SubpathUrl21)) { aItem.SubpathUrl21 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathUrl22)):
			if (!string.IsNullOrEmpty(aItem.SubpathUrl22)) { aItem.SubpathUrl22 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathUrl23)):
			if (!string.IsNullOrEmpty(aItem.SubpathUrl23)) { aItem.SubpathUrl23 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathUrl31)):
			if (!string.IsNullOrEmpty(aItem.SubpathUrl31)) { aItem.SubpathUrl31 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathUrl32)):
			if (!string.IsNullOrEmpty(aItem.SubpathUrl32)) { aItem.SubpathUrl32 = ""; ed = true; }
			break;
			case (nameof(JW_SeniorGolden.SubpathUrl33)):
			if (!string.IsNullOrEmpty(aItem.SubpathUrl33)) { aItem.SubpathUrl33 = ""; ed = true; }
			break;
			default:
			break;
			}
			}
			}
			catch (Exception eb)
			{
			// On an exception the fields cleared so far stay cleared, and the method still reports
			// whether any changed.
			App.Logging.LogContext.GetLogger().Print.Error(eb);
			}
			return ed;
			}
#if BSENIORGOLDEN_UPDATENAME_UPDATEDATE // WordCommon over an object mapper (DBHelper.Find/Update/Insert, IEditData, EditStatus, GridIndexFactory.Grid) and columns UpdateName/UpdateDate/UpdateAddTime that no table holds; nothing calls it
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public static Editor.Domain.Common.AdvEditResult WordCommon(
			TaskCommand aComm, 
			DBKey aKey, 
			List<long> aSelectedUuid, 
			WordCommonEditModel aData)
			{
			var _DBHelper = new DBHelper(aKey);
			
			_DBHelper.BeginTransaction();
			var _GridAgent = new GridIndexFactory(aKey);
			var _TreeStatus = new TreeEditStatusFactory(aKey);
			var _EditResult = new AdvEditResult();
			try
			{
			if (aComm.IsCancel)
			{
			_EditResult.Result = false;
			return _EditResult;
			}
			
			// Audit columns are always written together with the columns the user chose.
			var _UpdateColumns = new List<string>
				{
			nameof(JW_SeniorGolden.UpdateName),
			nameof(JW_SeniorGolden.UpdateDate),
			nameof(JW_SeniorGolden.UpdateAddTime)
				};
			_UpdateColumns.AddRange(aData.Coloums);
			
			// Captured once so every record in the batch gets the same update time.
			DateTime _UpdateTime = DateTime.Now;
			
			int _TaskTotalCount = aSelectedUuid.Count;
			int _TaskCurrentCount = 0;
			
			// Chunks only ever set this to false, so one failing record marks the whole batch
			// failed.
			bool _TaskResult = true;
			
			// Chunks run in parallel on one shared helper and transaction, so all chunks commit or
			// roll back together. A lambda `return` ends only its own chunk, not the other chunks.
			Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount), (t) =>
			{
			foreach (var uuid in t)
			{
			var select = _DBHelper.Find<MSeniorGolden>(nameof(JW_SeniorGolden.UUID), uuid);
			// A UUID that no longer exists is skipped and does not fail the batch.
			if (select == null)
			{
			continue;
			}
			// Taken before any field is cleared so the edit record can keep the previous state.
			string beforeString = select.JSONString();
			
			bool isUpdate = false;
			
			#region 编辑
			if(aComm.IsCancel){
			_TaskResult = false;
			return;
			}
			switch (aData.Method)
			{
			case EditMethod.Table:
			case EditMethod.Url:
			case EditMethod.Page:
			case EditMethod.Share:
			// These four methods are expected to carry a WordDeleteEditModel. A failed cast throws
			// out of Parallel.ForEach and reaches the outer catch, which rolls back.
			isUpdate = ClearColumns(select, (WordDeleteEditModel)aData);
			break;
			default:
			break;
			}
			#endregion
			#region 更新
			// Records where nothing was cleared are not written, and no edit record or backup is
			// made for them.
			if (isUpdate)
			{
			if (aData.NeedBackup)
			{
			// Backup path: the record is updated under its own UUID, then rebuilt from
			// beforeString as an Original row under the grid-issued UUID and inserted. The
			// pre-edit state survives as a separate row.
			_GridAgent.Grid.Move(uuid, (address, aGridData) =>
			{
			if(aComm.IsCancel){
			_TaskResult = false;
			return;
			}
			var gridaresult = _DBHelper.Update(select, _UpdateColumns);
			if(gridaresult)
			{
			aGridData.Status = EditStatus.Edited;
			aGridData.UpdateUUID = uuid;
			aGridData.UpdateTime = _UpdateTime;
			
			long newUUID = Convert.ToInt64(aGridData.UUID);
			
			IEditData.Parser(select, newUUID, EditStatus.Original, _UpdateTime, beforeString);
			
			_DBHelper.Insert(select);
			}
			else{
			_TaskResult = false;
			}
			});
			}
			else
			{
			if(aComm.IsCancel){
			_TaskResult = false;
			return;
			}
			var result = _DBHelper.Update(select, _UpdateColumns);
			if(result)
			{
			IEditData.Parser(select, uuid, EditStatus.Edited, _UpdateTime, beforeString);
			
			_DBHelper.Update(select);
			}
			else{
			_TaskResult = false;
			}
			}
			}
			#endregion
			}
			});
			
			// Cancellation is checked again after the loop because a chunk that saw it only left
			// its own loop. A failure in any chunk rolls back every record in the batch.
			if (aComm.IsCancel || !_TaskResult)
			{
			_DBHelper.Rollback();
			_EditResult.Result = false;
			return _EditResult;
			}
			
			// The database commits first. The grid and tree status are committed only after the
			// data is durable, and the grid only when backups were made.
			_DBHelper.Commit();
			
			if (aData.NeedBackup)
			{
			_GridAgent.Commit();
			}
			_TreeStatus.Commit();
			
			_EditResult.Result = true;
			
			return _EditResult;
			}
			catch (Exception ec)
			{
			_DBHelper.Rollback();
			
			App.Logging.LogContext.GetLogger().Print.Error(ec);
			
			_EditResult.Result = false;
			return _EditResult;
			}
			finally
			{
			// Runs on every exit path, including cancel and failure, so the writer is always
			// released.
			_DBHelper.ReleaseWriter();
			}
			}
#endif
	}
}
