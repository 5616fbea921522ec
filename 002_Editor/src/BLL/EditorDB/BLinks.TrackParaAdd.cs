using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.SQL.Model;
using Prilarix.Common;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Threading.Tasks;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BLinks
    {
        /// <summary>
        /// Adds tracking parameters to the URL columns of the given links in one transaction.
        /// Returns true only if nothing was cancelled and every batch succeeded. An empty id list
        /// commits an empty transaction and returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
        {
			AddTrackParaScope scope = new AddTrackParaScope();
			scope.aCommand = aCommand;
			scope.aKey = aKey;
			scope._DBHelper = new DBHelper(scope.aKey);
			scope._DBHelper.BeginTransaction();
			scope._TreeStatus = new TreeEditStatusFactory(scope.aKey);
			try
			{
				// A cancel at this point returns false without calling Rollback. The transaction
				// opened above is left uncommitted, and ReleaseWriter still runs in finally.
				if (scope.aCommand.IsCancel)
				{
					return false;
				}
				// Thirteen columns are written back: the ten URLs plus LastUpdateTime, Tag and LocalStatus.
				// Only the ten URL columns in _ValidColumns are edited.
				scope._UpdateColumn = new string[]
				{
					CLinks.Url1,
					CLinks.Url2,
					CLinks.Url3,
					CLinks.Url4,
					CLinks.Url5,
					CLinks.Url6,
					CLinks.Url7,
					CLinks.Url8,
					CLinks.Url9,
					CLinks.Url10,
					CLinks.LastUpdateTime,
					CLinks.Tag,
					CLinks.LocalStatus
				};
				scope._ValidColumns = new List<string>
				{
					CLinks.Url1,
					CLinks.Url2,
					CLinks.Url3,
					CLinks.Url4,
					CLinks.Url5,
					CLinks.Url6,
					CLinks.Url7,
					CLinks.Url8,
					CLinks.Url9,
					CLinks.Url10
				};
				// Only the first entry of each allow-domain list is read, so each list must hold
				// at least one entry or indexing throws. That throw lands in the catch, which
				// rolls back and returns false.
				string allowDomain = AllowDomainFactory.GetPCAllowDomain(scope.aKey)[0];
				string allowDomain2 = AllowDomainFactory.GetMobileAllowDomain(scope.aKey)[0];
				// The same format produces the PC parameter (argument 1) and the mobile parameter
				// (argument 2), both keyed by the database key.
				scope._PCPara = string.Format(DafaultValueConfig.DefaultXLPara, scope.aKey.Key, 1);
				scope._MPara = string.Format(DafaultValueConfig.DefaultXLPara, scope.aKey.Key, 2);
				scope._UpdateTime = DateTime.Now;
				// The total equals the number of link ids, not the number of batches. Progress is
				// counted per link.
				scope._TaskTotalCount = aUUIDs.Count;
				scope._TaskCurrentCount = 0;
				scope._TaskResult = true;
				ParallelOptions parallelOptions = new ParallelOptions();
				parallelOptions.MaxDegreeOfParallelism = 8;
				// Batches run in parallel with at most 8 workers. Each batch calls
				// scope.ProcessValidLinks, which shares one scope and so one DBHelper transaction,
				// one _TaskResult flag and one progress counter. With 100 ids and a batch size of
				// 30, this gives four batches of 30, 30, 30 and 10.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), parallelOptions, new Action<List<long>>(scope.ProcessValidLinks));
				// Cancel and failure are checked only after every batch has finished. One failing
				// batch clears _TaskResult, and then the whole transaction is rolled back,
				// including the work of batches that succeeded.
				if (scope.aCommand.IsCancel || !scope._TaskResult)
				{
					scope._DBHelper.Rollback();
					return false;
				}
				scope._DBHelper.Commit();
				// The tree edit status is committed only after the database commit succeeds, so it
				// never records edits that were rolled back.
				scope._TreeStatus.Commit();
				return true;
			}
			catch (Exception e)
			{
				scope._DBHelper.Rollback();
				LogContext.GetLogger().Print.Error("BLinks Err: ", e);
				return false;
			}
			finally
			{
				// The writer is released on every path, including the early cancel return and the
				// catch. Without this, later edits to the same database would be blocked.
				scope._DBHelper.ReleaseWriter();
			}
        }

		/// <summary>
		/// Adds aPara to each listed URL column of aData, in place. Returns true if at least one
		/// column changed. Returns false for null data, when no column changed, or on any
		/// exception. Changes made before an exception stay on aData. aOldPara is not used. Column
		/// names that match none of Url1 to Url10 are skipped.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool ReplaceLinkUrls(MLinks aData, List<string> aColumns, string aPara, string aOldPara)
		{
			try
			{
				bool result = false;
				if (aData == null)
				{
					return false;
				}
				foreach (string index in aColumns)
				{
					URLEditResult uRLEditResult;
					if (index == CLinks.Url1)
					{
						uRLEditResult = UrlParameterEditor.AddUrlParameter(aData.Url1, aPara);
						if (uRLEditResult.Result)
						{
							aData.Url1 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url2)
					{
						uRLEditResult = UrlParameterEditor.AddUrlParameter(aData.Url2, aPara);
						if (uRLEditResult.Result)
						{
							aData.Url2 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url3)
					{
						uRLEditResult = UrlParameterEditor.AddUrlParameter(aData.Url3, aPara);
						if (uRLEditResult.Result)
						{
							aData.Url3 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url4)
					{
						uRLEditResult = UrlParameterEditor.AddUrlParameter(aData.Url4, aPara);
						if (uRLEditResult.Result)
						{
							aData.Url4 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url5)
					{
						uRLEditResult = UrlParameterEditor.AddUrlParameter(aData.Url5, aPara);
						if (uRLEditResult.Result)
						{
							aData.Url5 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url6)
					{
						uRLEditResult = UrlParameterEditor.AddUrlParameter(aData.Url6, aPara);
						if (uRLEditResult.Result)
						{
							aData.Url6 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url7)
					{
						uRLEditResult = UrlParameterEditor.AddUrlParameter(aData.Url7, aPara);
						if (uRLEditResult.Result)
						{
							aData.Url7 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url8)
					{
						uRLEditResult = UrlParameterEditor.AddUrlParameter(aData.Url8, aPara);
						if (uRLEditResult.Result)
						{
							aData.Url8 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url9)
					{
						uRLEditResult = UrlParameterEditor.AddUrlParameter(aData.Url9, aPara);
						if (uRLEditResult.Result)
						{
							aData.Url9 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url10)
					{
						uRLEditResult = UrlParameterEditor.AddUrlParameter(aData.Url10, aPara);
						if (uRLEditResult.Result)
						{
							aData.Url10 = uRLEditResult.NewValue;
							result = true;
						}
					}
				}
				return result;
			}
			catch (Exception e)
			{
				LogContext.GetLogger().Print.Error("BLL Error", e);
				return false;
			}
		}

		/// <summary>
		/// Removes tracking parameters from the given links. It follows the same transaction,
		/// parallel batching and rollback rules as AddTrackPara, but needs no allow domains or
		/// parameter strings.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
		{
			DelTrackParaScope scope = new DelTrackParaScope();
			scope.aCommand = aCommand;
			scope.aKey = aKey;
			scope._DBHelper = new DBHelper(scope.aKey);
			scope._DBHelper.BeginTransaction();
			scope._TreeStatus = new TreeEditStatusFactory(scope.aKey);
			try
			{
				if (scope.aCommand.IsCancel)
				{
					return false;
				}
				scope._UpdateColumn = new string[]
				{
					CLinks.Url1,
					CLinks.Url2,
					CLinks.Url3,
					CLinks.Url4,
					CLinks.Url5,
					CLinks.Url6,
					CLinks.Url7,
					CLinks.Url8,
					CLinks.Url9,
					CLinks.Url10,
					CLinks.LastUpdateTime,
					CLinks.Tag,
					CLinks.LocalStatus
				};
				scope._ValidColumns = new List<string>
				{
					CLinks.Url1,
					CLinks.Url2,
					CLinks.Url3,
					CLinks.Url4,
					CLinks.Url5,
					CLinks.Url6,
					CLinks.Url7,
					CLinks.Url8,
					CLinks.Url9,
					CLinks.Url10
				};
				scope._UpdateTime = DateTime.Now;
				scope._TaskTotalCount = aUUIDs.Count;
				scope._TaskCurrentCount = 0;
				scope._TaskResult = true;
				ParallelOptions parallelOptions = new ParallelOptions();
				parallelOptions.MaxDegreeOfParallelism = 8;
				// Each batch runs scope.SyncLocalStatus on the shared scope and its single
				// transaction.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount), parallelOptions, new Action<List<long>>(scope.SyncLocalStatus));
				if (scope.aCommand.IsCancel || !scope._TaskResult)
				{
					scope._DBHelper.Rollback();
					return false;
				}
				scope._DBHelper.Commit();
				scope._TreeStatus.Commit();
				return true;
			}
			catch (Exception e)
			{
				scope._DBHelper.Rollback();
				LogContext.GetLogger().Print.Error("BLinks Err: ", e);
				return false;
			}
			finally
			{
				scope._DBHelper.ReleaseWriter();
			}
        }

		/// <summary>
		/// Removes the tracking parameter from each listed URL column of aData, in place. The
		/// return rules match ReplaceLinkUrls: true only if some column changed, and false for null
		/// data or on an exception.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static bool ClearLinkUrls(MLinks aData, List<string> aColumns)
		{
			try
			{
				bool result = false;
				if (aData == null)
				{
					return false;
				}
				foreach (string index in aColumns)
				{
					URLEditResult uRLEditResult;
					if (index == CLinks.Url1)
					{
						uRLEditResult = UrlParameterEditor.RemoveUrlParameter(aData.Url1);
						if (uRLEditResult.Result)
						{
							aData.Url1 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url2)
					{
						uRLEditResult = UrlParameterEditor.RemoveUrlParameter(aData.Url2);
						if (uRLEditResult.Result)
						{
							aData.Url2 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url3)
					{
						uRLEditResult = UrlParameterEditor.RemoveUrlParameter(aData.Url3);
						if (uRLEditResult.Result)
						{
							aData.Url3 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url4)
					{
						uRLEditResult = UrlParameterEditor.RemoveUrlParameter(aData.Url4);
						if (uRLEditResult.Result)
						{
							aData.Url4 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url5)
					{
						uRLEditResult = UrlParameterEditor.RemoveUrlParameter(aData.Url5);
						if (uRLEditResult.Result)
						{
							aData.Url5 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url6)
					{
						uRLEditResult = UrlParameterEditor.RemoveUrlParameter(aData.Url6);
						if (uRLEditResult.Result)
						{
							aData.Url6 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url7)
					{
						uRLEditResult = UrlParameterEditor.RemoveUrlParameter(aData.Url7);
						if (uRLEditResult.Result)
						{
							aData.Url7 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url8)
					{
						uRLEditResult = UrlParameterEditor.RemoveUrlParameter(aData.Url8);
						if (uRLEditResult.Result)
						{
							aData.Url8 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url9)
					{
						uRLEditResult = UrlParameterEditor.RemoveUrlParameter(aData.Url9);
						if (uRLEditResult.Result)
						{
							aData.Url9 = uRLEditResult.NewValue;
							result = true;
						}
					}
					else if (index == CLinks.Url10)
					{
						uRLEditResult = UrlParameterEditor.RemoveUrlParameter(aData.Url10);
						if (uRLEditResult.Result)
						{
							aData.Url10 = uRLEditResult.NewValue;
							result = true;
						}
					}
				}
				return result;
			}
			catch (Exception e)
			{
				LogContext.GetLogger().Print.Error("BLL Error", e);
				return false;
			}
		}

#if LINKS_TASK_SCOPES // Add: reads group columns (TXTContext, SpecialActions, ERecords) no table has
		/// <summary>
		/// Adds aData as a link under every group in aParents, in one transaction. The grid index
		/// and the tree status are committed only after the database commit.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MLinks aData)
		{
			AddLinkScope scope = new AddLinkScope();
			scope.aComm = aComm;
			scope.aData = aData;
			scope.aKey = aKey;
			scope._DBHelper = new DBHelper(scope.aKey);
			scope._DBHelper.BeginTransaction();
			scope._GridAgent = new GridIndexFactory(scope.aKey);
			scope._TreeStatus = new TreeEditStatusFactory(scope.aKey);
			try
			{
				if (scope.aComm.IsCancel)
				{
					return false;
				}
				// These are the group columns read for each parent: UUID, TXTContext,
				// SpecialActions and ERecords.
				scope._ParentSelectColumns = new SqlColumn[]
				{
					new SqlColumn
					{
						ColumnName = JW_Group.FildUUID,
						TableName = JW_Group.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_Group.FildTXTContext,
						TableName = JW_Group.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_Group.FildSpecialActions,
						TableName = JW_Group.TableName
					},
					new SqlColumn
					{
						ColumnName = JW_Group.FildERecords,
						TableName = JW_Group.TableName
					}
				};
				scope._TaskTotalCount = aParents.Count;
				scope._TaskCurrentCount = 0;
				scope._TaskResult = true;
				// No ParallelOptions are passed here, so the degree of parallelism is not capped
				// at 8 as it is in the track-parameter methods. All workers share one scope and
				// one transaction.
				Parallel.ForEach(TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount), new Action<List<long>>(scope.CopyLinksToGroups));
				if (scope.aComm.IsCancel || !scope._TaskResult)
				{
					scope._DBHelper.Rollback();
					return false;
				}
				scope._DBHelper.Commit();
				// The grid index is committed before the tree status. Both are committed only once
				// the database commit has returned.
				scope._GridAgent.Commit();
				scope._TreeStatus.Commit();
				return true;
			}
			catch (Exception ex)
			{
				scope._DBHelper.Rollback();
				LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally
			{
				scope._DBHelper.ReleaseWriter();
			}
		}
#endif
	}
}
