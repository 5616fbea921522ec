using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;
using Editor.Domain.SQL;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// Data access for advanced ad creatives: binds creative fields to command parameters and
    /// builds the creative query joined with its campaign and ad group.
    /// </summary>
    public partial class DSeniorTagAbstract : DBasic, ISeniorTagAbstract
    {
        /// <summary>
        /// NoInlining keeps this method out of the JIT's inlining, so it always runs as its own
        /// call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_SeniorTagAbstract aModel, params string[] aColumns)//参数化编译包含写入数据库字段名
        {
            // Each listed column makes exactly one SetParameter call, so a name listed twice is
            // bound twice under the same parameter name.
            foreach (string t in aColumns)
            {
                switch (t)
                {
                    // Every case passes the column-name constant as the parameter name, so the SQL
                    // text must use parameter names built from these same constants.
                    case JW_BaseSeniorAbstract.Attribute.UUID:
                        {
                            SetParameter(aComm, JW_BaseSeniorAbstract.Attribute.UUID, aModel.SqlGetUUID());
                            break;
                        }
                    case JW_BaseSeniorAbstract.Attribute.ID://将自增量ID设置为输入参数
                        {
                            SetParameter(aComm, JW_BaseSeniorAbstract.Attribute.ID, aModel.SqlGetID());
                            break;
                        }
                    case JW_BaseSeniorAbstract.Attribute.PlanUUID:
                        {
                            SetParameter(aComm, JW_BaseSeniorAbstract.Attribute.PlanUUID, aModel.SqlGetPlanUUID());
                            break;
                        }
                    case JW_BaseSeniorAbstract.Attribute.PlanID:
                        {
                            SetParameter(aComm, JW_BaseSeniorAbstract.Attribute.PlanID, aModel.SqlGetPlanID());
                            break;
                        }
                    case JW_BaseSeniorAbstract.Attribute.GroupUUID:
                        {
                            SetParameter(aComm, JW_BaseSeniorAbstract.Attribute.GroupUUID, aModel.SqlGetGroupUUID());
                            break;
                        }
                    // The case labels come from three attribute classes. They must stay
                    // compile-time constants with distinct values, or this switch will not
                    // compile.
                    case JW_TagSeniorAbstract.Attribute.ConflictsStatus:
                        {
                            SetParameter(aComm, JW_TagSeniorAbstract.Attribute.ConflictsStatus, aModel.SqlGetConflictsStatus());
                            break;
                        }
                    case JW_BaseSeniorAbstract.Attribute.GroupID:
                        {
                            SetParameter(aComm, JW_BaseSeniorAbstract.Attribute.GroupID, aModel.SqlGetGroupID());
                            break;
                        }
                    case JW_TagSeniorAbstract.Attribute.RepeatStatus:
                        {
                            SetParameter(aComm, JW_TagSeniorAbstract.Attribute.RepeatStatus, aModel.SqlGetRepeatStatus());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.OnlineStatus:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.OnlineStatus, aModel.SqlGetOnlineStatus());
                            break;
                        }
                    case JW_BaseSeniorAbstract.Attribute.LocalStatus:
                        {
                            SetParameter(aComm, JW_BaseSeniorAbstract.Attribute.LocalStatus, aModel.SqlGetLocalStatus());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.Tag:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.Tag, aModel.SqlGetTag());
                            break;
                        }
                    // Each field has a matching Bak column, and each is bound on its own. Binding
                    // one of a pair never sets the other.
                    case JW_SeniorTagAbstract.Attribute.TagBak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.TagBak, aModel.SqlGetTagBak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.Title:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.Title, aModel.SqlGetTitle());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.TitleBak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.TitleBak, aModel.SqlGetTitleBak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.DescText:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.DescText, aModel.SqlGetDescText());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.DescTextBak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.DescTextBak, aModel.SqlGetDescTextBak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.ShowUrl:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.ShowUrl, aModel.SqlGetShowUrl());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.ShowUrlBak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.ShowUrlBak, aModel.SqlGetShowUrlBak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.TargetUrl:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.TargetUrl, aModel.SqlGetTargetUrl());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.TargetUrlBak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.TargetUrlBak, aModel.SqlGetTargetUrlBak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.Tag_1H1:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.Tag_1H1, aModel.SqlGetTag1H1());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.Tag_1H1_Bak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.Tag_1H1_Bak, aModel.SqlGetTag1H1Bak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.Text_1:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.Text_1, aModel.SqlGetText1());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.Text_1_Bak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.Text_1_Bak, aModel.SqlGetText1Bak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.TargetUrl_1:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.TargetUrl_1, aModel.SqlGetTargetUrl1());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.TargetUrl_1_Bak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.TargetUrl_1_Bak, aModel.SqlGetTargetUrl1Bak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.Tag_2H1:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.Tag_2H1, aModel.SqlGetTag2H1());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.Tag_2H1_Bak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.Tag_2H1_Bak, aModel.SqlGetTag2H1Bak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.Text_2:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.Text_2, aModel.SqlGetText2());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.Text_2_Bak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.Text_2_Bak, aModel.SqlGetText2Bak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.TargetUrl_2:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.TargetUrl_2, aModel.SqlGetTargetUrl2());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.TargetUrl_2_Bak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.TargetUrl_2_Bak, aModel.SqlGetTargetUrl2Bak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.Pause:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.Pause, aModel.SqlGetPause());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.PauseBak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.PauseBak, aModel.SqlGetPauseBak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.Repeat:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.Repeat, aModel.SqlGetRepeat());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.RepeatBak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.RepeatBak, aModel.SqlGetRepeatBak());
                            break;
                        }
                    case JW_TagSeniorAbstract.Attribute.Reason:
                        {
                            SetParameter(aComm, JW_TagSeniorAbstract.Attribute.Reason, aModel.SqlGetReason());
                            break;
                        }
                    // The phone, app and image relation columns are bound from the model's own
                    // getters like every other field. Their stored form is decided by the SqlGet
                    // methods, not here.
                    case JW_SeniorTagAbstract.Attribute.PhoneLib_Relations_Bak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.PhoneLib_Relations_Bak, aModel.SqlGetPhoneLibRelationsBak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.PhoneLib_Relations:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.PhoneLib_Relations, aModel.SqlGetPhoneLibRelations());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.AppLib_Relations_Bak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.AppLib_Relations_Bak, aModel.SqlGetAppLibRelationsBak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.AppLib_Relations:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.AppLib_Relations, aModel.SqlGetAppLibRelations());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.ImageLib_Relations_Bak:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.ImageLib_Relations_Bak, aModel.SqlGetImageLibRelationsBak());
                            break;
                        }
                    case JW_SeniorTagAbstract.Attribute.ImageLib_Relations:
                        {
                            SetParameter(aComm, JW_SeniorTagAbstract.Attribute.ImageLib_Relations, aModel.SqlGetImageLibRelations());
                            break;
                        }
                    // LastUpdateTime is taken from the model as it stands. This method never sets
                    // the time itself, so the caller must refresh it before a write if it should
                    // change.
                    case JW_BaseSeniorAbstract.Attribute.LastUpdateTime:
                        {
                            SetParameter(aComm, JW_BaseSeniorAbstract.Attribute.LastUpdateTime, aModel.SqlGetLastUpdateTime());
                            break;
                        }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetRepeatValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetConflictValidCommand(DbConnection aConn, long aParentUUID)
        {
            return null;
        }

        // The union select is built from SqlGrammar tokens (Select, point, DouHao ...) that no file declares and whose text
        // the code does not give: it stays out of the build (DSeniorTagAbstract.Table holds this table's).
#if TAGABSTRACT_SQLGRAMMAR
        /// <summary>
        /// Builds the creative SELECT and adds fixed campaign and ad-group columns from two LEFT
        /// JOINs. The where, sort and group lists feed the clause builders in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DbCommand GetSelectUnionCommand(DbConnection aConn, List<SqlWhere> aWhere, List<SqlSort> aSorts, List<SqlGroup> aGroups, params SqlColumn[] aColumns)
        {
            // The SQL text and its parameters are gathered separately. The parameters are attached
            // only once the whole text has been built.
            StringBuilder tBuilder = new StringBuilder();
            List<SQLiteParameter> tCacheWhere = new List<SQLiteParameter>();

            tBuilder.Append(SqlGrammar.Select);

            // With no columns requested, a table-wide selection on the creative table is used
            // instead of a column list.
            if (aColumns == null || aColumns.Length == 0)
            {
                tBuilder.Append(SqlGrammar.point + JW_SeniorTagAbstract.TableName + SqlGrammar.point2);
            }
            else
            {
                // Every caller column is written with a trailing separator, so the fixed campaign
                // and group columns that follow always join cleanly to the list.
                foreach (SqlColumn t in aColumns)
                {
                    // A column with no table name is written bare. Its name must then be unique
                    // across the creative, campaign and group tables, or SQLite rejects it as
                    // ambiguous.
                    if (string.IsNullOrEmpty(t.TableName))
                    {
                        tBuilder.Append(t.ColumnName + SqlGrammar.DouHao);
                    }
                    else
                    {
                        tBuilder.Append(SqlGrammar.point + t.TableName + SqlGrammar.point3 + t.ColumnName + SqlGrammar.DouHao);
                    }
                }
            }

            // The campaign and group columns are always selected, whatever the caller asks for.
            // Only the last of them has no separator after it, because the FROM clause comes next.
            tBuilder.Append(SqlGrammar.point + JW_Plan.TableName + SqlGrammar.point4);
            tBuilder.Append(SqlGrammar.DouHao);

            tBuilder.Append(SqlGrammar.point + JW_Plan.TableName + SqlGrammar.point5);
            tBuilder.Append(SqlGrammar.DouHao);

            tBuilder.Append(SqlGrammar.point + JW_Plan.TableName + SqlGrammar.point6);
            tBuilder.Append(SqlGrammar.DouHao);

            tBuilder.Append(SqlGrammar.point + JW_Group.TableName + SqlGrammar.point7);
            tBuilder.Append(SqlGrammar.DouHao);

            tBuilder.Append(SqlGrammar.point + JW_Group.TableName + SqlGrammar.point8);
            tBuilder.Append(SqlGrammar.DouHao);

            tBuilder.Append(SqlGrammar.point + JW_Group.TableName + SqlGrammar.point9);

            //表
            tBuilder.Append(SqlGrammar.HuanHang);
            // The line break only keeps the generated SQL readable and does not change its
            // meaning.
            tBuilder.Append(SqlGrammar.From + JW_SeniorTagAbstract.TableName + SqlGrammar.point10);

            // LEFT JOIN keeps creatives whose PlanUUID matches no campaign, and their campaign
            // columns come back as NULL.
            tBuilder.Append(SqlGrammar.Left + SqlGrammar.Join + JW_Plan.TableName + SqlGrammar.point11);
            // The creative's PlanUUID is matched against the campaign's UUID column.
            tBuilder.Append(SqlGrammar.On + SqlGrammar.point + JW_SeniorTagAbstract.TableName + SqlGrammar.point3 + Editor.Domain.EditorDB.JW_BaseSeniorAbstract.Attribute.PlanUUID + SqlGrammar.point6 + SqlGrammar.point + JW_Plan.TableName + SqlGrammar.point3 + Editor.Domain.EditorDB.JW_BaseSeniorAbstract.Attribute.UUID + SqlGrammar.point12);

            // The ad group is joined the same way: the creative's GroupUUID is matched against the
            // group's UUID, and the row is kept even with no matching group.
            tBuilder.Append(SqlGrammar.Left + SqlGrammar.Join + JW_Group.TableName + SqlGrammar.point11);
            tBuilder.Append(SqlGrammar.On + SqlGrammar.point + JW_SeniorTagAbstract.TableName + SqlGrammar.point3 + Editor.Domain.EditorDB.JW_BaseSeniorAbstract.Attribute.GroupUUID + SqlGrammar.point6 + SqlGrammar.point + JW_Group.TableName + SqlGrammar.point3 + Editor.Domain.EditorDB.JW_BaseSeniorAbstract.Attribute.UUID + SqlGrammar.point12);

            // CreateWhere writes placeholders into the text and fills tCacheWhere with their
            // values. It must run before the parameters are attached to the command.
            CreateWhere(tBuilder, aWhere, tCacheWhere);
            CreateGroup(tBuilder, aGroups);
            CreateSort(tBuilder, aSorts);
            // The statement ends with its terminator after all clauses have been added.
            tBuilder.Append(SqlGrammar.FenHao);

            // The command is returned unexecuted, and the connection is not opened here. The
            // caller owns it and must dispose of it.
            DbCommand tComm = new SQLiteCommand();
            tComm.Connection = aConn;
            tComm.CommandText = tBuilder.ToString();
            // An empty where list adds no parameters, so the command then runs with none.
            tComm.Parameters.AddRange(tCacheWhere.ToArray());
            return tComm;
        }
#endif
    }
}
