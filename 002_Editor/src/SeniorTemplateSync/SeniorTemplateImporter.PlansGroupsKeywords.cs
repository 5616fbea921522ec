using Editor.Domain.CommEnum;
using System;
using System.Data.Common;
using Editor.DalInterface;
using Pro.Common;
using System.Text;
using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using Editor.Domain.Common;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using AppLogging;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateImporter
    {
        /// <summary>
        /// 计划
        /// </summary>
        /// <param name="r"></param>
        private bool SavePlan(RecordSource r, DbConnection connection)
        {
            try
            {
                MPlan mPlan = new MPlan();
                // Defaults are applied before reading the record, so any column present in the
                // record overrides them and absent columns keep them.
                BPlan.SetAddDefault(this.command.Key, mPlan);
                this.ReadPlanFields(mPlan, r);
                ((JW_Plan)mPlan).Tag = ETagType.Default;

                // Repeat and backup state is updated after all fields are read, so it sees the
                // final mapped values.
                BPlan.UpdateRepeat(mPlan);
                BPlan.UpdateBak(mPlan);

                DbCommand dbCommand = null;
                // One insert command per data type is created on first use and cached in
                // insertCommands, so later plans only rebind parameters; the cached command stays
                // bound to the connection passed on that first call.
                if (insertCommands.ContainsKey(EDataType.Plan))
                {
                    dbCommand = insertCommands[EDataType.Plan];
                }
                else
                {
                    dbCommand = DalFactory.EditorDB.Plan.GetInsertCommand(connection);
                    insertCommands[EDataType.Plan] = dbCommand;
                }
                DalFactory.EditorDB.Plan.SetParameter(dbCommand, mPlan);
                DalFactory.EditorDB.Plan.ExecuteNonQuery(dbCommand);

                // Plans are indexed by their source ID so that groups and keywords read later can
                // look up the parent's UUID; a repeated ID overwrites the earlier entry.
                this.planCache[((JW_Plan)mPlan).ID] = mPlan;
                // Progress is reported only after a successful insert, and the current and total
                // counters are passed as they stand.
                this.progress(this.processedCount, this.totalCount, EDataType.Plan);

                return true;
            }
            catch (Exception e)
            {
                // Failures are logged and reported as false so the caller can decide whether to go
                // on with the next record.
                AppLog.GetLogParent().Print.Error(e);
                return false;
            }
        }
        /// <summary>
        /// 设置计划的值
        /// </summary>
        /// <param name="a"></param>
        /// <param name="r"></param>
        private void ReadPlanFields(MPlan a, RecordSource r)
        {
            // Any exception while mapping is logged and passed on, so the caller does not insert
            // a partly filled plan.
            try
            {
                foreach (App.Content.ContentItem rs in r.GetFields())
                {
                    switch (rs.GetContent())
                    {
                        case CPlan.ID:
                            {
                                ((JW_Plan)a).ID = MyConvert.ToLong(rs.Data);
                                break;
                            }
                        case CPlan.Name:
                            {
                                ((JW_Plan)a).Name = rs.Data;
                                break;
                            }
                        case CPlan.Budget:
                            {
                                double output = 0;
                                // When a value fails to parse, the field keeps the default from
                                // SetAddDefault instead of failing the whole record; the same rule
                                // holds for every parsed field below.
                                if (!enumParser.ParseDouble(rs.Data, out output))
                                {
                                    break;
                                }
                                ((JW_Plan)a).Budget = output;
                                break;
                            }
                        case CPlan.Regions:
                            {
                                string output = null;
                                if (!enumParser.ConvertAreaNamesToCodes(rs.Data, out output))
                                {
                                    break;
                                }
                                ((JW_Plan)a).Regions = output;
                                break;
                            }
#if false // fields of another version: the plan, group and keyword tables have no such column
                        case CPlan.ExcludeIps:
                            {
                                string output = null;
                                if (!enumParser.TryParseExcludeIps(rs.Data, out output))
                                {
                                    break;
                                }
                                ((JW_Plan)a).ExcludeIps = output;
                                break;
                            }
#endif
                        case CPlan.Negative:
                            {
                                string negative = null;
                                int count = 0;
                                // Both negative lists are parsed with the task key and yield the
                                // text and an item count together; the count is only written when
                                // parsing succeeds, so text and count never diverge.
                                if (!enumParser.TryParseNegative(this.command.Key, rs.Data, out negative, out count))
                                {
                                    break;
                                }
                                ((JW_Plan)a).Negative = negative;
                                ((JW_Plan)a).NegativeCount = count;
                                break;
                            }
                        case CPlan.ExactNegative:
                            {
                                string exactNegative = null;
                                int count = 0;
                                if (!enumParser.TryParseNegative(this.command.Key, rs.Data, out exactNegative, out count))
                                {
                                    break;
                                }
                                ((JW_Plan)a).ExactNegative = exactNegative;
                                ((JW_Plan)a).ExactNegativeCount = count;
                                break;
                            }
                        case CPlan.Schedule:
                            {
                                string output = null;
                                if (!enumParser.ConvertPlanSchedules(rs.Data, out output))
                                {
                                    break;
                                }
                                ((JW_Plan)a).Schedule = output;
                                break;
                            }
#if false // fields of another version: the plan, group and keyword tables have no such column
                        case CPlan.ShowProb:
                            {
                                EShowProb showProb = EShowProb.Click;
                                if (!enumParser.TryParseShowProb(rs.Data, out showProb))
                                {
                                    break;
                                }
                                ((JW_Plan)a).ShowProb = showProb;
                                break;
                            }
#endif
                        case CPlan.Pause:
                            {
                                EPause pause = EPause.enable;
                                if (!enumParser.ParsePause(rs.Data, out pause))
                                {
                                    break;
                                }
                                ((JW_Plan)a).Pause = pause;
                                break;
                            }
                        case CPlan.OnlineStatus:
                            {
                                EOnlineStatus os = EOnlineStatus.None;
                                if (!enumParser.TryGetOnlineStatus(EDataType.Plan, rs.Data, out os))
                                {
                                    break;
                                }
                                ((JW_Plan)a).OnlineStatus = os;
                                break;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                AppLog.GetLogParent().Print.Error(e);
                throw;
            }
        }

        /// <summary>
        /// 单元
        /// </summary>
        /// <param name="r"></param>
        private bool SaveGroup(RecordSource r, DbConnection connection)
        {
            try
            {
                MGroup mGroup = new MGroup();
                BGroup.SetAddDefault(this.command.Key, mGroup);
                // Fields must be read before the parent check because PlanID comes from the
                // record.
                this.ReadGroupFields(mGroup, r);
                if (!this.planCache.ContainsKey(mGroup.PlanID))
                {
                    // A group whose plan was not imported is skipped, yet true is returned, so the
                    // caller treats it as handled rather than failed; plans must therefore be
                    // saved before their groups.
                    return true;
                }
                // The group stores the parent plan's UUID as well as its source PlanID, linking it
                // to the locally inserted plan row.
                mGroup.PlanUUID = this.planCache[mGroup.PlanID].UUID;
                ((JW_Group)mGroup).Tag = ETagType.Default;

                BGroup.UpdateRepeat(mGroup);
                BGroup.UpdateBak(mGroup);

                DbCommand dbCommand = null;
                if (insertCommands.ContainsKey(EDataType.Group))
                {
                    dbCommand = insertCommands[EDataType.Group];
                }
                else
                {
                    dbCommand = DalFactory.EditorDB.Group.GetInsertCommand(connection);
                    insertCommands[EDataType.Group] = dbCommand;
                }
                DalFactory.EditorDB.Group.SetParameter(dbCommand, mGroup);
                DalFactory.EditorDB.Group.ExecuteNonQuery(dbCommand);

                // Groups are indexed by source ID for the keyword lookup; keywords are not indexed
                // because nothing below them is imported.
                this.groupCache[((JW_Group)mGroup).ID] = mGroup;
                this.progress(this.processedCount, this.totalCount, EDataType.Group);
                return true;
            }
            catch (Exception e)
            {
                AppLog.GetLogParent().Print.Error(e);
                return false;
            }
        }
        /// <summary>
        /// 设置单元值
        /// </summary>
        /// <param name="a"></param>
        /// <param name="r"></param>
        private void ReadGroupFields(MGroup a, RecordSource r)
        {
            // As with plans, a mapping exception is logged and passed on, so the group is not
            // saved with only the fields set so far.
            try
            {
                foreach (App.Content.ContentItem rs in r.GetFields())
                {
                    switch (rs.GetContent())
                    {
                        case CGroup.PlanID:
                            {
                                ((JW_Group)a).PlanID = MyConvert.ToLong(rs.Data);
                                break;
                            }
                        case CGroup.ID:
                            {
                                ((JW_Group)a).ID = MyConvert.ToLong(rs.Data);
                                break;
                            }
                        case CGroup.Name:
                            {
                                ((JW_Group)a).Name = rs.Data;
                                break;
                            }
                        case CGroup.Price:
                            {
                                double price = 0;
                                if (!enumParser.ParseDoubleWithLog(rs.Data, out price))
                                {
                                    break;
                                }
                                ((JW_Group)a).Price = price;
                                break;
                            }
#if false // fields of another version: the plan, group and keyword tables have no such column
                        case CGroup.ExactRatio:
                            {
                                double ratio = 0;
                                // Exact, phrase and broad ratios share one parser, so they accept
                                // the same input format.
                                if (!enumParser.ParseDoubleOrFalse(rs.Data, out ratio))
                                {
                                    break;
                                }
                                ((JW_Group)a).ExactRatio = ratio;
                                break;
                            }
                        case CGroup.PhraseRatio:
                            {
                                double ratio = 0;
                                if (!enumParser.ParseDoubleOrFalse(rs.Data, out ratio))
                                {
                                    break;
                                }
                                ((JW_Group)a).PhraseRatio = ratio;
                                break;
                            }
                        case CGroup.BroadRatio:
                            {
                                double ratio = 0;
                                if (!enumParser.ParseDoubleOrFalse(rs.Data, out ratio))
                                {
                                    break;
                                }
                                ((JW_Group)a).BroadRatio = ratio;
                                break;
                            }
                        case CGroup.AdPlatformOS:
                            {
                                EAdPlatformOS output = EAdPlatformOS.All;
                                if (!enumParser.TryParseAdPlatformOS(rs.Data, out output))
                                {
                                    break;
                                }
                                ((JW_Group)a).AdPlatformOS = output;
                                break;
                            }
#endif
                        case CGroup.Negative:
                            {
                                string negative = null;
                                int count = 0;
                                if (!enumParser.TryParseNegative(this.command.Key, rs.Data, out negative, out count))
                                {
                                    break;
                                }
                                ((JW_Group)a).Negative = negative;
                                ((JW_Group)a).NegativeCount = count;
                                break;
                            }
                        case CGroup.ExactNegative:
                            {
                                string exactNegative = null;
                                int count = 0;
                                if (!enumParser.TryParseNegative(this.command.Key, rs.Data, out exactNegative, out count))
                                {
                                    break;
                                }
                                ((JW_Group)a).ExactNegative = exactNegative;
                                ((JW_Group)a).ExactNegativeCount = count;
                                break;
                            }
                        case CGroup.Pause:
                            {
                                EPause pause = EPause.enable;
                                if (!enumParser.ParsePause(rs.Data, out pause))
                                {
                                    break;
                                }
                                ((JW_Group)a).Pause = pause;
                                break;
                            }
                        case CGroup.OnlineStatus:
                            {
                                EOnlineStatus os = EOnlineStatus.None;
                                if (!enumParser.TryGetOnlineStatus(EDataType.Group, rs.Data, out os))
                                {
                                    break;
                                }
                                ((JW_Group)a).OnlineStatus = os;
                                break;
                            }
                    }
                }
            }
            catch (Exception e)
            {
                AppLog.GetLogParent().Print.Error(e);
                throw;
            }
        }

        /// <summary>
        /// 关键词
        /// </summary>
        /// <param name="r"></param>
        private bool SaveKeyword(RecordSource r, DbConnection connection)
        {
            try
            {
                MKeyword mKeyword = new MKeyword();
                BKeyword.SetAddDefault(this.command.Key, mKeyword);
                this.ReadKeywordFields(mKeyword, r);
                // A keyword is skipped, still returning true, unless both its plan and its group
                // were saved earlier in this run; plans and groups must be imported before
                // keywords.
                if (!this.planCache.ContainsKey(mKeyword.PlanID))
                {
                    return true;
                }
                if (!this.groupCache.ContainsKey(mKeyword.GroupID))
                {
                    return true;
                }
                // Both parent UUIDs are copied from the saved plan and group so the keyword row
                // links to the local records.
                mKeyword.PlanUUID = this.planCache[mKeyword.PlanID].UUID;
                mKeyword.GroupUUID = this.groupCache[mKeyword.GroupID].UUID;
                ((JW_Keyword)mKeyword).Tag = ETagType.Default;

                BKeyword.UpdateRepeat(mKeyword);
                BKeyword.UpdateBak(mKeyword);

                DbCommand dbCommand = null;
                if (insertCommands.ContainsKey(EDataType.Keyword))
                {
                    dbCommand = insertCommands[EDataType.Keyword];
                }
                else
                {
                    dbCommand = DalFactory.EditorDB.Keyword.GetInsertCommand(connection);
                    insertCommands[EDataType.Keyword] = dbCommand;
                }
                DalFactory.EditorDB.Keyword.SetParameter(dbCommand, mKeyword);
                DalFactory.EditorDB.Keyword.ExecuteNonQuery(dbCommand);

                this.progress(this.processedCount, this.totalCount, EDataType.Keyword);
                return true;
            }
            catch (Exception e)
            {
                AppLog.GetLogParent().Print.Error(e);
                return false;
            }
        }
        /// <summary>
        /// 设置关键词值
        /// </summary>
        /// <param name="a"></param>
        /// <param name="r"></param>
        private void ReadKeywordFields(MKeyword a, RecordSource r)
        {
            try
            {
                // Columns are handled in record order; unknown column names are ignored.
                foreach (App.Content.ContentItem rs in r.GetFields())
                {
                    switch (rs.GetContent())
                    {
                        case CKeyword.PlanID:
                            {
                                ((JW_Keyword)a).PlanID = MyConvert.ToLong(rs.Data);
                                break;
                            }
                        case CKeyword.GroupID:
                            {
                                ((JW_Keyword)a).GroupID = MyConvert.ToLong(rs.Data);
                                break;
                            }
                        case CKeyword.ID:
                            {
                                ((JW_Keyword)a).ID = MyConvert.ToLong(rs.Data);
                                break;
                            }
                        case CKeyword.Word:
                            {
                                ((JW_Keyword)a).Word = rs.Data;
                                ((JW_Keyword)a).WordLength = Encoding.Default.GetByteCount(((JW_Keyword)a).Word);
                                break;
                            }
                        case CKeyword.Price:
                            {
                                double price = 0;
                                if (!enumParser.ParseDoubleUnguarded(rs.Data, out price))
                                {
                                    break;
                                }
                                ((JW_Keyword)a).Price = price;
                                break;
                            }
                        case CKeyword.VisitUrl:
                            {
                                ((JW_Keyword)a).VisitUrl = rs.Data;
                                break;
                            }
                        case CKeyword.MatchType:
                            {
                                // This initial value is only a placeholder for the out parameter;
                                // it is never assigned when parsing fails.
                                EMatchType matchType = EMatchType.Negative;
                                if (!enumParser.ParseMatchType(rs.Data, out matchType))
                                {
                                    break;
                                }
                                ((JW_Keyword)a).MatchType = matchType;
                                break;
                            }
                        case CKeyword.Pause:
                            {
                                EPause pause = EPause.enable;
                                if (!enumParser.ParsePause(rs.Data, out pause))
                                {
                                    break;
                                }
                                ((JW_Keyword)a).Pause = pause;
                                break;
                            }
                        case CKeyword.OnlineStatus:
                            {
                                EOnlineStatus output = EOnlineStatus.None;
                                if (!enumParser.TryGetOnlineStatus(EDataType.Keyword, rs.Data, out output))
                                {
                                    break;
                                }
                                ((JW_Keyword)a).OnlineStatus = output;
                                break;
                            }
                        // Quality and Reason are copied without a parser, unlike the other status
                        // fields.
                        case CKeyword.Quality:
                            {
                                ((JW_Keyword)a).Quality = MyConvert.ToInt(rs.Data);
                                break;
                            }
#if false // fields of another version: the plan, group and keyword tables have no such column
                        case CKeyword.Reason:
                            {
                                ((JW_Keyword)a).Reason = rs.Data;
                                break;
                            }
#endif
                    }
                }
                ((JW_Keyword)a).Tabs = TabsFactory.GetTabByKeywordID(this.command.Key, ((JW_Keyword)a).ID);
            }
            catch (Exception e)
            {
                // The exception is passed on here too, so SaveKeyword does not insert the fields
                // read so far.
                AppLog.GetLogParent().Print.Error(e);
                throw;
            }
        }

    }
}
