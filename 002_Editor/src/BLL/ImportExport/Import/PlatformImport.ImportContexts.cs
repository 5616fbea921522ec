/*
 * Imports platform account data into the editor database. ImportIdea opens one transaction and
 * calls ImportIdeas once for each new parent group. It then re-validates repeats for the plan,
 * group, keyword and idea collections that hold entries, saves negative words, commits, and
 * finally commits the grid and tree-status factories. The nested context classes carry the shared
 * state for row loops: the parent PlatformImport, the parent group, the DB key, commands and
 * factories. Each loop maps a DbDataReader row to a model, matches it by Repeat, and inserts or
 * updates it by ImportOpt. taskCommand.IsCancel is checked around each row, and progress is
 * reported under a lock on taskCommand.
 */
using App.Logging;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Import;
using Editor.Domain.Config;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Jw.Common;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

namespace Editor.BLL.ImportExport.Import
{
    /// <summary>
    /// 导入平台账户
    /// </summary>
    public partial class PlatformImport
    {
        /// <summary>
        /// 导入创意
        /// </summary>
        /// <returns></returns>
        public bool ImportIdea(List<long> aNewParentUUIDList)
        {
            //获取计划
            var aDeleteUUIDList = selectResult.UUIDs;
            //如果不存在计划，则直接返回
            if (aDeleteUUIDList == null || aDeleteUUIDList.Count == 0)
            {
                // With no source UUIDs there is nothing to import, so this returns success before
                // any transaction or factory is created, whatever aNewParentUUIDList holds.
                return true;
            }
            //数据库键
            var aDBKey = taskCommand.Key;
            //创建事物
            var helper = new DBHelper(aDBKey);
            // From here, each exit inside the try either commits or rolls back this transaction,
            // and the finally block releases the writer.
            helper.BeginTransaction();
            //网格数据工厂
            var _GridAgent = new GridIndexFactory(aDBKey);
            //树状图状态工厂
            var _TreeStatus = new TreeEditStatusFactory(aDBKey);
            try
            {
                // aFlag starts true, so an empty aNewParentUUIDList skips the loop and still runs
                // repeat validation, saves negative words, commits, and returns true.
                bool aFlag = true;
                // Each parent group is read through helper.Conn, the connection that holds the
                // open transaction. ImportIdeas then gets source UUID 0, the whole selected UUID
                // list, and that group as the new parent.
                foreach (var uuid in aNewParentUUIDList)
                {
                    //是否需要继续导入
                    if (!aFlag || taskCommand.IsCancel)
                    {
                        // This top check only fires when cancellation arrives between iterations;
                        // the check after the loop then rolls back.
                        break;
                    }
                    //根据UUID获取组
                    var aNewParentModel = EditorDB.BGroup.GetByIndex(helper.Conn, uuid);
                    //导入创意
                    aFlag = ImportIdeas(0, aDeleteUUIDList, aNewParentModel, aDBKey, _GridAgent, _TreeStatus);
                    //是否需要继续导入
                    if (!aFlag || taskCommand.IsCancel)
                    {
                        // One failed or cancelled parent rolls back the whole transaction, so
                        // groups already done in earlier iterations are undone and the later UUIDs
                        // are never visited.
                        helper.Rollback();
                        return false;
                    }
                }
                // This catches a cancellation that ended the loop through the break rather than
                // through the in-loop return.
                if (taskCommand.IsCancel || !aFlag)
                {
                    helper.Rollback();
                    return false;
                }
                // The plan check re-validates without a UUID list. Groups, keywords and ideas pass
                // only the keys gathered in their dictionaries, and an empty dictionary skips its
                // call.
                if (uuidsPlanKey.Count > 0)
                {
                    //更新重复
                    EditorDB.BPlan.RepeatValid(helper.Conn);
                }
                if (GroupUuids.Count > 0)
                {
                    //更新重复
                    EditorDB.BGroup.RepeatValid(helper.Conn, GroupUuids.Keys.ToList());
                }
                if (KeywordUuids.Count > 0)
                {
                    //更新重复
                    EditorDB.BKeyword.RepeatValid(helper.Conn, KeywordUuids.Keys.ToList());
                }
                if (IdeaUuids.Count > 0)
                {
                    //更新重复
                    EditorDB.BIdea.RepeatValid(helper.Conn, IdeaUuids.Keys.ToList());
                }
                //保存否词
                NegativeWordFactory.SaveNewWord(aDBKey, helper.Conn);
                //提交事物
                helper.Commit();
                //导入网格数据
                _GridAgent.Commit();
                //保存树状图数据，先保存数据，否则无法得到新UUID
                _TreeStatus.Commit();
                //导入成功
                return aFlag;
            }
            catch (Exception ex)
            {
                // Any exception in the try rolls back, is logged and returns false. If it is
                // thrown before the commit steps, neither the grid nor the tree-status factory is
                // committed.
                helper.Rollback();
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
            finally
            {
                // This runs after every path through the try, including the early false returns
                // and the success return.
                helper.ReleaseWriter();
            }
        }

        /// <summary>
        /// 读取来源名称
        /// </summary>
        /// <param name="c"></param>
        private void ReadSourceName(DbDataReader c)
        {
            // A null reader leaves ReaderValue unchanged. Otherwise each row overwrites it, so the
            // last row's value is kept, and an empty result keeps the previous value.
            if (c != null)
            {
                while (c.Read())
                {
                    ReaderValue = c[StringTable.StringTable.dFpVGWpYY4(58652)].ToString();
                }
            }
        }

        /// <summary>
        /// 列名后缀判断
        /// </summary>
        [Serializable]
        private sealed class PredicateCache
        {
            /// <summary>
            /// These members are static, so Default and both predicate fields are one value shared
            /// by all code in the process.
            /// </summary>
            public static readonly PredicateCache Default = new PredicateCache();
            public static Predicate<string> PrimarySuffixPredicate;
            public static Predicate<string> SecondarySuffixPredicate;

            /// <summary>
            /// EndsWith is called on c directly, so a null column name throws
            /// NullReferenceException instead of returning false.
            /// </summary>
            internal bool IsPrimarySuffix(string c)
            {
                return c.EndsWith(StringTable.StringTable.dFpVGWpYY4(171960));
            }

            internal bool IsSecondarySuffix(string c)
            {
                return c.EndsWith(StringTable.StringTable.dFpVGWpYY4(57388));
            }
        }

        /// <summary>
        /// 收集列名
        /// </summary>
        private sealed class ColumnCollector
        {
            public List<string> _OriColumns;

            /// <summary>
            /// _OriColumns must be assigned before the first call, or the Add throws. Each call
            /// appends, so the same field name passed twice is stored twice.
            /// </summary>
            internal void CollectColumnName(FieldInfo c)
            {
                _OriColumns.Add(c.Name);
            }
        }

        /// <summary>
        /// 组更新列过滤
        /// </summary>
        private sealed class GroupUpdateColumnFilter
        {
            /// <summary>
            /// Both methods below return true when the status model's column name is in
            /// aUpdateColumns. List.Contains uses the default string equality, which is ordinal and
            /// case-sensitive, and the list must be set before either method is called.
            /// </summary>
            public List<string> aUpdateColumns;

            internal bool IsGroupUpdatedColumn(LocalStatusModel e)
            {
                return aUpdateColumns.Contains(e.ColumnName);
            }

            internal bool IsGroupUpdatedColumnCheck(LocalStatusModel e)
            {
                return aUpdateColumns.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// 导入组
        /// </summary>
        private sealed partial class GroupImportContext
        {

            /// <summary>
            /// Each reader row becomes one group. The row is mapped, its negative words are
            /// remapped, its repeat is computed and matched under aParentModel, and it is inserted
            /// or updated. Its keywords, ideas and other child data are then imported in parallel
            /// before progress is reported.
            /// </summary>
            internal void ImportGroupRows(DbDataReader _Reader)
            {
                //遍历每行数据
                while (_Reader.Read())
                {
                    // A fresh task per row gives the parallel child imports their own source UUID
                    // and model, so the next row cannot overwrite them.
                    var aTask = new GroupImportTask();
                    aTask.Context = this;
                    //是否需要继续导入
                    if (ParentImport.taskCommand.IsCancel)
                    {
                        // A cancellation seen here returns before the row is mapped and before
                        // progress is reported for it.
                        return;
                    }
                    //实体模型
                    var _ImportModel = new MGroup();
                    aTask._ImportModel = _ImportModel;
                    // Only the columns listed for EDataType.Group are copied. The source UUID
                    // stored on the task is read straight after this mapping, before any field
                    // changes, so the child imports look up children by the source UUID.
                    EditorDB.BGroup.ReaderToModel(_Reader, _ImportModel, ParentImport.columnsByType[EDataType.Group].ToArray());
                    //保存老数据
                    aTask._SourceUuid = _ImportModel.UUID;
                    //否词ID替换，老数据更新到新计划
                    _ImportModel.Negative = ParentImport.GetNegativeWord(_ImportModel.Negative, _ImportKey);
                    _ImportModel.ExactNegative = ParentImport.GetNegativeWord(_ImportModel.ExactNegative, _ImportKey);
                    // The counts are taken from the remapped Negative and ExactNegative values, so
                    // they match the IDs in the target key and not the source.
                    _ImportModel.NegativeCount = ParentImport.GetNegativeCount(_ImportModel.Negative);
                    _ImportModel.ExactNegativeCount = ParentImport.GetNegativeCount(_ImportModel.ExactNegative);
                    //更新重复
                    EditorDB.BGroup.UpdateRepeat(_ImportModel);
                    // UpdateRepeat has already set _ImportModel.Repeat, which the repeat lookup
                    // below needs.
                    var _TargetModel = default(MGroup);
                    //父级为计划标记时不匹配重复
                    if (aParentModel.Tag == ETagType.Plan)
                    {
                        // Under a plan-tagged parent there is never a match, so rows are inserted
                        // only under Append or All; under Update they are not written.
                        _TargetModel = null;
                    }
                    else
                    {
                        // An existing group counts as a match only when it is under the same
                        // parent UUID and has the same Repeat value. Only the listed columns are
                        // loaded into it.
                        _TargetModel = EditorDB.BGroup.GetByRepeat(ParentImport.taskCommand.Key, aParentModel.UUID, _ImportModel.Repeat, "UUID", "Name", "Repeat", "Status", "Negative", "ExactNegative", StringTable.StringTable.dFpVGWpYY4(65006), StringTable.StringTable.dFpVGWpYY4(65036));
                    }
                    // Write choice: no match with Append or All inserts, and a match with Update
                    // or All updates. Any other case writes nothing, leaves _ImportReport with the
                    // previous row's value, and still runs the child imports and progress report.
                    if (_TargetModel == null)
                    {
                        //全部导入或追加导入，优先新增
                        if (ParentImport.selectResult.Setting.ImportOpt == ImportOperat.Append || ParentImport.selectResult.Setting.ImportOpt == ImportOperat.All)
                        {
                            // _TargetModel is always null on this branch, so InsertGroup receives
                            // null for it.
                            _ImportReport = ParentImport.InsertGroup(_GroupInsertCommand, aParentModel, _GridAgent, _TreeAgent, _TreeStatus, _ImportModel, _TargetModel);
                        }
                    }
                    else if (ParentImport.selectResult.Setting.ImportOpt == ImportOperat.Update || ParentImport.selectResult.Setting.ImportOpt == ImportOperat.All)
                    {
                        // Replace keeps the target's negative words and counts and drops the
                        // imported ones. Any setting other than Replace or Append leaves the
                        // remapped imported values in place.
                        if (ParentImport.selectResult.Setting.NoWord1Opt == NoWordOperat.Replace)
                        {
                            //替换否词为目标否词
                            _ImportModel.Negative = _TargetModel.Negative;
                            _ImportModel.ExactNegative = _TargetModel.ExactNegative;
                            _ImportModel.NegativeCount = _TargetModel.NegativeCount;
                            _ImportModel.ExactNegativeCount = _TargetModel.ExactNegativeCount;
                        }
                        //导入增加否词词
                        else if (ParentImport.selectResult.Setting.NoWord1Opt == NoWordOperat.Append)
                        {
                            //列表
                            var aSTarget = MyJson.Deserialize<List<long>>(_TargetModel.Negative);
                            var aSImport = MyJson.Deserialize<List<long>>(_ImportModel.Negative);
                            // Both stored values are JSON arrays of long IDs. MergeLists combines
                            // the target list with the imported list, and the count is then set to
                            // the length of the merged list.
                            var aSResult = ParentImport.helper.MergeLists(aSTarget, aSImport);
                            _ImportModel.Negative = MyJson.SerializeObject(aSResult);
                            _ImportModel.NegativeCount = aSResult.Count;
                            //列表
                            aSTarget = MyJson.Deserialize<List<long>>(_TargetModel.ExactNegative);
                            aSImport = MyJson.Deserialize<List<long>>(_ImportModel.ExactNegative);
                            // Exact negatives follow the same merge as plain negatives, with their
                            // own count.
                            aSResult = ParentImport.helper.MergeLists(aSTarget, aSImport);
                            _ImportModel.ExactNegative = MyJson.SerializeObject(aSResult);
                            _ImportModel.ExactNegativeCount = aSResult.Count;
                        }
                        // Only the columns in _UpdateColumns are passed along for the update,
                        // together with both the imported and the matched model.
                        _ImportReport = ParentImport.UpdateGroup(_GroupUpdateCommand, _GroupTagCommand, aParentModel, _UpdateColumns, _TreeStatus, _ImportModel, _TargetModel);
                    }
                    //是否需要继续导入
                    if (ParentImport.taskCommand.IsCancel)
                    {
                        // A cancellation after the write skips this row's child imports and its
                        // progress report.
                        return;
                    }
                    //导入成功，导入下级数据
                    Parallel.Invoke(aTask.RunGroupUpdate, aTask.RunGroupTreeImport, aTask.RunTaskActions);
                    // Parallel.Invoke blocks until keyword, idea and the extra child imports have
                    // all finished, so the count moves only after a group's subtree is done. The
                    // lock on taskCommand is also taken by the keyword loop.
                    lock (ParentImport.taskCommand)
                    {
                        MyTools.CountIncrement(ref ParentImport.batchCount);
                        // Progress is batchCount groups out of groupTotalCount, paired with the
                        // report from this row's insert or update.
                        ParentImport.taskCommand.ReportValue(ParentImport.batchCount, ParentImport.groupTotalCount, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 组下级数据导入
        /// </summary>
        private sealed class GroupImportTask
        {
            public long _SourceUuid;
            public MGroup _ImportModel;
            public GroupImportContext Context;
            /// <summary>
            /// The nine Action fields stay null until RunTaskActions first runs; the ?? then binds
            /// each to its method and reuses that delegate on later calls.
            /// </summary>
            public Action GridIndexAction;
            public Action TreeNodeAction;
            public Action GridKeywordAction;
            public Action TreeStatusAction;
            public Action RepeatIndexAction;
            public Action TagIndexAction;
            public Action GroupStatusAction;
            public Action KeywordStatusAction;
            public Action IdeaStatusAction;

            /// <summary>
            /// Imports keywords under the new group model, using the source UUID to find them and
            /// passing null where ImportIdea passes a UUID list.
            /// </summary>
            internal void RunGroupUpdate()
            {
                Context.ParentImport.ImportKeywords(_SourceUuid, null, _ImportModel, Context._ImportKey, Context._GridAgent, Context._TreeStatus);
            }

            internal void RunGroupTreeImport()
            {
                // Same call shape as ImportIdea's loop, but with this row's source UUID and a null
                // list in place of 0 and the selected UUIDs.
                Context.ParentImport.ImportIdeas(_SourceUuid, null, _ImportModel, Context._ImportKey, Context._GridAgent, Context._TreeStatus);
            }

            internal void RunTaskActions()
            {
                // The nine extra child loaders run only when the selected platform type equals the
                // current platform, so cross-platform imports bring over just keywords and ideas.
                if (Context.ParentImport.selectResult.PlatformType == EditorConfig.CurrentPlarform)
                {
                    // This nested Parallel.Invoke runs as one of the three outer actions, so all
                    // nine loaders run alongside the keyword and idea imports for the same group.
                    Parallel.Invoke(
                        GridIndexAction ?? (GridIndexAction = RunGridIndexSync),
                        TreeNodeAction ?? (TreeNodeAction = RunTreeNodeSync),
                        GridKeywordAction ?? (GridKeywordAction = RunGridKeywordSync),
                        TreeStatusAction ?? (TreeStatusAction = RunTreeStatusSync),
                        RepeatIndexAction ?? (RepeatIndexAction = RunRepeatIndexSync),
                        TagIndexAction ?? (TagIndexAction = RunTagIndexSync),
                        GroupStatusAction ?? (GroupStatusAction = RunGroupStatusSync),
                        KeywordStatusAction ?? (KeywordStatusAction = RunKeywordStatusSync),
                        IdeaStatusAction ?? (IdeaStatusAction = RunIdeaStatusSync)
                    );
                }
            }

            /// <summary>
            /// Each of the nine wrappers forwards the same five values: source UUID, new group
            /// model, import key, grid factory and tree-status factory. Each goes to the single
            /// ParentImport method named in its body.
            /// </summary>
            internal void RunGridIndexSync()
            {
                Context.ParentImport.ImportSublinks(_SourceUuid, _ImportModel, Context._ImportKey, Context._GridAgent, Context._TreeStatus);
            }

            internal void RunTreeNodeSync()
            {
                Context.ParentImport.LoadPhones(_SourceUuid, _ImportModel, Context._ImportKey, Context._GridAgent, Context._TreeStatus);
            }

            internal void RunGridKeywordSync()
            {
                Context.ParentImport.LoadWindows(_SourceUuid, _ImportModel, Context._ImportKey, Context._GridAgent, Context._TreeStatus);
            }

            internal void RunTreeStatusSync()
            {
                Context.ParentImport.LoadGuides(_SourceUuid, _ImportModel, Context._ImportKey, Context._GridAgent, Context._TreeStatus);
            }

            internal void RunRepeatIndexSync()
            {
                Context.ParentImport.ImportListsData(_SourceUuid, _ImportModel, Context._ImportKey, Context._GridAgent, Context._TreeStatus);
            }

            internal void RunTagIndexSync()
            {
                Context.ParentImport.ImportLinksData(_SourceUuid, _ImportModel, Context._ImportKey, Context._GridAgent, Context._TreeStatus);
            }

            internal void RunGroupStatusSync()
            {
                Context.ParentImport.ImportPCShortSublinksData(_SourceUuid, _ImportModel, Context._ImportKey, Context._GridAgent, Context._TreeStatus);
            }

            internal void RunKeywordStatusSync()
            {
                Context.ParentImport.ImportMobileShortSublinksData(_SourceUuid, _ImportModel, Context._ImportKey, Context._GridAgent, Context._TreeStatus);
            }

            internal void RunIdeaStatusSync()
            {
                Context.ParentImport.LoadShortGuides(_SourceUuid, _ImportModel, Context._ImportKey, Context._GridAgent, Context._TreeStatus);
            }
        }

        /// <summary>
        /// 关键词更新列过滤
        /// </summary>
        private sealed class GroupUpdateContext
        {
            /// <summary>
            /// Same check as the group filter: a status model passes when its column name is in
            /// aUpdateColumns, with ordinal, case-sensitive matching.
            /// </summary>
            public List<string> aUpdateColumns;

            internal bool IsKeywordUpdatedColumn(LocalStatusModel e)
            {
                return aUpdateColumns.Contains(e.ColumnName);
            }

            internal bool IsKeywordUpdatedColumnCheck(LocalStatusModel e)
            {
                return aUpdateColumns.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// 导入关键词
        /// </summary>
        private sealed class KeywordImportContext
        {
            /// <summary>
            /// One instance serves one parent group. The row loop reads and writes _ImportReport,
            /// and _DBHelper supplies the connection used for tag updates.
            /// </summary>
            public PlatformImport ParentImport;
            public MGroup aParentModel;
            public ImportReportModel _ImportReport;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public DBKey _ImportKey;
            public List<string> _Columns;
            public DbCommand _KeywordInsertCommand;
            public DbCommand _KeywordUpdateCommand;
            public DbCommand _KeywordTagCommand;
            public List<string> _UpdateColumns;
            public DBHelper _DBHelper;

            /// <summary>
            /// Each row becomes one keyword. It is mapped, its tracking parameters are optionally
            /// rewritten, its match type is converted across platforms, and it is matched by
            /// repeat, then inserted or updated, tagged, and reported.
            /// </summary>
            internal void ImportKeywordRows(DbDataReader _Reader)
            {
                //遍历每行数据
                while (_Reader.Read())
                {
                    //是否需要继续导入
                    if (ParentImport.taskCommand.IsCancel)
                    {
                        return;
                    }
                    //实体模型
                    var _ImportModel = new MKeyword();
                    // Only the columns listed for EDataType.Keyword are copied. No repeat
                    // recomputation happens in this loop, so Repeat is the value held after
                    // mapping and the optional parameter update.
                    EditorDB.BKeyword.ReaderToModel(_Reader, _ImportModel, ParentImport.columnsByType[EDataType.Keyword].ToArray());
                    //更新监控参数
                    if (ParentImport.selectResult.Setting.ParameterOpt == ParameterOperat.Update)
                    {
                        // With ParameterOpt set to Update, tracking parameters are rewritten from
                        // planKeyColumns and the two default parameter values before matching.
                        EditorDB.BKeyword.UpdateTrackPara(ParentImport.taskCommand.Key, _ImportModel, ParentImport.planKeyColumns, ParentImport.defaultXlParamOne, ParentImport.defaultXlParamTwo);
                    }
                    //跨平台转换匹配方式
                    if (ParentImport.OriginPType != ParentImport.CurrentPType)
                    {
                        // The raw match type is read again from the reader and converted from the
                        // origin platform's meaning. A DBNull value skips conversion and keeps
                        // whatever mapping set.
                        object aMatchType = _Reader[StringTable.StringTable.dFpVGWpYY4(59054)];
                        if (aMatchType != DBNull.Value)
                        {
                            // A value that MyConvert cannot read as an int becomes 0 before it is
                            // converted.
                            _ImportModel.MatchType = ParentImport.helper.ConvertMatchType(MyConvert.ToInt(aMatchType, 0), ParentImport.OriginPType);
                        }
                    }
                    var _TargetModel = default(MKeyword);
                    //父级为计划标记时不匹配重复
                    if (aParentModel.Tag == ETagType.Plan)
                    {
                        _TargetModel = null;
                    }
                    else
                    {
                        // A keyword matches only with the same plan UUID, parent group UUID and
                        // Repeat, and only the columns in _Columns are loaded.
                        _TargetModel = EditorDB.BKeyword.GetByRepeat(ParentImport.taskCommand.Key, aParentModel.PlanUUID, aParentModel.UUID, _ImportModel.Repeat, _Columns.ToArray());
                    }
                    if (_TargetModel == null)
                    {
                        //全部导入或追加导入，优先新增
                        if (ParentImport.selectResult.Setting.ImportOpt == ImportOperat.Append || ParentImport.selectResult.Setting.ImportOpt == ImportOperat.All)
                        {
                            // _TargetModel is always null on this branch.
                            _ImportReport = ParentImport.SaveKeyword(_KeywordInsertCommand, aParentModel, _GridAgent, _TreeStatus, _ImportModel, _TargetModel);
                        }
                    }
                    else if (ParentImport.selectResult.Setting.ImportOpt == ImportOperat.Update || ParentImport.selectResult.Setting.ImportOpt == ImportOperat.All)
                    {
                        _ImportReport = ParentImport.UpdateKeyword(_KeywordUpdateCommand, _KeywordTagCommand, aParentModel, _UpdateColumns, _TreeStatus, _ImportModel, _TargetModel);
                    }
                    //是否需要继续导入
                    if (ParentImport.taskCommand.IsCancel)
                    {
                        return;
                    }
                    //更新标签
                    if (ParentImport.selectResult.Setting.TagKeywordOpt == TagKeywordOperat.Import)
                    {
                        // Tags are updated whether or not a write happened above. _TargetModel is
                        // null here for new keywords and for every row under a plan-tagged parent.
                        EditorDB.BTabs.UpdateTabs(ParentImport.taskCommand, _ImportKey, _DBHelper.Conn, _TargetModel, _ImportModel);
                    }
                    lock (ParentImport.taskCommand)
                    {
                        // Unlike the group loop, this does not increment batchCount. It reports
                        // the current group progress with this keyword's report, under the same
                        // lock so it cannot interleave with a group's count update.
                        ParentImport.taskCommand.ReportValue(ParentImport.batchCount, ParentImport.groupTotalCount, _ImportReport);
                    }
                }
            }
        }

        /// <summary>
        /// 创意更新列过滤
        /// </summary>
        private sealed class IdeaUpdateColumnFilter
        {
            /// <summary>
            /// Same column check as the group and keyword filters, for idea status models.
            /// </summary>
            public List<string> aUpdateColumns;

            internal bool IsIdeaUpdatedColumn(LocalStatusModel e)
            {
                return aUpdateColumns.Contains(e.ColumnName);
            }

            internal bool IsIdeaUpdatedColumnCheck(LocalStatusModel e)
            {
                return aUpdateColumns.Contains(e.ColumnName);
            }
        }

        /// <summary>
        /// 导入创意
        /// </summary>
        private sealed partial class IdeaImportContext
        {
            /// <summary>
            /// Holds the state for one parent group's idea import: the target key, parent group,
            /// factories, insert, update and tag commands, and the columns allowed in updates.
            /// </summary>
            public PlatformImport ParentImport;
            public DBKey _ImportKey;
            public MGroup aParentModel;
            public ImportReportModel _ImportReport;
            public GridIndexFactory _GridAgent;
            public TreeEditStatusFactory _TreeStatus;
            public DbCommand _IdeaInsertCommand;
            public DbCommand _IdeaUpdateCommand;
            public DbCommand _IdeaTagCommand;
            public List<string> _UpdateColumns;
        }
    }
}
