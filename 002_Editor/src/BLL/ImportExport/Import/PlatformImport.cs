/*
 * Copies the selected plans from a source database into the current account's database as one
 * transaction. The source is either a file opened by path or a database reached through the plan
 * selection's key. The constructor opens that source, sets up the per-type id maps and builds the
 * lists of columns to read and update. `Import` reads the selected plan uuids, sets
 * `groupTotalCount` and hands off to `ImportWorFun`. That method runs `ImportPlans`, then a
 * duplicate check for each map that holds entries, saves negative words and commits. A failure or
 * a cancel rolls everything back.
 */
using System;
using System.Collections.Generic;
using Editor.Domain.Config;
using Editor.BLL.Factory;
using Privonex.Loginweb;
using System.Linq;
using Prilarix.Common;
using Privonex.UrlTool;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Model;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.EditorDB;

using Editor.BLL.EditorDB;
using Editor.BLL.ImportExport.Import;
using Editor.BLL.ImportExport;
using Editor.Domain.Common.StringCache;
using Editor.Domain.Common.StringCache.Guides;
using Editor.Domain.Common.StringCache.Link;
using Editor.Domain.Common.StringCache.Sublink;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Reflection;
using System.Runtime.CompilerServices;
using App.Logging;

using SimpleExcelNameHelper = Editor.Domain.Common.Import.ImportUpdateColumn.SimpleExcelNameHelper;
namespace Editor.BLL.ImportExport.Import
{
    public partial class PlatformImport
    {
        /// <summary>
        /// Provides the target `DBKey`, the key text used in the default parameters, and the
        /// `IsCancel` flag that `ImportWorFun` checks once `ImportPlans` returns.
        /// </summary>
        TaskCommand taskCommand;

        /// <summary>
        /// Holds the source path, the selected plans with their key, and the platform the source
        /// data came from.
        /// </summary>
        ImportSelectResult selectResult;

        /// <summary>
        /// Connection to the source data, not the target. It is opened from `SourcePath` when one
        /// is given and otherwise through a `DBHelper` built on `PlanSelect.Key`.
        /// </summary>
        System.Data.Common.DbConnection connection;

        /// <summary>
        /// Columns to select from the source, per data type. Filled by `InitColumnMaps`, either
        /// from the source itself or from the common defaults.
        /// </summary>
        Dictionary<EDataType, List<SqlColumn>> columnsByType;

        /// <summary>
        /// Column names to update per data type. `InitColumnMaps` and `LoadSelectColumns` both
        /// write to it.
        /// </summary>
        Dictionary<EDataType, List<string>> columnNamesByType;

        /// <summary>
        /// The four data types handled here, mapped to their table names. `InitColumnMaps` loops
        /// over these keys, so only these four types ever get column lists.
        /// </summary>
        Dictionary<EDataType, string> tableNames;

        /// <summary>
        /// Converts platform values and receives `ReadAccountRegion` as its account-region getter.
        /// </summary>
        PlatformImportHelper helper;

        //帐户区域设置
        string ReaderValue = "";

        //文件中平台类型
        EPlatform OriginPType;
        //当前平台类型
        EPlatform CurrentPType;

        /// <summary>
        /// JSON columns that `LoadSelectColumns` drops even when both the source and the name
        /// helper list them.
        /// </summary>
        List<string> excludedColumns;
        /// <summary>
        /// JSON columns added to every type's update-name list on both paths of `InitColumnMaps`.
        /// </summary>
        List<string> SogouJsonColumn;

        /// <summary>
        /// Built in the constructor from `DefaultXLPara`, formatted with the task key text and the
        /// number 1 or 2.
        /// </summary>
        string defaultXlParamOne;
        string defaultXlParamTwo;

        /// <summary>
        /// Two column names, held in `planKeyColumns` and `FrqWinCol` as a pair each.
        /// </summary>
        List<string> planKeyColumns;
        List<string> FrqWinCol;

        ConcurrentDictionary<long, long> negativeWordMap;

        StringReference stringReference;

        object platformState;

        public object Eplatform
        {
            get
            {
                return platformState;
            }
            private set
            {
                platformState = value;
            }
        }

        /// <summary>
        /// Every id map and list is created before the `try` block, so they exist even if opening
        /// the source fails. `groupTotalCount` starts at 1 until `Import` replaces it.
        /// </summary>
        public PlatformImport(TaskCommand aComm, ImportSelectResult aInfoModel)
        {
            tableNames = new Dictionary<EDataType, string>()
            {
                { EDataType.Plan,JW_Plan.TableName },
                { EDataType.Group,JW_Group.TableName },
                { EDataType.Keyword,JW_Keyword.TableName },
                { EDataType.Idea,JW_Idea.TableName },
            };
            helper = new PlatformImportHelper();
            ReaderValue = "";

            excludedColumns = new List<string>()
            {
               "JsonADInfo",
               "JsonPlaceInfo",
               "JsonAddInfo",
               "JsonEmbellish",
               "JsonSearchArea",
               "JsonSmartAppHide",
               "JsonAdSubType",
               "JsonOptAccount",
               "JsonMobiLanding"
            };
            SogouJsonColumn = new List<string>()
            {
               "JsonAddInfo",
               "JsonAdditionalCyc",
               "JsonSearchArea"
            };


            planKeyColumns = new List<string>() { "MAdMobileFrequencyControl", "MADMobileFrequencyType" };
            FrqWinCol = new List<string>() { "MADWindowsFrequencyControl", "MADWindowsFrequencyType" };

            negativeWordMap = new ConcurrentDictionary<long, long>();
            uuidsPlanKey = new ConcurrentDictionary<long, long>();
            planIds = new List<long>();
            GroupUuids = new ConcurrentDictionary<long, long>();
            groupIds = new List<long>();
            KeywordUuids = new ConcurrentDictionary<long, long>();
            keywordIds = new List<long>();
            IdeaUuids = new ConcurrentDictionary<long, long>();
            ideaIds = new List<long>();
            sublinkGroupIds = new ConcurrentDictionary<long, long>();
            sublinkIds = new List<long>();
            phoneGroupIds = new ConcurrentDictionary<long, long>();
            phoneIds = new List<long>();
            uuidsWindowsKey = new ConcurrentDictionary<long, long>();
            windowIds = new List<long>();
            guideIdMap = new ConcurrentDictionary<long, long>();
            guideIds = new List<long>();
            listIdMap = new ConcurrentDictionary<long, long>();
            listIds = new List<long>();
            linkIdMap = new ConcurrentDictionary<long, long>();
            linkIds = new List<long>();
            pcShortSublinkIdMap = new ConcurrentDictionary<long, long>();
            pcShortSublinkIds = new List<long>();
            importedGroupUuids = new ConcurrentDictionary<long, long>();
            mobileShortSublinkIds = new List<long>();
            importedShortGuideGroups = new ConcurrentDictionary<long, long>();
            shortGuideIds = new List<long>();
            groupTotalCount = 1;
            headerModels = new ConcurrentDictionary<EDataType, ConcurrentDictionary<string, ImportHeaderModel>>();

            // Errors here are only logged, never thrown. A failure can therefore leave
            // `connection`, the column maps or the platform types unset, and the next call into
            // the object runs on those values.
            try
            {
                taskCommand = aComm;
                selectResult = aInfoModel;

                //把表格的数据 读取到 datatable reader 中
                if (!String.IsNullOrEmpty(aInfoModel.SourcePath))
                {
                    // A non-empty source path takes priority; the plan selection's key is used
                    // only when there is no path.
                    connection = DalFactory.DBManager.DBConn.GetConnByPath(aInfoModel.SourcePath);
                }
                else
                {
                    DBHelper aBLLHelper = new DBHelper(selectResult.PlanSelect.Key);
                    connection = aBLLHelper.Conn;
                }

                // Created after the connection is chosen and before the column maps are built.
                stringReference = new StringReference();

                //获取表所有列
                InitColumnMaps();

                // Gives the helper a way to fetch the region when it needs it; `ReadAccountRegion`
                // caches the result in `ReaderValue`.
                helper.GetAccountRegion = ReadAccountRegion;

                // Both sides go through the same conversion so that the file's platform and the
                // running platform can be compared as `EPlatform` values.
                OriginPType = helper.ConvertPlatformType(selectResult.PlatformType);
                CurrentPType = helper.ConvertPlatformType(EditorConfig.CurrentPlarform);

                // `string.Format` fills placeholder 0 with the task key text and placeholder 1
                // with 1 here and 2 on the next line, so the two defaults differ only in that
                // number.
                defaultXlParamOne = string.Format(DafaultValueConfig.DefaultXLPara, taskCommand.Key.Key, 1);
                defaultXlParamTwo = string.Format(DafaultValueConfig.DefaultXLPara, taskCommand.Key.Key, 2);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }


        List<MTabs> mainTabs;

        List<MTabs> pendingTabs;

        // 高速导入 更新或插入刚查询过的索引

        #region 计划
        ConcurrentDictionary<long, long> uuidsPlanKey;
        List<long> planIds;
        #endregion

        #region 组
        /// <summary>
        /// The keys of the group map, and of each map below it, are passed to that type's
        /// `RepeatValid` after the import. A map that is still empty skips its check.
        /// </summary>
        ConcurrentDictionary<long, long> GroupUuids;
        List<long> groupIds;
        #endregion

        #region 关键词
        ConcurrentDictionary<long, long> KeywordUuids;
        List<long> keywordIds;
        #endregion

        #region 创意
        ConcurrentDictionary<long, long> IdeaUuids;
        List<long> ideaIds;
        #endregion

        #region 通投-PC网站快链
        ConcurrentDictionary<long, long> sublinkGroupIds;
        List<long> sublinkIds;
        #endregion

        #region 通投-移动网站官直拨打电话
        ConcurrentDictionary<long, long> phoneGroupIds;
        List<long> phoneIds;
        #endregion

        #region 通投-PC桌面快捷方式
        ConcurrentDictionary<long, long> uuidsWindowsKey;
        List<long> windowIds;
        #endregion

        #region 通投-导航搜索词/创意/应用位置
        ConcurrentDictionary<long, long> guideIdMap;
        List<long> guideIds;
        #endregion

        #region 自定义列表
        ConcurrentDictionary<long, long> listIdMap;
        List<long> listIds;
        #endregion

        #region 百度-通用推广链接
        ConcurrentDictionary<long, long> linkIdMap;
        List<long> linkIds;
        #endregion

        #region 百度-推荐网站子链
        ConcurrentDictionary<long, long> pcShortSublinkIdMap;
        List<long> pcShortSublinkIds;
        #endregion

        #region 百度-推荐子链
        ConcurrentDictionary<long, long> importedGroupUuids;
        List<long> mobileShortSublinkIds;
        #endregion

        #region 百度-智能圈定导航搜索词创意
        ConcurrentDictionary<long, long> importedShortGuideGroups;
        List<long> shortGuideIds;
        #endregion

        int batchCount;
        /// <summary>
        /// Stays 1 when no plans are selected; otherwise `GetMaxCount` sets it before the import
        /// starts.
        /// </summary>
        int groupTotalCount;

        //每个类型 行数据缓存，以正确的字段顺序
        ConcurrentDictionary<EDataType, ConcurrentDictionary<string, ImportHeaderModel>> headerModels;

        /// <summary>
        /// Each exception ends up in the result as `Result = false` together with its message. An
        /// empty selection returns success without opening a transaction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImportResult Import()
        {
            try
            {
                // 待导入的 计划
                List<long> aUuids = selectResult.PlanSelect.DicSelectPlans.Keys.ToList();
                // No selected plans counts as success, so `GetMaxCount` and `ImportWorFun` are
                // never reached.
                if (aUuids == null || aUuids.Count == 0)
                {
                    return new ImportResult() { Result = true };
                }
                // 获取小表的 最大条数
                groupTotalCount = GetMaxCount(aUuids);
                return ImportWorFun(aUuids);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return new ImportResult() { Result = false, Message = ex.Message };
            }
        }

        // 获取用户区域设置  从数据表中获取
        [MethodImpl(MethodImplOptions.NoInlining)]
        string ReadAccountRegion()
        {
            // An empty `ReaderValue` means the region has not been read yet. The value returned
            // after `GetDataReader` is whatever `ReaderValue` holds at that point, so it relies on
            // the `ReadSourceName` callback to fill it. An account whose region really is empty is
            // read again on every call. Errors return an empty string.
            try
            {
                if (!string.IsNullOrEmpty(ReaderValue))
                {
                    return ReaderValue;
                }
                BAccount.GetDataReader(connection, null, null, null, new IDbDataReaderCallBack(ReadSourceName));


                return ReaderValue;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("读取用户区域设置有异常", ex);
                return "";
            }
        }

        /// <summary>
        /// There are two paths. When the source platform equals the running one, the select lists
        /// stay empty and the update names come from fixed tables. Otherwise the columns are worked
        /// out from the source per type, with the common column sets as the fallback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void InitColumnMaps()
        {
            try
            {
                columnsByType = new Dictionary<EDataType, List<SqlColumn>>();
                columnNamesByType = new Dictionary<EDataType, List<string>>();

                if (selectResult.PlatformType == EditorConfig.CurrentPlarform)
                {
                    foreach (var item in tableNames.Keys)
                    {
                        columnsByType[item] = new List<SqlColumn>();

                        // All four types start out pointing at the same `SogouJsonColumn`
                        // instance. The `Union` calls below build new lists, so the shared list
                        // itself is never changed.
                        columnNamesByType[item] = SogouJsonColumn;
                    }

                    // `Union` merges the three JSON names with the QH360 plan column keys and
                    // keeps one copy of any name found in both; the next three lines do the same
                    // for groups, keywords and ideas.
                    columnNamesByType[EDataType.Plan] = columnNamesByType[EDataType.Plan].Union(ImportUpdateColumn.QH360Column.PlanColumn.Keys.ToList()).ToList().Distinct().ToList();
                    columnNamesByType[EDataType.Group] = columnNamesByType[EDataType.Group].Union(ImportUpdateColumn.QH360Column.GroupColumn.Keys.ToList()).ToList().Distinct().ToList();
                    columnNamesByType[EDataType.Keyword] = columnNamesByType[EDataType.Keyword].Union(ImportUpdateColumn.QH360Column.KeywordColumn.Keys.ToList()).ToList().Distinct().ToList();
                    columnNamesByType[EDataType.Idea] = columnNamesByType[EDataType.Idea].Union(ImportUpdateColumn.QH360Column.IdeaColumn.Keys.ToList()).ToList().Distinct().ToList();

                    //所有的 计划组关键词创意的 更新列
                    return;
                }
                // Runs only when the platforms differ, because the same-platform branch returns
                // above.
                foreach (var item in tableNames.Keys)
                {
                    List<SqlColumn> r = LoadSelectColumns(item, tableNames[item]);
                    columnsByType[item] = r;
                    // `LoadSelectColumns` returns null on an error or an unsupported type, and an
                    // empty list when nothing matches. Either way the type gets the common select
                    // and update columns, replacing any names `LoadSelectColumns` stored.
                    if (r == null || r.Count == 0)
                    {
                        columnsByType[item] = ImportCommonColumn.CommonSelectColumn[item];
                        columnNamesByType[item] = NewImportUpdateColumn.CommonUpdateColumn[item];

                        if (selectResult.PlatformType == EditorConfig.CurrentPlarform)
                        {
                            switch (EditorConfig.CurrentPlarform)
                            {
                                case EPlatformType.QH360:
                                    columnsByType[item].AddRange(ImportCommonColumn.ImportQH360Columns.SelectColumn[item]);

                                    columnNamesByType[item].AddRange(NewImportUpdateColumn.QH360Column.UpdateColumn[item]);
                                    break;
                                case EPlatformType.SM:

                                    columnsByType[item].AddRange(ImportCommonColumn.ImportShenmaColumns.SelectColumn[item]);
                                    columnNamesByType[item].AddRange(NewImportUpdateColumn.ShenmaColumn.UpdateColumn[item]);
                                    break;
                                case EPlatformType.Baidu:

                                    columnsByType[item].AddRange(ImportCommonColumn.ImportBaiduColumns.SelectColumn[item]);
                                    columnNamesByType[item].AddRange(NewImportUpdateColumn.BaiduColumn.UpdateColumn[item]);
                                    break;
                                case EPlatformType.Sogou:
                                    columnsByType[item].AddRange(ImportCommonColumn.ImportSogouColumns.SelectColumn[item]);
                                    columnNamesByType[item].AddRange(NewImportUpdateColumn.SogouColumn.UpdateColumn[item]);
                                    break;
                                default:
                                    break;
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                // Logged only. Types handled before the error keep their entries, and later types
                // have none.
                LogContext.GetLogger().Print.Error("GetAllTableColumn出异常", ex);
            }
        }

        /// <summary>
        /// 从文件表格中获取有用的表列
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<SqlColumn> LoadSelectColumns(EDataType aType, string aSource)
        {
            try
            {
                // Reads every row of the source table and takes its `SqlName` value as a column
                // name. It keeps the names that also appear in the `SimpleExcelNameHelper` type
                // for this data type, minus exclusions, and stores the update names as a side
                // effect.
                ColumnCollector collector = new ColumnCollector();

                Boolean ok = (aType == EDataType.Plan ||
                       aType == EDataType.Group ||
                       aType == EDataType.Keyword ||
                       aType == EDataType.Idea);

                // Any other type returns null, which sends `InitColumnMaps` to the common columns.
                if (!ok) return null;

                List<SqlColumn> r = new List<SqlColumn>();

                // The table name goes straight into the SQL text; it always comes from
                // `tableNames` here.
                var sql = string.Format("SELECT * FROM {0};", aSource);



                DbCommand command = Editor.BLL.Factory.DalFactory.Basic.GetCustomCommand(connection, sql, null);

                var cols = new List<string>();

                using (DbDataReader reader = command.ExecuteReader())
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            string name = Prilarix.Common.MyConvert.ToString(reader["SqlName"]);
                            cols.Add(name);
                        }
                    }
                }

                // A source table with no rows gives null, which means fallback columns.
                if (cols == null || cols.Count == 0)
                {
                    return null;
                }

                Type fields = null;
                switch (aType)
                {
                    case EDataType.Plan:
                        fields = typeof(SimpleExcelNameHelper.PlanCol);
                        break;
                    case EDataType.Group:
                        fields = typeof(SimpleExcelNameHelper.GroupCol);
                        break;
                    case EDataType.Keyword:
                        fields = typeof(SimpleExcelNameHelper.KeywordCol);
                        break;
                    case EDataType.Idea:
                        fields = typeof(SimpleExcelNameHelper.IdeaCol);
                        break;
                    default:
                        break;
                }

                // excel里字段的名字
                var realCols = fields.GetFields().ToList();

                if (realCols == null || realCols.Count == 0)
                {
                    return null;
                }


                // Reset before collecting, so names from a previous type cannot leak in.
                collector._OriColumns = new List<string>();

                realCols.ForEach(new Action<FieldInfo>(collector.CollectColumnName));


                // `Intersect` keeps the source order and drops repeated names.
                var mayHveCols = cols.Intersect(collector._OriColumns).ToList();

                mayHveCols.RemoveAll(s => s == "MobileOnly");
                mayHveCols.RemoveAll(s => s == "merequest_id");

                // For example, source names [A, JsonADInfo, MobileOnly] that the helper also lists
                // reduce to `need` = [A].
                var excluded = mayHveCols.Intersect(excludedColumns).ToList();

                var need = mayHveCols.Except(excluded).ToList();


                // Continuing that example, the update names become [A, JsonAddInfo,
                // JsonAdditionalCyc, JsonSearchArea] while the select columns stay [A]. If `need`
                // is empty, these names are later replaced by the common columns.
                columnNamesByType[aType] = need;
                columnNamesByType[aType].AddRange(SogouJsonColumn);
                columnNamesByType[aType] = columnNamesByType[aType].Distinct().ToList();

                foreach (var item2 in need)
                {
                    r.Add(new SqlColumn() { ColumnName = item2, TableName = aSource });
                }
                return r;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("GetAllColumn中有异常", ex);
                return null;
            }

        }

        /// <summary>
        /// Writes run inside a transaction on the target database and are committed only when
        /// `ImportPlans` succeeds without a cancel. The three factories share the same key and are
        /// committed only after the database commit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImportResult ImportWorFun(List<long> aUuids)
        {
            ImportResult result = new ImportResult() { Result = true };
            DBKey aKeyInfo = taskCommand.Key;
            DBHelper bllHelper = new DBHelper(aKeyInfo);

            //启动事务
            bllHelper.BeginTransaction();

            GridIndexFactory gridFactory = new GridIndexFactory(aKeyInfo);
            TreeNodeFactory nodeFactory = new TreeNodeFactory(aKeyInfo);
            TreeEditStatusFactory editFactory = new TreeEditStatusFactory(aKeyInfo);
            try
            {
                result = ImportPlans(aUuids, aKeyInfo, gridFactory, nodeFactory, editFactory);
                // A cancel turns even a successful `ImportPlans` into a failure and rolls back
                // everything written so far.
                if (!result.Result || taskCommand.IsCancel)
                {
                    result.Result = false;
                    bllHelper.Rollback();
                    return result;
                }

                // 数据更新完成后，进行重复值处理
                if (uuidsPlanKey.Count > 0)
                {
                    // Unlike the checks below, the plan check receives no uuid list, only the
                    // connection.
                    BPlan.RepeatValid(bllHelper.Conn);
                }
                if (GroupUuids.Count > 0)
                {
                    BGroup.RepeatValid(bllHelper.Conn, GroupUuids.Keys.ToList());
                }
                if (KeywordUuids.Count > 0)
                {
                    BKeyword.RepeatValid(bllHelper.Conn, KeywordUuids.Keys.ToList());
                }
                if (IdeaUuids.Count > 0)
                {
                    BIdea.RepeatValid(bllHelper.Conn, IdeaUuids.Keys.ToList());
                }
                if (sublinkGroupIds.Count > 0)
                {
                    BSublink.RepeatValid(bllHelper.Conn, sublinkGroupIds.Keys.ToList());
                }
                if (phoneGroupIds.Count > 0)
                {
                    BPhone.RepeatValid(bllHelper.Conn, phoneGroupIds.Keys.ToList());
                }
                if (uuidsWindowsKey.Count > 0)
                {
                    BWindows.RepeatValid(bllHelper.Conn, uuidsWindowsKey.Keys.ToList());
                }
                if (guideIdMap.Count > 0)
                {
                    BGuides.RepeatValid(bllHelper.Conn, guideIdMap.Keys.ToList());
                }
                if (listIdMap.Count > 0)
                {
                    BLists.RepeatValid(bllHelper.Conn, listIdMap.Keys.ToList());
                }
                if (linkIdMap.Count > 0)
                {
                    BLinks.RepeatValid(bllHelper.Conn, linkIdMap.Keys.ToList());
                }
                if (pcShortSublinkIdMap.Count > 0)
                {
                    BPCShortSublinks.RepeatValid(bllHelper.Conn, pcShortSublinkIdMap.Keys.ToList());
                }
                if (importedGroupUuids.Count > 0)
                {
                    BMobileShortSublinks.RepeatValid(bllHelper.Conn, importedGroupUuids.Keys.ToList());
                }
                if (importedShortGuideGroups.Count > 0)
                {
                    BShortGuides.RepeatValid(bllHelper.Conn, importedShortGuideGroups.Keys.ToList());
                }
                // Negative words are saved on the transaction's connection, so they are committed
                // or rolled back together with the imported data.
                NegativeWordFactory.SaveNewWord(aKeyInfo, bllHelper.Conn);

                // The database commit comes first. The grid, tree-node and edit-status factories
                // commit only after it, and the rollback paths never call their `Commit`.
                bllHelper.Commit();
                gridFactory.Commit();
                nodeFactory.Commit();
                editFactory.Commit();

                return result;
            }
            catch (Exception ex)
            {
                // Any exception after `BeginTransaction` fails the whole import and rolls back;
                // the message is copied into the result.
                result.Result = false;
                result.Message = ex.Message;
                bllHelper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return result;
            }
            finally
            {
                // Runs on every exit, including the early return after a rollback, so the writer
                // is released whether or not the import succeeded.
                bllHelper.ReleaseWriter();
            }
        }
    }
}
