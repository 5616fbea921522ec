/*
 * Runs batch edits, URL-parameter edits and bulk inserts on JW_SeniorAndroidMultiSupremacy rows as
 * single transactions. Each public method opens one DBHelper transaction and splits the incoming
 * UUIDs into groups by EditorConfig.TaskCount. It handles those groups with Parallel.ForEach: read
 * the rows with a UUID IN query on the shared writer, change the model, write back a fixed set of
 * columns, add a WSLog row and mark tree status. After the loop it rolls back if the command was
 * cancelled or any group threw. Otherwise it commits the database first and then the tree-status
 * factory, plus the grid index in Add. IsFind and IsRemove rewrite URL fields of a model in place.
 */
using Editor.BLL.Factory;
using Editor.DalInterface;
using Editor.Domain.Common;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorAndroidMultiSupremacy
	{
		/// <summary>
		/// 编辑App - 安卓高级复用签名
		/// </summary>
		/// <param name="aComm"></param>
		/// <param name="aKey"></param>
		/// <param name="aSelectedUuid"></param>
		/// <param name="aData"></param>
		/// <param name="aColumn"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool EditAutoApp(TaskCommand aComm, DBKey aKey, List<long> aSelectedUuid, MAndroidAuto aData, string aColumn)
		{
			// One DBHelper and its transaction are shared by every parallel group below, so all
			// row updates, log rows and tree-status marks commit or roll back together.
			var _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			// TreeEditStatusFactory gathers the UUIDs passed to CheckedUUIDs and has its own
			// Commit, which runs only after the database commit has succeeded.
			var _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aComm.IsCancel)
				{
					return false;
				}

				// Every column in the update list below except the per-slot source key and id is
				// read here, so the model carries the stored values of columns that this edit does
				// not change.
				SqlColumn[] _SelectColumns = new SqlColumn[]
				{
					new SqlColumn{ColumnName = EditorDBConfig.Database.Table_Column_UUID,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName = EditorDBConfig.Database.Table_Column_TargetUrl,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName = EditorDBConfig.Database.Table_Column_App3DownloadUrl,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName = EditorDBConfig.Database.Table_Column_App1DownloadUrl,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName = EditorDBConfig.Database.Table_Column_App2DownloadUrl,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName = EditorDBConfig.Database.Table_Column_AppLibRelations,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
				};
				// The three download URLs and AppLibRelations are always written back, because a
				// TargetUrl edit lets IsFind rewrite download URLs that must be saved in the same
				// update.
				List<string> UpdateColumns = new List<string>() { aColumn, EditorDBConfig.Database.Table_Column_App2DownloadUrl, EditorDBConfig.Database.Table_Column_App3DownloadUrl, EditorDBConfig.Database.Table_Column_App1DownloadUrl, EditorDBConfig.Database.Table_Column_AppLibRelations };
				// _Index is the slot number stored in the new AppLibRelation; for aColumn values
				// with no case below (TargetUrl, AppLibRelations) it stays 1.
				var _Index = 1;
				switch (aColumn)
				{
					// Choosing a download-URL column also adds that slot's SourceKey and SourceId
					// to the update, e.g. App2DownloadUrl adds App2SourceKey and App2SourceId and
					// sets _Index to 2.
					case EditorDBConfig.Database.Table_Column_App1DownloadUrl:
						UpdateColumns.Add(EditorDBConfig.Database.Table_Column_App1SourceKey);
						UpdateColumns.Add(EditorDBConfig.Database.Table_Column_App1SourceId);
						_Index = 1;
						break;

					case EditorDBConfig.Database.Table_Column_App2DownloadUrl:
						UpdateColumns.Add(EditorDBConfig.Database.Table_Column_App2SourceKey);
						UpdateColumns.Add(EditorDBConfig.Database.Table_Column_App2SourceId);
						_Index = 2;
						break;

					case EditorDBConfig.Database.Table_Column_App3DownloadUrl:
						UpdateColumns.Add(EditorDBConfig.Database.Table_Column_App3SourceKey);
						UpdateColumns.Add(EditorDBConfig.Database.Table_Column_App3SourceId);
						_Index = 3;
						break;
				}

				// One timestamp taken before the loop is used for every tree-status mark in this
				// run.
				var _UpdateTime = DateTime.Now;


				var _TaskTotalCount = aSelectedUuid.Count;
				var _TaskCurrentCount = 0;
				var _TaskResult = true;


				// Each group becomes one SELECT with an IN list and one parallel work item.
				var GroupBatch = TaskSplitHelper<long>.SplitCollectionsByPer(aSelectedUuid, EditorConfig.TaskCount);

				// A single AppLibRelation instance is built once and appended to every row list
				// that lacks this channel; each row serializes its own list, so the instance
				// itself is never stored.
				var _NewApplib = new AppLibRelation();

				_NewApplib.appSourceId = aData.Package.channelId;
				_NewApplib.index = _Index;
				// No ParallelOptions are given here, so the default degree of parallelism applies;
				// each group catches its own exceptions, so a failure clears _TaskResult without
				// stopping the other groups.
				Parallel.ForEach(GroupBatch, (batch) =>
				{
					try
					{
						// Cancellation is checked once per group; a group that starts after cancel
						// does no work, but its finally block still advances progress.
						if (aComm.IsCancel)
						{
							return;
						}

						// The last Select argument is true only when the table name appears in the
						// database's GetTableNames() list.
						var aUUIds = batch.ToArray();
						//获取对象
						var _Results = EditorDBRowCore.Select(_DBHelper.Writer, _SelectColumns, new List<Condition> {
							new Condition
							{
								Connector = ConditionConnector.None,
								Key = SqlPackHelper.GetColumnKey(JW_SeniorAndroidMultiSupremacy.TableName,EditorDBConfig.Database.Table_Column_UUID,SqlWhere.In),
								Op = SqlWhere.In,
								Value = aUUIds
							}
						}, _DBHelper.DBInterface.GetTableNames().Contains(JW_SeniorAndroidMultiSupremacy.TableName)
						);
						foreach (var _Result in _Results)
						{
							var _NewData = _Result.ToModel();
							switch (aColumn)
							{
								case EditorDBConfig.Database.Table_Column_AppLibRelations:
									// Missing relation JSON starts an empty list. A relation is
									// added only if none has the package's channelId, so repeated
									// runs do not duplicate it. E.g. stored
									// [{appSourceId:5,index:2}] with channelId 5 stays unchanged,
									// while channelId 7 appends an entry with index 1.
									var _AppLibRelations = Pro.Common.MyJson.Deserialize<List<AppLibRelation>>(_NewData.AppLibRelations);
									if (_AppLibRelations == null)
									{
										_AppLibRelations = new List<AppLibRelation>();
									}
									if (_AppLibRelations.Find(p => p.appSourceId == aData.Package.channelId) == null)
									{
										_AppLibRelations.Add(_NewApplib);
										_NewData.AppLibRelations = Pro.Common.MyJson.Serializer(_AppLibRelations);
									}
									break;
								case EditorDBConfig.Database.Table_Column_TargetUrl:
									// The new URL is assigned first so that IsFind's
									// find-and-replace on TargetUrl works on aData.Url rather than
									// on the stored value.
									_NewData.TargetUrl = aData.Url;
									// IsFind rewrites URLs in place, and those rewrites are
									// written by the update below together with the new target URL.
									IsFind(_NewData, UpdateColumns, EditorDBConfig.JavaScriptUrlKey);
									break;
								case EditorDBConfig.Database.Table_Column_App1DownloadUrl:
									// Each download-URL case writes the literal "{click}" and
									// copies the package's channelId and appSourceKey into the
									// same slot's SourceId and SourceKey, which the earlier switch
									// added to UpdateColumns.
									_NewData.App1DownloadUrl = "{click}";
									_NewData.App1SourceId = aData.Package.channelId;
									_NewData.App1SourceKey = aData.Package.appSourceKey;
									break;
								case EditorDBConfig.Database.Table_Column_App2DownloadUrl:
									_NewData.App2DownloadUrl = "{click}";
									_NewData.App2SourceId = aData.Package.channelId;
									_NewData.App2SourceKey = aData.Package.appSourceKey;
									break;
								case EditorDBConfig.Database.Table_Column_App3DownloadUrl:
									_NewData.App3DownloadUrl = "{click}";
									_NewData.App3SourceId = aData.Package.channelId;
									_NewData.App3SourceKey = aData.Package.appSourceKey;
									break;
							}
							// Column names are turned into model properties by prefixing
							// JWModelPropertyHead, and only those properties are written to the
							// row.
							EditorDBRowCore.UpdateData(_DBHelper.Writer, JW_SeniorAndroidMultiSupremacy.TableName, _NewData, UpdateColumns.ConvertAll(p => _NewData.GetType().GetProperty(EditorDBConfig.Database.JWModelPropertyHead + p)).ToArray());
							// The log row goes through the same writer, so it is rolled back with
							// the data if the run fails; JsonData holds the compressed JSON of the
							// whole edited model.
							Factory.WSLogFactory.AddWSLog(new WSLog
							{
								Action = LogAction.Update,
								Area = LogArea.JW_SeniorAndroidMultiSupremacy,
								Category = LogCategory.DB,
								Message = string.Format("{0}已修改", _NewData.Key),
								ModifyUser = aComm.User,
								Time = DateTime.Now,
								Target = _NewData.Key,
								JsonData = Pro.Common.MyJson.Serializer(_NewData).ToCompress()
							}, _DBHelper.Writer);
							_TreeStatus.CheckedUUIDs(_DBHelper.Writer, _NewData.UUID, _UpdateTime, aComm.User);
						}

					}
					catch (Exception ex)
					{
						// The error is logged and _TaskResult cleared, which makes the post-loop
						// check roll back the entire transaction.
						App.Logging.LogContext.GetLogger().Print.Error(ex);
						_TaskResult = false;
					}
					finally
					{
						// Progress advances by the full group size even when the group failed or
						// was skipped, so the reported count still reaches the total.
						_TaskCurrentCount = _TaskCurrentCount + batch.Count;
						aComm.UpdateProcess(_TaskTotalCount, _TaskCurrentCount);
					}
				});
				// Rows are committed only when no group failed and the command was not cancelled;
				// the database commit comes before the tree-status commit.
				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				_TreeStatus.Commit();
				return true;
			}
			catch (Exception ex)
			{
				// This catch handles failures outside the per-group handlers, such as building the
				// column lists, and rolls back everything done so far.
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error(ex);
				return false;
			}
			finally
			{
				// The writer is released on every exit path, including the early cancel return
				// before any work.
				_DBHelper.ReleaseWriter();
			}
		}

		/// <summary>
		/// Appends the configured tracking parameter to each selected row's TargetUrl, adds
		/// next-app parameters for each occupied AppLibRelations slot, and rewrites the three
		/// download URLs against the first allowed PC domain.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool AddTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
		{
			var _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			var _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aCommand.IsCancel)
				{
					return false;
				}
				SqlColumn[] _SelectColumn = new SqlColumn[]
				{
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_TargetUrl,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_UUID,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_TreeNO,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_AppLibRelations,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_App3DownloadUrl,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_App1DownloadUrl,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_App2DownloadUrl,TableName=JW_SeniorAndroidMultiSupremacy.TableName}
				};
				string[] _UpdateColumn = new string[]
				{
					EditorDBConfig.Database.Table_Column_TargetUrl,
					EditorDBConfig.Database.Table_Column_App3DownloadUrl,
					EditorDBConfig.Database.Table_Column_App1DownloadUrl,
					EditorDBConfig.Database.Table_Column_App2DownloadUrl,
					EditorDBConfig.Database.Table_Column_AppLibRelations
				};
				List<string> _ValidColumns = new List<string>() { EditorDBConfig.Database.Table_Column_TargetUrl };
				// First() throws when GetPCAllowDomain returns no domains; the outer catch then
				// rolls back and returns false before any row is touched.
				var _DefaultUrl = Factory.AllowDomainFactory.GetPCAllowDomain(aKey).First();
				// The parameter text comes from the DefaultXLPara format filled with this
				// database's key, so it differs per database.
				var _Para = string.Format(DafaultValueConfig.DefaultXLPara, aKey.Key);
				var _UpdateTime = DateTime.Now;


				var _TaskTotalCount = aUUIDs.Count;
				var _TaskCurrentCount = 0;
				var _TaskResult = true;


				var GroupBatch = Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount);
				// At most eight groups run at once here, unlike EditAutoApp and Add, which use the
				// default parallelism.
				Parallel.ForEach(GroupBatch, new ParallelOptions() { MaxDegreeOfParallelism = 8 }, (batch) =>
				{
					try
					{
						if (aCommand.IsCancel)
						{
							return;
						}
						var aUUIds = batch.ToArray();
						//获取对象
						var _Results = EditorDBRowCore.Select(_DBHelper.Writer, _SelectColumn, new List<Condition> {
							new Condition
							{
								Connector = ConditionConnector.None,
								Key = SqlPackHelper.GetColumnKey(JW_SeniorAndroidMultiSupremacy.TableName,EditorDBConfig.Database.Table_Column_UUID,SqlWhere.In),
								Op = SqlWhere.In,
								Value = aUUIds
							}
						}, _DBHelper.DBInterface.GetTableNames().Contains(JW_SeniorAndroidMultiSupremacy.TableName)
						);
						foreach (var _Result in _Results)
						{
							var _NewData = _Result.ToModel();
							// An empty TargetUrl is replaced by the default domain before
							// parameters are added, so every updated row gets a URL carrying
							// _Para.
							if (string.IsNullOrEmpty(_NewData.TargetUrl))
							{
								_NewData.TargetUrl = _DefaultUrl;
							}
							var _TargetUrl = UrlBuildUtil.BuildUrlQueryParameters(_NewData.TargetUrl, _Para);
							// Rows whose AppLibRelations is null are skipped completely: the built
							// URL is discarded and the row is not updated, logged or marked.
							if (_NewData.AppLibRelations == null)
							{
								continue;
							}
							var _AppLibRelations = Pro.Common.MyJson.Deserialize<List<AppLibRelation>>(_NewData.AppLibRelations);
							// For each slot index 1 to 3 that has a relation, a nextAppSize and
							// nextApp parameter pair for that index is appended, e.g. relations
							// with indexes 1 and 3 add two pairs and skip slot 2.
							if (!_AppLibRelations.IsNullOrEmpty())
							{
								var _AppLibRelation1 = _AppLibRelations.Find(p => p.index == 1);
								if (_AppLibRelation1 != null)
								{
									_TargetUrl = UrlBuildUtil.BuildUrlQueryParameters(_TargetUrl, "nextAppSize1={click}&nextApp1{click}", "&;");
								}
								var _AppLibRelation2 = _AppLibRelations.Find(p => p.index == 2);
								if (_AppLibRelation2 != null)
								{
									_TargetUrl = UrlBuildUtil.BuildUrlQueryParameters(_TargetUrl, "nextAppSize2={click}&nextApp2{click}", "&;");
								}
								var _AppLibRelation3 = _AppLibRelations.Find(p => p.index == 3);
								if (_AppLibRelation3 != null)
								{
									_TargetUrl = UrlBuildUtil.BuildUrlQueryParameters(_TargetUrl, "nextAppSize3={click}&nextApp3{click}", "&;");
								}
							}
							_NewData.TargetUrl = _TargetUrl;

							// An empty download URL is derived from the new TargetUrl; a non-empty
							// one is rewritten from its own value. In both cases the field changes
							// only when EditCurrentDomainUrl reports Result true.
							if (string.IsNullOrEmpty(_NewData.App1DownloadUrl))
							{

								var _URLEditResult = UrlBuildUtil.EditCurrentDomainUrl(_NewData.TargetUrl, _DefaultUrl);
								if (_URLEditResult.Result)
								{
									_NewData.App1DownloadUrl = _URLEditResult.NewValue;
								}
							}
							else
							{
								var _URLEditResult = UrlBuildUtil.EditCurrentDomainUrl(_NewData.App1DownloadUrl, _DefaultUrl);
								if (_URLEditResult.Result)
								{
									_NewData.App1DownloadUrl = _URLEditResult.NewValue;
								}
							}
							if (string.IsNullOrEmpty(_NewData.App2DownloadUrl))
							{

								var _URLEditResult = UrlBuildUtil.EditCurrentDomainUrl(_NewData.TargetUrl, _DefaultUrl);
								if (_URLEditResult.Result)
								{
									_NewData.App2DownloadUrl = _URLEditResult.NewValue;
								}
							}
							else
							{
								var _URLEditResult = UrlBuildUtil.EditCurrentDomainUrl(_NewData.App2DownloadUrl, _DefaultUrl);
								if (_URLEditResult.Result)
								{
									_NewData.App2DownloadUrl = _URLEditResult.NewValue;
								}
							}
							if (string.IsNullOrEmpty(_NewData.App3DownloadUrl))
							{

								var _URLEditResult = UrlBuildUtil.EditCurrentDomainUrl(_NewData.TargetUrl, _DefaultUrl);
								if (_URLEditResult.Result)
								{
									_NewData.App3DownloadUrl = _URLEditResult.NewValue;
								}
							}
							else
							{
								var _URLEditResult = UrlBuildUtil.EditCurrentDomainUrl(_NewData.App3DownloadUrl, _DefaultUrl);
								if (_URLEditResult.Result)
								{
									_NewData.App3DownloadUrl = _URLEditResult.NewValue;
								}
							}

							// Only TargetUrl, the three download URLs and AppLibRelations are
							// written; AppLibRelations is read here but not changed.
							EditorDBRowCore.UpdateData(_DBHelper.Writer, JW_SeniorAndroidMultiSupremacy.TableName, _NewData, Array.ConvertAll(_UpdateColumn, p => _NewData.GetType().GetProperty(EditorDBConfig.Database.JWModelPropertyHead + p)).ToArray());
							// The message records the final TargetUrl, and every log row in the
							// run shares _UpdateTime instead of taking the clock per row.
							Factory.WSLogFactory.AddWSLog(new WSLog
							{
								Action = LogAction.Update,
								Area = LogArea.JW_SeniorAndroidMultiSupremacy,
								Category = LogCategory.DB,
								DataBaseKey = aKey.Key,
								DataBaseName = aKey.Name,
								Message = string.Format("{0}已修改，当前Url为{1}", _NewData.Key, _NewData.TargetUrl),
								ModifyUser = aCommand.User,
								Time = _UpdateTime,
								Target = _NewData.Key,
								JsonData = Pro.Common.MyJson.Serializer(_NewData).ToCompress()
							}, _DBHelper.Writer);
							_TreeStatus.CheckedUUIDs(_DBHelper.Writer, _NewData.UUID, _UpdateTime, aCommand.User);
						}
					}
					catch (Exception ex)
					{
						App.Logging.LogContext.GetLogger().Print.Error(ex);
						_TaskResult = false;
					}
					finally
					{
						_TaskCurrentCount = _TaskCurrentCount + batch.Count;
						aCommand.UpdateProcess(_TaskTotalCount, _TaskCurrentCount);
					}
				});

				// As in EditAutoApp, one failed group or a cancel discards every group's changes.
				if (aCommand.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				_TreeStatus.Commit();
				return true;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error("安卓高级复用批量添加Js参数异常：", ex);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}

		/// <summary>
		/// Rewrites URL fields of _NewData in place, one field for each known column name in aKeys,
		/// using FindAndReplace with aKey. It skips a download-URL slot when AppLibRelations holds
		/// a relation with that slot's index. It returns true if any field was replaced; unknown
		/// keys are ignored. Exceptions are logged and yield false, but edits made before the
		/// exception stay on the model.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsFind(MSeniorAndroidMultiSupremacy _NewData, List<string> aKeys, string aKey)
		{
			try
			{
				var _Result = false;
				if (_NewData == null)
				{
					return false;
				}
				// The relation list is parsed once and may be null; the slot checks below test for
				// null before searching it.
				var _AppLibRelations = Pro.Common.MyJson.Deserialize<List<AppLibRelation>>(_NewData.AppLibRelations);
				foreach (var _Key in aKeys)
				{
					switch (_Key)
					{
						case EditorDBConfig.Database.Table_Column_TargetUrl:
							
							var _URLEditResult = UrlBuildUtil.FindAndReplace(_NewData.TargetUrl, aKey);
							if (!_URLEditResult.Result)
							{
								// Inside the switch, continue and break both move on to the next
								// key; continue only skips the assignment and the _Result update.
								continue;
							}
							_NewData.TargetUrl = _URLEditResult.NewValue;
							_Result = true;
							break;
						case EditorDBConfig.Database.Table_Column_App1DownloadUrl:
							// A slot with an AppLibRelation for index 1 is left alone, so its
							// download URL is not searched.
							if (_AppLibRelations != null && _AppLibRelations.Find(p => p.index == 1) != null)
							{
								continue;
							}
							var _URLEditResult1 = UrlBuildUtil.FindAndReplace(_NewData.App1DownloadUrl, aKey);
							if (!_URLEditResult1.Result)
							{
								continue;
							}
							_NewData.App1DownloadUrl = _URLEditResult1.NewValue;
							_Result = true;
							break;

						case EditorDBConfig.Database.Table_Column_App2DownloadUrl:
							if (_AppLibRelations != null && _AppLibRelations.Find(p => p.index == 2) != null)
							{
								continue;
							}
							var _URLEditResult2 = UrlBuildUtil.FindAndReplace(_NewData.App2DownloadUrl, aKey);
							if (!_URLEditResult2.Result)
							{
								continue;
							}
							_NewData.App2DownloadUrl = _URLEditResult2.NewValue;
							_Result = true;
							break;

						case EditorDBConfig.Database.Table_Column_App3DownloadUrl:
							if (_AppLibRelations != null && _AppLibRelations.Find(p => p.index == 3) != null)
							{
								continue;
							}
							var _URLEditResult3 = UrlBuildUtil.FindAndReplace(_NewData.App3DownloadUrl, aKey);
							if (!_URLEditResult3.Result)
							{
								continue;
							}
							_NewData.App3DownloadUrl = _URLEditResult3.NewValue;
							_Result = true;
							break;

						default:
							continue;
					}

				}
				return _Result;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error("安卓高级复用添加Js参数异常：", ex);
				return false;
			}
		}

		/// <summary>
		/// Strips query parameters from TargetUrl and the three download URLs of each selected row,
		/// then writes those four columns back together with CheckedTime, Name and AppLibRelations
		/// as they were read.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool DelTrackPara(TaskCommand aCommand, DBKey aKey, List<long> aUUIDs)
		{
			var _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			var _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aCommand.IsCancel)
				{
					return false;
				}
				SqlColumn[] _SelectColumn = new SqlColumn[]
				{
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_TargetUrl,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_App1DownloadUrl,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_App2DownloadUrl,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_App3DownloadUrl,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_UUID,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_AppLibRelations ,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_CheckedTime,TableName=JW_SeniorAndroidMultiSupremacy.TableName},
					new SqlColumn{ColumnName=EditorDBConfig.Database.Table_Column_Name,TableName=JW_SeniorAndroidMultiSupremacy.TableName}
				};
				string[] _UpdateColumn = new string[]
				{
					EditorDBConfig.Database.Table_Column_TargetUrl,
					EditorDBConfig.Database.Table_Column_App1DownloadUrl,
					EditorDBConfig.Database.Table_Column_App2DownloadUrl,
					EditorDBConfig.Database.Table_Column_App3DownloadUrl,
					EditorDBConfig.Database.Table_Column_CheckedTime,
					EditorDBConfig.Database.Table_Column_Name,
					EditorDBConfig.Database.Table_Column_AppLibRelations
				};
				List<string> _ValidColumns = new List<string>() { EditorDBConfig.Database.Table_Column_TargetUrl, EditorDBConfig.Database.Table_Column_App1DownloadUrl, EditorDBConfig.Database.Table_Column_App2DownloadUrl, EditorDBConfig.Database.Table_Column_App3DownloadUrl };


				var _UpdateTime = DateTime.Now;


				var _TaskTotalCount = aUUIDs.Count;
				var _TaskCurrentCount = 0;
				var _TaskResult = true;


				var GroupBatch = TaskSplitHelper<long>.SplitCollectionsByPer(aUUIDs, EditorConfig.TaskCount);
				Parallel.ForEach(GroupBatch, new ParallelOptions() { MaxDegreeOfParallelism = 8 }, (batch) =>
				{

					try
					{
						if (aCommand.IsCancel)
						{
							return;
						}
						var aUUIds = batch.ToArray();
						//获取对象
						var _Results = EditorDBRowCore.Select(_DBHelper.Writer, _SelectColumn, new List<Condition> {
							new Condition
							{
								Connector = ConditionConnector.None,
								Key = SqlPackHelper.GetColumnKey(JW_SeniorAndroidMultiSupremacy.TableName,EditorDBConfig.Database.Table_Column_UUID,SqlWhere.In),
								Op = SqlWhere.In,
								Value = aUUIds
							}
						}, _DBHelper.DBInterface.GetTableNames().Contains(JW_SeniorAndroidMultiSupremacy.TableName)
						);
						foreach (var _Result in _Results)
						{
							var _NewData = _Result.ToModel();


							// Null URLs are skipped, and a field changes only when
							// DeleteUrlQueryParameters reports Result true, so URLs without
							// parameters are written back unchanged.
							if (_NewData.TargetUrl != null)
							{

								var _URLEditResult = UrlBuildUtil.DeleteUrlQueryParameters(_NewData.TargetUrl);
								if (_URLEditResult.Result)
								{
									_NewData.TargetUrl = _URLEditResult.NewValue;
								}
							}

							if (_NewData.App1DownloadUrl != null)
							{

								var _URLEditResult = UrlBuildUtil.DeleteUrlQueryParameters(_NewData.App1DownloadUrl);
								if (_URLEditResult.Result)
								{
									_NewData.App1DownloadUrl = _URLEditResult.NewValue;
								}
							}

							if (_NewData.App2DownloadUrl != null)
							{

								var _URLEditResult = UrlBuildUtil.DeleteUrlQueryParameters(_NewData.App2DownloadUrl);
								if (_URLEditResult.Result)
								{
									_NewData.App2DownloadUrl = _URLEditResult.NewValue;
								}
							}
							if (_NewData.App3DownloadUrl != null)
							{

								var _URLEditResult = UrlBuildUtil.DeleteUrlQueryParameters(_NewData.App3DownloadUrl);
								if (_URLEditResult.Result)
								{
									_NewData.App3DownloadUrl = _URLEditResult.NewValue;
								}
							}
							// CheckedTime and Name are read in the select so that writing them
							// back keeps their stored values.
							EditorDBRowCore.UpdateData(_DBHelper.Writer, JW_SeniorAndroidMultiSupremacy.TableName, _NewData, Array.ConvertAll(_UpdateColumn, p => _NewData.GetType().GetProperty(EditorDBConfig.Database.JWModelPropertyHead + p)).ToArray());
							Factory.WSLogFactory.AddWSLog(new WSLog
							{
								Action = LogAction.Update,
								Area = LogArea.JW_SeniorAndroidMultiSupremacy,
								Category = LogCategory.DB,
								DataBaseKey = aKey.Key,
								DataBaseName = aKey.Name,
								Message = string.Format("{0}已修改", _NewData.Key),
								ModifyUser = aCommand.User,
								Time = _UpdateTime,
								Target = _NewData.Key,
								JsonData = Pro.Common.MyJson.Serializer(_NewData).ToCompress()
							}, _DBHelper.Writer);
							// Tree status is marked for each row that was read, whether or not any
							// URL actually changed.
							_TreeStatus.CheckedUUIDs(_DBHelper.Writer, _NewData.UUID, _UpdateTime, aCommand.User);
						}

					}
					catch (Exception ex)
					{
						App.Logging.LogContext.GetLogger().Print.Error(ex);
						_TaskResult = false;
					}
					finally
					{
						_TaskCurrentCount = _TaskCurrentCount + batch.Count;
						aCommand.UpdateProcess(_TaskTotalCount, _TaskCurrentCount);
					}
				});
				// Any failed group or a cancel rolls back all parameter removals.
				if (aCommand.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				}
				_DBHelper.Commit();
				_TreeStatus.Commit();
				return true;
			}
			catch (Exception ex)
			{
				_DBHelper.Rollback();
				App.Logging.LogContext.GetLogger().Print.Error("安卓高级复用批量删除Js参数异常：", ex);
				return false;
			}
			finally
			{
				_DBHelper.ReleaseWriter();
			}
		}

		/// <summary>
		/// Removes query parameters from the URL fields of _NewData named in aKeys and returns true
		/// if any field changed. If TargetUrl is null or empty, it returns false and leaves every
		/// field untouched, even download URLs that carry parameters.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool IsRemove(MSeniorAndroidMultiSupremacy _NewData, List<string> aKeys)
		{
			try
			{
				var _Result = false;
				if (_NewData == null)
				{
					return false;
				}
				if (string.IsNullOrEmpty(_NewData.TargetUrl))
				{
					return false;
				}
				foreach (var _Key in aKeys)
				{
					switch (_Key)
					{
						case EditorDBConfig.Database.Table_Column_TargetUrl:

							// For each field, the new value is applied only when the delete
							// reports Result true; exceptions are logged and yield false.
							var _URLEditResult = UrlBuildUtil.DeleteUrlQueryParameters(_NewData.TargetUrl);
							if (!_URLEditResult.Result)
							{
								continue;
							}
							_NewData.TargetUrl = _URLEditResult.NewValue;
							_Result = true;
							break;
						case EditorDBConfig.Database.Table_Column_App1DownloadUrl:
							var _URLEditResult1 = UrlBuildUtil.DeleteUrlQueryParameters(_NewData.App1DownloadUrl);
							if (!_URLEditResult1.Result)
							{
								continue;
							}
							_NewData.App1DownloadUrl = _URLEditResult1.NewValue;
							_Result = true;
							break;

						case EditorDBConfig.Database.Table_Column_App2DownloadUrl:

							var _URLEditResult2 = UrlBuildUtil.DeleteUrlQueryParameters(_NewData.App2DownloadUrl);
							if (!_URLEditResult2.Result)
							{
								continue;
							}
							_NewData.App2DownloadUrl = _URLEditResult2.NewValue;
							_Result = true;
							break;

						case EditorDBConfig.Database.Table_Column_App3DownloadUrl:

							var _URLEditResult3 = UrlBuildUtil.DeleteUrlQueryParameters(_NewData.App3DownloadUrl);
							if (!_URLEditResult3.Result)
							{
								continue;
							}
							_NewData.App3DownloadUrl = _URLEditResult3.NewValue;
							_Result = true;
							break;

						default:
							continue;
					}

				}
				return _Result;
			}
			catch (Exception ex)
			{
				App.Logging.LogContext.GetLogger().Print.Error("安卓高级复用添加Js参数异常：", ex);
				return false;
			}
		}

		/// <summary>
		///  批量添加 安卓高级复用Url
		/// </summary>
		/// <param name="aComm"></param>
		/// <param name="aKey"></param>
		/// <param name="aParents"></param>
		/// <param name="aData"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static bool Add(TaskCommand aComm, DBKey aKey, List<long> aParents, MSeniorAndroidMultiSupremacy aData)
		{
			// Add inserts rows, so it also keeps a grid index, which is committed after the
			// database and before tree status.
			var _DBHelper = new DBHelper(aKey);
			_DBHelper.BeginTransaction();
			var _GridAgent = new GridIndexFactory(aKey);
			var _TreeStatus = new TreeEditStatusFactory(aKey);
			try
			{
				if (aComm.IsCancel)
				{
					return false;
				}
				// Parent rows are read from JW_Group; their TreeNO, TreeId and Name are copied
				// into each new row.
				SqlColumn[] _ParentSelectColumns = new SqlColumn[]{
					new SqlColumn{ColumnName = EditorDBConfig.Database.Table_Column_UUID,TableName = JW_Group.TableName},
					new SqlColumn{ColumnName = EditorDBConfig.Database.Table_Column_TreeNO,TableName = JW_Group.TableName},
					new SqlColumn{ColumnName = EditorDBConfig.Database.Table_Column_TreeId,TableName = JW_Group.TableName},
					new SqlColumn{ColumnName = EditorDBConfig.Database.Table_Column_Name,TableName = JW_Group.TableName},
				};

				var _TaskTotalCount = aParents.Count;
				var _TaskCurrentCount = 0;
				var _TaskResult = true;

				var GroupBatch = Editor.Domain.Common.TaskSplitHelper<long>.SplitCollectionsByPer(aParents, EditorConfig.TaskCount);
				Parallel.ForEach(GroupBatch, (batch) =>
				{
					try
					{
						// Unlike the edit methods, a cancel here also clears _TaskResult; either
						// way the post-loop check rolls back.
						if (aComm.IsCancel)
						{
							_TaskResult = false;
							return;
						}
						var aUUIds = batch.ToArray();
						//获取父级对象
						var _Results = EditorDBRowCore.Select(_DBHelper.Writer, _ParentSelectColumns, new List<Condition> {
							new Condition
							{
								Connector = ConditionConnector.None,
								Key = SqlPackHelper.GetColumnKey(JW_Group.TableName,EditorDBConfig.Database.Table_Column_UUID,SqlWhere.In),
								Op = SqlWhere.In,
								Value = aUUIds
							}
						}, _DBHelper.DBInterface.GetTableNames().Contains(JW_Group.TableName)
						);
						foreach (var _Result in _Results)
						{
							var _ParentData = _Result.ToModel();
							// Each parent gets its own clone of aData, so the tree and name fields
							// set below never leak between parents or parallel groups.
							var _NewData = aData.Clone();
							_NewData.TreeNO = _ParentData.TreeNO;
							_NewData.TreeId = _ParentData.TreeId;
							// With no Para the name uses the StateNewName format filled with the
							// parent name; otherwise it is parent name, underscore, Para, e.g.
							// parent "Home" with Para 3 gives "Home_3".
							_NewData.Name = aComm.Para == null ? string.Format(EditorDBConfig.StateNewName, _ParentData.Name) : string.Format("{0}_{1}", _ParentData.Name, (object)aComm.Para);

							EditorDBRowCore.InsertData(_DBHelper.Writer, JW_SeniorAndroidMultiSupremacy.TableName, _NewData, typeof(MSeniorAndroidMultiSupremacy));
							Factory.WSLogFactory.AddWSLog(new WSLog
							{
								Action = LogAction.Add,
								Area = LogArea.JW_SeniorAndroidMultiSupremacy,
								Category = LogCategory.DB,
								DataBaseKey = aKey.Key,
								DataBaseName = aKey.Name,
								Message = string.Format("已添加{0}", _NewData.Key),
								ModifyUser = aComm.User,
								Time = DateTime.Now,
								Target = _NewData.Key,
								JsonData = Pro.Common.MyJson.Serializer(_NewData).ToCompress()
							}, _DBHelper.Writer);

							// The grid index entry is added on the same writer right after the row
							// insert and log.
							_GridAgent.Insert(_DBHelper.Writer, _NewData);
							// The mark uses ParentUUID and CreateTime carried over from the clone
							// of aData; neither is set from the parent row in this loop.
							_TreeStatus.CheckedUUIDs(_DBHelper.Writer, _NewData.ParentUUID, _NewData.CreateTime, aComm.User);
						}
					}
					catch (Exception ex)
					{
						App.Logging.LogContext.GetLogger().Print.Error(ex);
						_TaskResult = false;
					}
					finally
					{
						_TaskCurrentCount = _TaskCurrentCount + batch.Count;
						aComm.UpdateProcess(_TaskTotalCount, _TaskCurrentCount);
					}
				});
				// A cancel or failed group discards all inserts, their logs and grid entries in
				// this transaction.
				if (aComm.IsCancel || !_TaskResult)
				{
					_DBHelper.Rollback();
					return false;
				}
				// The database commit comes first, then the grid index, then tree status, so
				// neither factory commits unless the rows are saved.
				_DBHelper.Commit();
				_GridAgent.Commit();
				_TreeStatus.Commit();
				return true;
			}
			catch (Exception ex)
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

	}
}
