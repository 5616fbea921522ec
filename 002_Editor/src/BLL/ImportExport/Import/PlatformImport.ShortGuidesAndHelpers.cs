/*
 * Imports short guide and mobile short sublink rows under a target group, remaps source negative
 * word and tab references to the import target, and drives the plan, group and keyword import
 * entry points. The row imports share the task's cancel flag: when one short guides row fails,
 * LoadShortGuides sets the flag, and each later row import returns an empty report without
 * writing. Each row import fills defaults and binds the row to the target group's plan and group
 * keys. It then stores validation errors as JSON in LocalStatus, runs a prepared insert, and
 * registers the row with the grid index and tree status collectors. ImportGroup and ImportKeyword
 * wrap per-parent imports in one transaction, rerun duplicate checks for the UUID sets gathered
 * during import, and save new negative words. They commit the database before the collectors and
 * roll back on failure or cancel. The negativeWordMap, mainTabs and pendingTabs caches live on the
 * instance and persist across calls.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;

using App.Logging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.Common.StringCache;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Error;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

using Prilarix.Common;

namespace Editor.BLL.ImportExport.Import
{
    public partial class PlatformImport
    {
        /// <summary>
        /// Writes one mobile short sublink row through the caller's prepared insert command and
        /// returns a report. isError is false both on success and when the row is skipped because
        /// the task is canceled, so the report alone does not tell these apart. Exceptions are
        /// logged and returned as an error report instead of being thrown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ImportMobileShortSublinks(DbCommand aAddShortSublinksCommand, MGroup aEPlanModel, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, MMobileShortSublinks aETAddShortSublinksModel)
        {
            ImportReportModel aImportReport = new ImportReportModel();
            aImportReport.DataType = EDataType.MobileShortSublink;
            aImportReport.isError = false;
            try
            {
                // The cancel check comes before any change, so a canceled task leaves both the
                // model and the database untouched.
                if (taskCommand.IsCancel)
                {
                    return aImportReport;
                }

                // Defaults are applied first so that the plan and group assignments after them
                // take precedence; UpdateRepeat and UpdateBak then run on a model already bound to
                // the target group.
                BMobileShortSublinks.SetAddDefault(taskCommand.Key, aETAddShortSublinksModel);
                // The group's PlanUUID and PlanID become the row's plan keys, and the group's own
                // UUID and ID become its group keys; aEPlanModel is an MGroup despite its name.
                aETAddShortSublinksModel.PlanUUID = aEPlanModel.PlanUUID;
                aETAddShortSublinksModel.PlanID = aEPlanModel.PlanID;
                aETAddShortSublinksModel.GroupUUID = aEPlanModel.UUID;
                aETAddShortSublinksModel.GroupID = aEPlanModel.ID;
                BMobileShortSublinks.UpdateRepeat(aETAddShortSublinksModel);

                BMobileShortSublinks.UpdateBak(aETAddShortSublinksModel);

                // Each validation result is reduced to a column name and error code pair, so two
                // errors on one column give two entries.
                List<ValidResult> validError = BMobileShortSublinks.ToValid(taskCommand.Key, aETAddShortSublinksModel);
                List<LocalStatusModel> localStatusModel = null;
                if (validError != null && validError.Count > 0)
                {
                    localStatusModel = new List<LocalStatusModel>();
                    foreach (var item in validError)
                    {
                        LocalStatusModel tmpLocalStatusModel = new LocalStatusModel();
                        tmpLocalStatusModel.ColumnName = item.ColumnName;
                        tmpLocalStatusModel.ErrorCode = item.ErrorCode;
                        localStatusModel.Add(tmpLocalStatusModel);
                    }
                }
                // An empty string marks a row with no validation errors; otherwise LocalStatus
                // holds the JSON array of pairs built above.
                if (localStatusModel == null || localStatusModel.Count == 0)
                {
                    aETAddShortSublinksModel.LocalStatus = "";
                }
                else
                {
                    aETAddShortSublinksModel.LocalStatus = JsonHelper.SerializeObject(localStatusModel);
                }

                // Parameters are rebound on the same command for each row, so one prepared command
                // serves every row of a batch.
                DalFactory.EditorDB.MobileShortSublinks.SetParameter(aAddShortSublinksCommand, aETAddShortSublinksModel);
                DalFactory.EditorDB.MobileShortSublinks.ExecuteNonQuery(aAddShortSublinksCommand);

                // The dictionary is keyed by GroupUUID and used as a set, so many rows in one
                // group leave a single entry.
                importedGroupUuids[aETAddShortSublinksModel.GroupUUID] = aETAddShortSublinksModel.GroupUUID;
                // The grid and tree status registrations happen only after the insert returned, so
                // an exception above leaves the row out of both.
                aGridAgent.Add(EDataType.MobileShortSublink, aEPlanModel.UUID, aETAddShortSublinksModel.UUID);
                aTreeStatus.Add(EDataType.MobileShortSublink, aEPlanModel.UUID);

                return aImportReport;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                aImportReport.isError = true;
                aImportReport.ErrorData = CreateErrorModel(e.Message);
                return aImportReport;
            }
        }

        /// <summary>
        /// Reads every source short guides row whose GroupUUID equals id through the shared
        /// connection and imports each one under aEPlanModel, using an insert command on the
        /// database for eAppNameKeyType. A failing row sets the task cancel flag, so the remaining
        /// rows skip, but the method still returns true. It returns false only when an exception
        /// reaches this method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool LoadShortGuides(long id, MGroup aEPlanModel, DBKey eAppNameKeyType, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus)
        {
            ImportReportModel aImportReport = new ImportReportModel();
            aImportReport.DataType = EDataType.ShortGuides;
            aImportReport.isError = false;
            try
            {

                // These are the columns copied from each source row; Id and UUID are added per row
                // inside the reader callback.
                List<string> aValidColumns = new List<string>() {
            JW_ShortGuides.GroupUUID
            ,JW_ShortGuides.GroupID
            ,JW_ShortGuides.GroupName
            ,JW_ShortGuides.PlanUUID
            ,JW_ShortGuides.PlanID
            ,JW_ShortGuides.PlanName
            ,JW_ShortGuides.NameDesc
            ,JW_ShortGuides.NameDescNegativeUUIDs
            ,JW_ShortGuides.NameDescNegative
            ,JW_ShortGuides.Descript1
            ,JW_ShortGuides.Descript1DescNegativeUUIDs
            ,JW_ShortGuides.Descript1DescNegative
            };

                // Writes go to the database chosen by eAppNameKeyType, while reads go through the
                // instance's connection field.
                DBHelper conn = new DBHelper(eAppNameKeyType);
                DbCommand aWriteShortGuides_GridCommand = DalFactory.EditorDB.ShortGuides.GetInsertCommand(conn.Conn);
                // The update column set is the fixed bookkeeping columns plus the configured short
                // guides columns, and Distinct drops any configured key that repeats a fixed one.
                List<string> aValidShortGuidesColumn = new List<string>() {
                    JW_QH360OpenPlatformOffline.LastModificationTime,
                    JW_QH360OpenPlatformOffline.Version,
                    JW_QH360OpenPlatformOffline.IsDeleted ,
                };
                aValidShortGuidesColumn.AddRange(ImportUpdateColumn.QH360Column.ShortGuidesColumn.Keys.ToList());
                aValidShortGuidesColumn = aValidShortGuidesColumn.Distinct().ToList();
                DalFactory.EditorDB.ShortGuides.GetUpdateCommand(conn.Conn, 0, aValidShortGuidesColumn.ToArray());
                List<SqlWhere> aSqlWheres = new List<SqlWhere>();
                // Only source rows in the group identified by id are read.
                SqlWhere aWhere = DalFactory.EditorDB.ShortGuides.GetWhereEqual(ESqlConnectionSign.AND, JW_ShortGuides.GroupUUID, id);
                aSqlWheres.Add(aWhere);
                BShortGuides.GetDataReader(connection, aSqlWheres, null, null, aDataReader =>
                {
                    // Id and UUID are added only for this read and removed right after, so the
                    // shared list is back to its starting contents before the next row's callback.
                    aValidColumns.Add(JW_QH360OpenPlatformOffline.Id);
                    aValidColumns.Add(JW_QH360OpenPlatformOffline.UUID);
                    MShortGuides newShortGuidesModel = BShortGuides.ToByIndex(aDataReader, aValidColumns);
                    aValidColumns.Remove(JW_QH360OpenPlatformOffline.Id);
                    aValidColumns.Remove(JW_QH360OpenPlatformOffline.UUID);

                    ImportReportModel tmpImport = this.ImportShortGuides(aWriteShortGuides_GridCommand, aEPlanModel, aGridAgent, aTreeStatus, newShortGuidesModel);

                    // A failing row's report is kept and cancel is set, so each later callback's
                    // ImportShortGuides returns at once without writing.
                    if (tmpImport != null && tmpImport.isError == true)
                    {
                        aImportReport = tmpImport;
                        taskCommand.IsCancel = true;
                    }
                });

                return true;

            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Writes one short guides row, following the same steps as the mobile short sublink
        /// import. Successful rows are recorded in importedShortGuideGroups rather than
        /// importedGroupUuids. A canceled task returns a report with isError false, and an
        /// exception returns an error report built from its message.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportReportModel ImportShortGuides(DbCommand aAddWordCommand, MGroup aEPlanModel, GridIndexFactory aGridAgent, TreeEditStatusFactory aTreeStatus, MShortGuides aETAddShortGuidesModel)
        {
            ImportReportModel aImportReport = new ImportReportModel();
            aImportReport.DataType = EDataType.ShortGuides;
            aImportReport.isError = false;
            try
            {
                if (taskCommand.IsCancel)
                {
                    return aImportReport;
                }

                // As with sublinks, defaults come first so the group binding below takes
                // precedence before the repeat and backup updates.
                BShortGuides.SetAddDefault(taskCommand.Key, aETAddShortGuidesModel);
                aETAddShortGuidesModel.PlanUUID = aEPlanModel.PlanUUID;
                aETAddShortGuidesModel.PlanID = aEPlanModel.PlanID;
                aETAddShortGuidesModel.GroupUUID = aEPlanModel.UUID;
                aETAddShortGuidesModel.GroupID = aEPlanModel.ID;
                BShortGuides.UpdateRepeat(aETAddShortGuidesModel);

                BShortGuides.UpdateBak(aETAddShortGuidesModel);

                // Validation errors become column and code pairs; with none, LocalStatus is set to
                // an empty string.
                List<ValidResult> validError = BShortGuides.ToValid(taskCommand.Key, aETAddShortGuidesModel);
                List<LocalStatusModel> localStatusModel = null;
                if (validError != null && validError.Count > 0)
                {
                    localStatusModel = new List<LocalStatusModel>();
                    foreach (var item in validError)
                    {
                        LocalStatusModel tmpLocalStatusModel = new LocalStatusModel();
                        tmpLocalStatusModel.ColumnName = item.ColumnName;
                        tmpLocalStatusModel.ErrorCode = item.ErrorCode;
                        localStatusModel.Add(tmpLocalStatusModel);
                    }
                }
                if (localStatusModel == null || localStatusModel.Count == 0)
                {
                    aETAddShortGuidesModel.LocalStatus = "";
                }
                else
                {
                    aETAddShortGuidesModel.LocalStatus = JsonHelper.SerializeObject(localStatusModel);
                }

                // The caller's command is reused for every row, with parameters rebound from this
                // model.
                DalFactory.EditorDB.ShortGuides.SetParameter(aAddWordCommand, aETAddShortGuidesModel);
                DalFactory.EditorDB.ShortGuides.ExecuteNonQuery(aAddWordCommand);

                // This runs only after a successful insert, so a failed row is not counted as
                // imported for its group.
                importedShortGuideGroups[aETAddShortGuidesModel.GroupUUID] = aETAddShortGuidesModel.GroupUUID;
                aGridAgent.Add(EDataType.ShortGuides, aEPlanModel.UUID, aETAddShortGuidesModel.UUID);
                aTreeStatus.Add(EDataType.ShortGuides, aEPlanModel.UUID);

                return aImportReport;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                aImportReport.isError = true;
                aImportReport.ErrorData = CreateErrorModel(e.Message);
                return aImportReport;
            }
        }

        /// <summary>
        /// Maps a JSON array of source negative word UUIDs to target UUIDs and returns them sorted
        /// as JSON. It returns "" for null or empty input, when nothing maps, or on any exception.
        /// Cached mappings come from negativeWordMap; the rest are loaded from the source, and each
        /// non-empty word gets a target UUID from NegativeWordFactory for aImportKey. Example: with
        /// 5 cached as 105 and 9 loaded with a word that maps to 42, "[5,9]" gives "[42,105]".
        /// Source UUIDs whose row is missing or has an empty word are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetNegativeWord(string aSourceNegative, DBKey aImportKey)
        {
            try
            {
                if (string.IsNullOrEmpty(aSourceNegative))
                {
                    return "";
                }
                List<long> aNegativeList = new List<long>();
                List<long> aList = MyJson.Deserialize<List<long>>(aSourceNegative);
                if (aList != null && aList.Count > 0)
                {
                    List<long> aFindIndex = new List<long>();
                    foreach (var item in aList)
                    {
                        // UUIDs already in the cache are mapped without a query; only the others
                        // are collected for the lookup below.
                        if (negativeWordMap.ContainsKey(item))
                        {
                            aNegativeList.Add(negativeWordMap[item]);
                        }
                        else
                        {
                            aFindIndex.Add(item);
                        }
                    }
                    if (aFindIndex != null || aFindIndex.Count > 0)
                    {
                        List<MNegativeWord> aNegativeModel = BNegativeWord.GetList(connection, aFindIndex);
                        if (aNegativeModel != null && aNegativeModel.Count > 0)
                        {
                            foreach (var item in aNegativeModel)
                            {
                                if (!string.IsNullOrEmpty(item.Word))
                                {
                                    long aNewNegativeUUID = NegativeWordFactory.GetNegativeUUID(aImportKey, item.Word);
                                    aNegativeList.Add(aNewNegativeUUID);
                                    // The cache key is the loaded row's UUID, so later calls
                                    // during the same import reuse this mapping without a query.
                                    negativeWordMap[item.UUID] = aNewNegativeUUID;
                                }
                            }
                        }
                    }
                }

                if (aNegativeList.Count > 0)
                {
                    // Sorting makes the output independent of input order and of which entries
                    // were cache hits.
                    aNegativeList.Sort();
                    return JsonHelper.SerializeObject(aNegativeList);
                }
                else
                {
                    return "";
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
                return "";
            }
        }

        /// <summary>
        /// Counts the entries of a JSON array of UUIDs, for example "[3,7,8]" gives 3. A null or
        /// empty parsed list gives 0, and a parse exception is logged and also gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetNegativeCount(string aSourceNegative)
        {
            int aNegativeCount = 0;
            try
            {
                List<long> aList = JsonHelper.Deserialize<List<long>>(aSourceNegative);
                if (aList != null && aList.Count > 0)
                {
                    aNegativeCount = aList.Count;
                }
            }
            catch (Exception e)
            {
                aNegativeCount = 0;
                LogContext.GetLogger().Print.Error("GetNegativeCount", e);
            }
            return aNegativeCount;
        }

        /// <summary>
        /// 错误信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ImportErrorModel CreateErrorModel(string mesage)
        {
            // Row imports use this to turn an exception message into the Desc of their error
            // report, passed through stringReference.
            return new ImportErrorModel { Desc = stringReference.GetReference(mesage) };
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EnsurePrefix(ref string url)
        {
            try
            {
                if (!string.IsNullOrEmpty(url) && !url.StartsWith("http://") && !url.StartsWith("https://"))
                {
                    url = "http://" + url;
                }
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }
        }

        /// <summary>
        /// Computes the total used for progress: the number of plan UUIDs plus the source groups
        /// whose PlanUUID is in the list. For example, 2 plans holding 3 and 4 groups give 9.
        /// Because count is assigned only after both parts succeed, any exception, including a null
        /// list, is logged and returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetMaxCount(List<long> aPlanUuids)
        {
            int count = 0;

            try
            {
                //计划数 
                int aPlanCount = aPlanUuids.Count;

                //单元数
                int aGroupCount = 0;

                List<SqlWhere> aSqlWheres = new List<SqlWhere>();

                SqlWhere aWhereSub = DalFactory.EditorDB.Group.GetWhereContain(ESqlConnectionSign.AND, JW_Group.PlanUUID, aPlanUuids);
                aSqlWheres.Add(aWhereSub);

                aGroupCount = BGroup.GetCount(connection, aSqlWheres);
                count = aPlanCount + aGroupCount;
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error(e);
            }


            return count;
        }

        /// <summary>
        /// Maps a JSON list of source tab UUIDs to target tab UUIDs by matching tab name and
        /// returns the mapped list as JSON, or string.Empty on an exception. mainTabs holds source
        /// tabs from the shared connection and pendingTabs holds target tabs from the task's
        /// database. Each is loaded only when null or empty and reused on later calls. Source UUIDs
        /// not found in mainTabs are dropped.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string ResolveTabs(string aData)
        {
            try
            {
                List<long> aNewTabUUIDList = new List<long>();

                // This connection targets the task's database and is used both for loading target
                // tabs and for the updates and inserts below.
                DBHelper conn = new DBHelper(taskCommand.Key);

                if (mainTabs == null || mainTabs.Count == 0)
                {
                    mainTabs = BTabs.GetList(connection);
                }
                if (pendingTabs == null || pendingTabs.Count == 0)
                {
                    pendingTabs = BTabs.GetList(conn.Conn);
                }

                if (!string.IsNullOrWhiteSpace(aData))
                {
                    List<long> aLTab = MyJson.Deserialize<List<long>>(aData);
                    if (aLTab != null && aLTab.Count > 0)
                    {
                        foreach (var item in aLTab)
                        {
                            // Find returns the first match, so if names repeat, the first target
                            // tab with that name is the one mapped.
                            MTabs _tab = mainTabs.Find(a => a.UUID == item);
                            if (_tab != null)
                            {
                                MTabs newtab = pendingTabs.Find(a => a.TabsName == _tab.TabsName);
                                if (newtab != null)
                                {
                                    // Under TagColorOverDuplicate, a same-named target tab takes
                                    // the source tab's color and name in the database and in the
                                    // TabsFactory name store; otherwise its existing values are
                                    // kept.
                                    if (selectResult.Setting.TagKeywordOpt == TagKeywordOperat.TagColorOverDuplicate)
                                    {
                                        List<SqlWhere> aWheres = new List<SqlWhere>();
                                        List<MTabs> aModels = new List<MTabs>();
                                        aWheres.Add(new SqlWhere
                                        {
                                            ColumnName = JW_Tabs.UUID,
                                            TableName = JW_Tabs.TableName,
                                            Search = ESqlSearchSign.EqualS,
                                            Connection = ESqlConnectionSign.AND,
                                            Value = newtab.UUID,
                                        });
                                        // Changing the cached object keeps pendingTabs consistent
                                        // with the database update, so later lookups see the new
                                        // color.
                                        newtab.TagColor = _tab.TagColor;
                                        newtab.TabsName = _tab.TabsName;
                                        aModels.Add(new MTabs
                                        {
                                            TabsName = _tab.TabsName,
                                            TagColor = _tab.TagColor
                                        });
                                        BTabs.Update(conn.Conn, aWheres, aModels, new string[] {
                                        JW_Tabs.TagColor,
                                        JW_Tabs.TabsName});
                                        TabsFactory.SaveTabName(taskCommand.Key, newtab.UUID, _tab.TabsName);
                                    }
                                    aNewTabUUIDList.Add(newtab.UUID);
                                }
                                else
                                {
                                    MTabs tmp = new MTabs
                                    {
                                        TabsName = _tab.TabsName,
                                        TagColor = _tab.TagColor
                                    };
                                    newtab = tmp;
                                    // InsertTab can replace newtab through ref; a non-null result
                                    // is added to pendingTabs so later items with the same name
                                    // reuse it, while a null result leaves the source tab out of
                                    // the output.
                                    BTabs.InsertTab(taskCommand.Key, ref newtab);
                                    if (newtab != null)
                                    {
                                        pendingTabs.Add(newtab);
                                        aNewTabUUIDList.Add(newtab.UUID);
                                    }
                                }
                            }
                        }
                    }
                }
                // The output follows input order; empty input or no matches serializes an empty
                // list.
                return MyJson.SerializeObject(aNewTabUUIDList, "");
            }
            catch (Exception e)
            {
                LogContext.GetLogger().Print.Error("GetNewTabs:", e);
                return string.Empty;
            }
        }

        /// <summary>
        /// 导入
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ImportPlan()
        {
            try
            {
                List<long> aPlanUuids = selectResult.UUIDs;
                if (aPlanUuids == null || aPlanUuids.Count == 0)
                {
                    return true;
                }

                this.groupTotalCount = GetMaxCount(aPlanUuids);

                bool aResult = ImportWorFun(aPlanUuids).Result;

                return aResult;
            }
            catch (Exception e)
            {

                LogContext.GetLogger().Print.Error("ImportPlan:", e);
                return false;
            }
        }

        /// <summary>
        /// Import_ImportGroup
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ImportGroup(List<long> aNewPlanUUIDList)
        {
            List<long> aGroupUuids = selectResult.UUIDs;
            if (aGroupUuids == null || aGroupUuids.Count == 0)
            {
                return true;
            }
            DBKey aKey = taskCommand.Key;
            DBHelper conn = new DBHelper(aKey);
            // The transaction starts before the try, and the finally releases the writer on every
            // path that enters the try.
            conn.BeginTransaction();
            GridIndexFactory aGridAgent = new GridIndexFactory(aKey);
            TreeNodeFactory aTreeNode = new TreeNodeFactory(aKey);
            TreeEditStatusFactory aTreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                bool isResult = true;
                foreach (var item in aNewPlanUUIDList)
                {
                    if (isResult == false || taskCommand.IsCancel)
                    {
                        break;
                    }

                    // The target plan is read through the transaction's connection, so plans
                    // created earlier in this transaction are visible.
                    MPlan aPlanModel = BPlan.GetByIndex(conn.Conn, item);
                    isResult = ImportGroups(0, aGroupUuids, aPlanModel, aKey, aGridAgent, aTreeNode, aTreeStatus);

                    if (isResult == false || taskCommand.IsCancel)
                    {
                        conn.Rollback();
                        return false;
                    }
                }

                if (taskCommand.IsCancel || isResult == false)
                {
                    conn.Rollback();
                    return false;
                }

                // Duplicate checks run only for UUID sets that gained entries during import, on
                // the same transaction, so their results commit or roll back together with the
                // imported rows.
                if (this.uuidsPlanKey.Count > 0)
                {
                    BPlan.RepeatValid(conn.Conn);
                }
                if (this.GroupUuids.Count > 0)
                {
                    BGroup.RepeatValid(conn.Conn, this.GroupUuids.Keys.ToList());
                }
                if (this.KeywordUuids.Count > 0)
                {
                    BKeyword.RepeatValid(conn.Conn, this.KeywordUuids.Keys.ToList());

                }
                if (this.IdeaUuids.Count > 0)
                {
                    BIdea.RepeatValid(conn.Conn, this.IdeaUuids.Keys.ToList());
                }

                // Negative words created by GetNegativeWord are written inside the transaction
                // before the commit.
                NegativeWordFactory.SaveNewWord(aKey, conn.Conn);

                // The database commits before the collectors, so an exception during the commit
                // skips their commits and goes to the rollback.
                conn.Commit();
                aGridAgent.Commit();
                aTreeNode.Commit();
                aTreeStatus.Commit();
                return isResult;
            }
            catch (Exception e)
            {
                conn.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                conn.ReleaseWriter();
            }
        }

        /// <summary>
        ///  ImportKeyword
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ImportKeyword(List<long> aNewParentUUIDList)
        {
            List<long> aGroupUuids = selectResult.UUIDs;
            if (aGroupUuids == null || aGroupUuids.Count == 0)
            {
                return true;
            }
            DBKey aKey = taskCommand.Key;
            DBHelper conn = new DBHelper(aKey);
            conn.BeginTransaction();
            GridIndexFactory aGridAgent = new GridIndexFactory(aKey);
            TreeEditStatusFactory aTreeStatus = new TreeEditStatusFactory(aKey);

            try
            {
                bool isResult = true;
                foreach (var item in aNewParentUUIDList)
                {
                    if (isResult == false || taskCommand.IsCancel)
                    {
                        break;
                    }

                    // The parent is read as a group on the transaction's connection and passed as
                    // the parent for the keyword import.
                    MGroup aEPlanModel = BGroup.GetByIndex(conn.Conn, item);
                    isResult = ImportKeywords(0, aGroupUuids, aEPlanModel, aKey, aGridAgent, aTreeStatus);

                    if (isResult == false || taskCommand.IsCancel)
                    {
                        conn.Rollback();
                        return false;
                    }
                }

                if (taskCommand.IsCancel || isResult == false)
                {
                    conn.Rollback();
                    return false;
                }
                if (this.uuidsPlanKey.Count > 0)
                {
                    BPlan.RepeatValid(conn.Conn);
                }
                if (this.GroupUuids.Count > 0)
                {
                    BGroup.RepeatValid(conn.Conn, this.GroupUuids.Keys.ToList());
                }
                if (this.KeywordUuids.Count > 0)
                {
                    BKeyword.RepeatValid(conn.Conn, this.KeywordUuids.Keys.ToList());

                }
                if (this.IdeaUuids.Count > 0)
                {
                    BIdea.RepeatValid(conn.Conn, this.IdeaUuids.Keys.ToList());
                }

                // New negative words from keyword import are saved in the transaction before the
                // commit, just as in ImportGroup.
                NegativeWordFactory.SaveNewWord(aKey, conn.Conn);

                conn.Commit();
                aGridAgent.Commit();
                aTreeStatus.Commit();
                return isResult;
            }
            catch (Exception e)
            {
                conn.Rollback();
                LogContext.GetLogger().Print.Error(e);
                return false;
            }
            finally
            {
                conn.ReleaseWriter();
            }
        }
    }
}
