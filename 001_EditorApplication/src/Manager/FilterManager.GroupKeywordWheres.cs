/*
 * Builds lists of SqlWhere conditions that narrow plan and keyword queries. Each method returns a
 * new list, which stays empty unless the data type passed in is the one the method handles. The
 * group method adds one condition that keeps plans outside a subquery over the group table. The
 * two keyword methods read the duplicate-keyword setting, using defaults when it loads as null.
 * They then pick a grouping column and scope, wrap a raw SQL fragment in a custom condition, and
 * add a second condition on the Type column; they differ only in what selects the branch, the
 * caller's display type or the setting's TargetType.
 */
using System.Collections.Generic;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.SQL.Model;
using Editor.Domain.Setting;
using Editor.Domain.SQL.Enum;
using Editor.Application.Manager;

namespace Editor.Application.Manager
{
    public partial class FilterManager
    {
        /// <summary>
        /// 单元过滤条件
        /// </summary>
        private static List<SqlWhere> BuildGroupWhereClauses(EDataType dataType)
        {
            // This list is returned empty for any data type other than Group, so those callers get
            // no extra condition.
            List<SqlWhere> listSql = new List<SqlWhere>();

            if (dataType == EDataType.Group)
            {
                // The inner select collects GroupIds of rows whose IsDeleted is 0, and the middle
                // select maps them back to PlanIds. The outer fragment keeps PlanIds not in that
                // set, meaning plans with no non-deleted group row. The format string has no
                // placeholders, so string.Format returns the concatenated text unchanged; a
                // literal brace added here would make it throw a FormatException.
                string addSql = string.Format(@" PlanId not in 
                        (select PlanId from [" + Editor.Domain.EditorDB.JW_Group.TableName + @"] where [" + Editor.Domain.EditorDB.JW_Group.TableName + @"].[GroupId] in 
                        (select GroupId from [" + Editor.Domain.EditorDB.JW_Group.TableName + @"] where IsDeleted=0)) ");

                // The fragment is handed to the plan DAL along with the column name PlanId, and it
                // is joined to other conditions with AND.
                SqlWhere where = DalFactory.EditorDB.Plan.GetWhereNotContain(ESqlConnectionSign.And, "PlanId", addSql);

                listSql.Add(where);
            }

            // For EDataType.Group the list holds exactly one condition.
            return listSql;
        }

        /// <summary>
        /// 关键词去重过滤条件
        /// </summary>
        private static List<SqlWhere> BuildKeywordWhereClauses(EDataType dataType, EDataType showDataType)
        {
            // This list ends up with at most two conditions, a dedup fragment from the switch and
            // a Type filter, and with none when dataType is not Keyword.
            List<SqlWhere> listSql = new List<SqlWhere>();

            // The setting is loaded on every call, before the data type is checked, so it is read
            // even when the result will be empty.
            DelRepeatKeywordSetting reKeywordSetting = EditorSettingManager.LoadDelRepeatKeywordSetting();

            // These fragments supply the WHEN arm of a CASE on IsDeleted (sWhen) or on Pause
            // (tWhen). A row with 0 there maps to a non-empty label, and the ELSE arm supplies the
            // other label.
            string sWhen = " when 0 then '未删除' ";
            string tWhen = " when 0 then '未暂停' ";

            // A null setting is replaced by defaults. With IsSameMode false, every case below
            // takes its else arm, which groups by the text column and PlanID.
            if (reKeywordSetting == null)
            {
                reKeywordSetting = new DelRepeatKeywordSetting();
                reKeywordSetting.IsSameMode = false;
                reKeywordSetting.IsSamePhrash = false;
                // TargetType is not read by this method; only IsSameMode and IsSamePhrash steer
                // the branches here.
                reKeywordSetting.TargetType = EDataType.Plan;
                reKeywordSetting.IsUnShowDeleatedKeyword = false;
                reKeywordSetting.IsUnShowPausedKeyword = false;
                reKeywordSetting.IsSaveAllInGroup = true;
            }

            // Only keyword queries are filtered, and any other dataType returns the empty list.
            if (dataType == EDataType.Keyword)
            {
                // The caller's display type, not the setting's TargetType, picks the branch. A
                // value other than Plan, Group or Idea adds no dedup fragment but still reaches
                // the Type filter after the switch.
                switch (showDataType)
                {
                    case EDataType.Plan:
                        {
                            string sql = string.Empty;
                            // IsSameMode narrows the duplicate scope from plan to group, and
                            // IsSamePhrash is only read inside it.
                            if (reKeywordSetting.IsSameMode)
                            {
                                if (reKeywordSetting.IsSamePhrash)
                                {
                                    // The first half takes Word/GroupId groups with a single row,
                                    // so a keyword that is unique within its group passes the
                                    // count test whatever its IsDeleted value. The CASE test on
                                    // Pause is applied as well.
                                    sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY Word,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].GroupId HAVING Count(*)=1 AND  (case Pause" + tWhen + "ELSE '已暂停' END)>0 ) ";

                                    // The second half is joined with OR and takes groups of more
                                    // than one row where not every row is deleted. For IsDeleted
                                    // flags 1,1,0 the sum is 2, below the count of 3, so that
                                    // group's ids qualify. For flags 1,1,1 the sum of 3 equals the
                                    // count, and the group is dropped.
                                    sql += @" OR KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY Word,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].GroupID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case Pause" + tWhen + "ELSE '已暂停' END)>0 ) ";

                                }
                                else
                                {
                                    // Without IsSamePhrash, single-row groups are left out. Only
                                    // Word/GroupID groups with two or more rows and at least one
                                    // row not deleted qualify, and the CASE here tests IsDeleted
                                    // rather than Pause.
                                    sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY Word,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].GroupID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case IsDeleted" + sWhen + "ELSE '已删除' END)>0 ) ";
                                }
                            }
                            else
                            {
                                // On the default path, duplicates are counted across a whole plan
                                // by grouping on Word and PlanID. It uses the same count, sum and
                                // IsDeleted tests as the branch above.
                                sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                @"] GROUP BY Word,PlanID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case IsDeleted" + sWhen + "ELSE '已删除' END)>0 ) ";
                            }

                            // The fragment is wrapped as a custom condition on the keyword DAL and
                            // joined with AND. When the fragment has its own OR, that OR sits
                            // inside this text.
                            SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereCustom(ESqlConnectionSign.And, sql);

                            listSql.Add(where);
                            break;
                        }
                    // This case has the same three shapes as the Plan case, except that every Word
                    // reference is qualified with the keyword table name.
                    case EDataType.Group:
                        {
                            string sql = string.Empty;
                            if (reKeywordSetting.IsSameMode)
                            {
                                if (reKeywordSetting.IsSamePhrash)
                                {
                                    sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].Word,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].GroupId HAVING Count(*)=1 AND  (case Pause" + tWhen + "ELSE '已暂停' END)>0 ) ";

                                    sql += @" OR KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].Word,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].GroupID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case Pause" + tWhen + "ELSE '已暂停' END)>0 ) ";

                                }
                                else
                                {
                                    sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].Word,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].GroupID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case IsDeleted" + sWhen + "ELSE '已删除' END)>0 ) ";
                                }
                            }
                            else
                            {
                                sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].Word,PlanID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case IsDeleted" + sWhen + "ELSE '已删除' END)>0 ) ";
                            }

                            SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereCustom(ESqlConnectionSign.And, sql);

                            listSql.Add(where);
                            break;
                        }
                    // This case groups on Title instead of Word, so duplicates are judged by title
                    // text within the same group or plan.
                    case EDataType.Idea:
                        {
                            string sql = string.Empty;
                            if (reKeywordSetting.IsSameMode)
                            {
                                if (reKeywordSetting.IsSamePhrash)
                                {
                                    // This branch takes Title/GroupId groups with one row, ORed
                                    // below with multi-row groups that are not all deleted. Both
                                    // halves carry the Pause CASE.
                                    sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].Title,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].GroupId HAVING Count(*)=1 AND  (case Pause" + tWhen + "ELSE '已暂停' END)>0 ) ";

                                    sql += @" OR KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].Title,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].GroupID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case Pause" + tWhen + "ELSE '已暂停' END)>0 ) ";

                                }
                                else
                                {
                                    sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].Title,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].GroupID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case IsDeleted" + sWhen + "ELSE '已删除' END)>0 ) ";
                                }
                            }
                            else
                            {
                                // On the default Idea path, Title/PlanID groups of two or more
                                // rows qualify when at least one row is not deleted.
                                sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].Title,PlanID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case IsDeleted" + sWhen + "ELSE '已删除' END)>0 ) ";
                            }

                            SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereCustom(ESqlConnectionSign.And, sql);

                            listSql.Add(where);
                            break;
                        }
                }


                //只删掉关键词
                SqlWhere where1 = DalFactory.EditorDB.Keyword.GetWhereNotEqual(ESqlConnectionSign.And, "Type", ETagType.OnlyDelKeyword);

                // This is added after the switch whenever dataType is Keyword. Rows whose Type
                // equals OnlyDelKeyword are excluded even when no dedup fragment was produced.
                listSql.Add(where1);
            }

            // The list order is the dedup fragment first, then the Type filter.
            return listSql;
        }

        /// <summary>
        /// 按去重设置的目标类型生成关键词去重过滤条件
        /// </summary>
        private static List<SqlWhere> BuildRepeatKeywordWhereClauses(EDataType dataType)
        {
            // This method mirrors the one above, except that the branch comes from the saved
            // setting rather than from a caller-supplied display type.
            List<SqlWhere> listSql = new List<SqlWhere>();

            // These are the same CASE fragments as in the method above; they are declared before
            // the data type check and go unused when it fails.
            string sWhen = " when 0 then '未删除' ";
            string tWhen = " when 0 then '未暂停' ";

            if (dataType == EDataType.Keyword)
            {
                // Here the setting is loaded only inside the Keyword check, so non-keyword calls
                // skip the settings read.
                DelRepeatKeywordSetting reKeywordSetting = EditorSettingManager.LoadDelRepeatKeywordSetting();

                // These are the same defaults as above. With TargetType Plan and IsSameMode false,
                // a missing setting yields the Word/PlanID fragment from the Plan case.
                if (reKeywordSetting == null)
                {
                    reKeywordSetting = new DelRepeatKeywordSetting();
                    reKeywordSetting.IsSameMode = false;
                    reKeywordSetting.IsSamePhrash = false;
                    reKeywordSetting.TargetType = EDataType.Plan;
                    reKeywordSetting.IsUnShowDeleatedKeyword = false;
                    reKeywordSetting.IsUnShowPausedKeyword = false;
                    reKeywordSetting.IsSaveAllInGroup = true;
                }

                // For each target type, the fragments match the method above character for
                // character. A change to one grouping rule therefore needs the same edit in both
                // methods.
                switch (reKeywordSetting.TargetType)
                {
                    case EDataType.Plan:
                        {
                            string sql = string.Empty;
                            if (reKeywordSetting.IsSameMode)
                            {
                                if (reKeywordSetting.IsSamePhrash)
                                {
                                    sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY Word,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].GroupId HAVING Count(*)=1 AND  (case Pause" + tWhen + "ELSE '已暂停' END)>0 ) ";

                                    sql += @" OR KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY Word,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].GroupID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case Pause" + tWhen + "ELSE '已暂停' END)>0 ) ";
                                }
                                else
                                {
                                    sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY Word,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].GroupID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case IsDeleted" + sWhen + "ELSE '已删除' END)>0 ) ";
                                }
                            }
                            else
                            {
                                // A missing or default setting produces this fragment.
                                sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                @"] GROUP BY Word,PlanID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case IsDeleted" + sWhen + "ELSE '已删除' END)>0 ) ";
                            }

                            // This is the same AND-joined custom condition as in the method above.
                            SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereCustom(ESqlConnectionSign.And, sql);

                            listSql.Add(where);
                            break;
                        }
                    case EDataType.Group:
                        {
                            string sql = string.Empty;
                            if (reKeywordSetting.IsSameMode)
                            {
                                if (reKeywordSetting.IsSamePhrash)
                                {
                                    sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].Word,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].GroupId HAVING Count(*)=1 AND  (case Pause" + tWhen + "ELSE '已暂停' END)>0 ) ";

                                    sql += @" OR KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].Word,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].GroupID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case Pause" + tWhen + "ELSE '已暂停' END)>0 ) ";
                                }
                                else
                                {
                                    sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].Word,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].GroupID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case IsDeleted" + sWhen + "ELSE '已删除' END)>0 ) ";
                                }
                            }
                            else
                            {
                                sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].Word,PlanID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case IsDeleted" + sWhen + "ELSE '已删除' END)>0 ) ";
                            }

                            SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereCustom(ESqlConnectionSign.And, sql);

                            listSql.Add(where);
                            break;
                        }
                    // This case uses Title-based grouping, as in the Idea case of the method
                    // above.
                    case EDataType.Idea:
                        {
                            string sql = string.Empty;
                            if (reKeywordSetting.IsSameMode)
                            {
                                if (reKeywordSetting.IsSamePhrash)
                                {
                                    sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].Title,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].GroupId HAVING Count(*)=1 AND  (case Pause" + tWhen + "ELSE '已暂停' END)>0 ) ";

                                    sql += @" OR KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].Title,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].GroupID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case Pause" + tWhen + "ELSE '已暂停' END)>0 ) ";
                                }
                                else
                                {
                                    sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                    "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + "].Title,[" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].GroupID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case IsDeleted" + sWhen + "ELSE '已删除' END)>0 ) ";
                                }
                            }
                            else
                            {
                                sql = @" KeywordId in
                                ( 
                                SELECT [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].KeywordId FROM [" + JW_Keyword.TableName +
                                "] GROUP BY [" + Editor.Domain.EditorDB.JW_Keyword.TableName + @"].Title,PlanID HAVING Count(*)>1 AND SUM(IsDeleted)<Count(*) AND (case IsDeleted" + sWhen + "ELSE '已删除' END)>0 ) ";
                            }

                            SqlWhere where = DalFactory.EditorDB.Keyword.GetWhereCustom(ESqlConnectionSign.And, sql);

                            listSql.Add(where);
                            break;
                        }
                }


                //只删掉关键词
                SqlWhere where1 = DalFactory.EditorDB.Keyword.GetWhereNotEqual(ESqlConnectionSign.And, "Type", ETagType.OnlyDelKeyword);

                // This is appended last whenever dataType is Keyword, including when TargetType
                // matches none of the three cases.
                listSql.Add(where1);
            }

            // The list is empty for non-keyword data types; otherwise it holds the Type filter
            // and, for the three handled targets, one dedup fragment before it.
            return listSql;
        }
    }
}
