/*
 * Copies one row of a DbDataReader into an MPCShortSublinks model by passing raw column values to
 * the model's SqlSet setters. With no column list, it reads a fixed set of columns by name. With a
 * list, it reads only the named columns and routes each one through a switch on its lowercased
 * name. The caller must already have moved the reader onto a row, because this method never
 * advances it. Any exception is caught and logged, so the caller gets no sign of failure and the
 * model may be only partly filled.
 */
using System;
using System.Data.Common;
using App.Logging;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using Editor.BLL;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
    public partial class BPCShortSublinks
    {
        /// <summary>
        /// 将DataReader转成Model
        /// </summary>
        /// <param name="aReader">DataReader</param>
        /// <param name="aTargetModel">要赋值的目标Model</param>
        /// <param name="aColumns">查询的Columns</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ReaderToModel(DbDataReader aReader, MPCShortSublinks aTargetModel, params SqlColumn[] aColumns)
        {
            // The try covers both branches. A missing column, a null reader or a setter that
            // throws ends the copy at that point. Setters already called keep their values, and no
            // exception reaches the caller.
            try
            {
                // A null model makes the call do nothing: nothing is read from the reader and
                // nothing is logged.
                if (aTargetModel == null)
                    return;
                // A null list and an empty list both lead to the full-row branch, and params lets
                // a caller pass no columns at all. For example, ReaderToModel(r, m) reads every
                // column listed below.
                if (aColumns == null || aColumns.Length == 0)
                {
                    // Each column is read by name, so the query must have selected every name in
                    // this list. The first missing name throws, the exception is logged, and only
                    // the earlier fields are set: a row without tagbak gets uuid through tag but
                    // nothing after. The raw object, which may be DBNull.Value, goes to the setter
                    // unchanged, because this method does no conversion.
                    aTargetModel.SqlSetUUID(aReader["uuid"]);
                    aTargetModel.SqlSetID(aReader["id"]);
                    aTargetModel.SqlSetPlanUUID(aReader["planuuid"]);
                    aTargetModel.SqlSetPlanID(aReader["planid"]);
                    aTargetModel.SqlSetGroupUUID(aReader["groupuuid"]);
                    aTargetModel.SqlSetGroupID(aReader["groupid"]);
                    aTargetModel.SqlSetConflictsStatus(aReader["conflictsstatus"]);
                    aTargetModel.SqlSetRepeatStatus(aReader["repeatstatus"]);
                    aTargetModel.SqlSetOnlineStatus(aReader["onlinestatus"]);
                    aTargetModel.SqlSetLocalStatus(aReader["localstatus"]);
                    aTargetModel.SqlSetTag(aReader["tag"]);
                    aTargetModel.SqlSetTagBak(aReader["tagbak"]);
                    aTargetModel.SqlSetPause(aReader["pause"]);
                    aTargetModel.SqlSetPauseBak(aReader["pausebak"]);
                    aTargetModel.SqlSetRepeat(aReader["repeat"]);
                    aTargetModel.SqlSetRepeatBak(aReader["repeatbak"]);
                    // Ten text/url pairs follow, numbered 1 to 10, and each has a matching bak
                    // column. Adding an eleventh pair needs both a setter call here and a case in
                    // the switch below.
                    aTargetModel.SqlSetText1(aReader["text1"]);
                    aTargetModel.SqlSetText1Bak(aReader["text1bak"]);
                    aTargetModel.SqlSetUrl1(aReader["url1"]);
                    aTargetModel.SqlSetUrl1Bak(aReader["url1bak"]);
                    aTargetModel.SqlSetText2(aReader["text2"]);
                    aTargetModel.SqlSetText2Bak(aReader["text2bak"]);
                    aTargetModel.SqlSetUrl2(aReader["url2"]);
                    aTargetModel.SqlSetUrl2Bak(aReader["url2bak"]);
                    aTargetModel.SqlSetText3(aReader["text3"]);
                    aTargetModel.SqlSetText3Bak(aReader["text3bak"]);
                    aTargetModel.SqlSetUrl3(aReader["url3"]);
                    aTargetModel.SqlSetUrl3Bak(aReader["url3bak"]);
                    aTargetModel.SqlSetText4(aReader["text4"]);
                    aTargetModel.SqlSetText4Bak(aReader["text4bak"]);
                    aTargetModel.SqlSetUrl4(aReader["url4"]);
                    aTargetModel.SqlSetUrl4Bak(aReader["url4bak"]);
                    aTargetModel.SqlSetText5(aReader["text5"]);
                    aTargetModel.SqlSetText5Bak(aReader["text5bak"]);
                    aTargetModel.SqlSetUrl5(aReader["url5"]);
                    aTargetModel.SqlSetUrl5Bak(aReader["url5bak"]);
                    aTargetModel.SqlSetText6(aReader["text6"]);
                    aTargetModel.SqlSetText6Bak(aReader["text6bak"]);
                    aTargetModel.SqlSetUrl6(aReader["url6"]);
                    aTargetModel.SqlSetUrl6Bak(aReader["url6bak"]);
                    aTargetModel.SqlSetText7(aReader["text7"]);
                    aTargetModel.SqlSetText7Bak(aReader["text7bak"]);
                    aTargetModel.SqlSetUrl7(aReader["url7"]);
                    aTargetModel.SqlSetUrl7Bak(aReader["url7bak"]);
                    aTargetModel.SqlSetText8(aReader["text8"]);
                    aTargetModel.SqlSetText8Bak(aReader["text8bak"]);
                    aTargetModel.SqlSetUrl8(aReader["url8"]);
                    aTargetModel.SqlSetUrl8Bak(aReader["url8bak"]);
                    aTargetModel.SqlSetText9(aReader["text9"]);
                    aTargetModel.SqlSetText9Bak(aReader["text9bak"]);
                    aTargetModel.SqlSetUrl9(aReader["url9"]);
                    aTargetModel.SqlSetUrl9Bak(aReader["url9bak"]);
                    aTargetModel.SqlSetText10(aReader["text10"]);
                    aTargetModel.SqlSetText10Bak(aReader["text10bak"]);
                    aTargetModel.SqlSetUrl10(aReader["url10"]);
                    aTargetModel.SqlSetUrl10Bak(aReader["url10bak"]);
                    // cause and lastupdatetime are read last, so they are the first values lost
                    // when any earlier column read fails.
                    aTargetModel.SqlSetCause(aReader["cause"]);
                    aTargetModel.SqlSetLastUpdateTime(aReader["lastupdatetime"]);
                }
                else
                {
                    // Columns are applied in the order the caller gives them. A column listed
                    // twice is read and set twice, with the same value from the same row.
                    foreach (SqlColumn tmpCol in aColumns)
                    {
                        object tmpValue = null;
                        // The value is fetched before the switch. A listed name that the reader
                        // lacks therefore throws even though no case would use it, while a name
                        // the reader has but no case matches is read and thrown away.
                        tmpValue = aReader[tmpCol.ColumnName];
                        // Matching is on the lowercased name, so the table's column names (UUID, Url1, ...)
                        // match the names below; a name with no case is
                        // skipped.
                        switch (tmpCol.ColumnName.ToLowerInvariant())
                        {
                            // The uuid column feeds the model's UUID, not its ID. The full-row
                            // branch above uses the same mapping, and both branches must be
                            // changed together.
                            case "uuid":
                                aTargetModel.SqlSetUUID(tmpValue);
                                break;
                            // The id column feeds the numeric ID, separate from the UUID set from
                            // uuid.
                            case "id":
                                aTargetModel.SqlSetID(tmpValue);
                                break;
                            // Plan and group each have a uuid column and an id column, paired the
                            // same way as the row's own uuid and id.
                            case "planuuid":
                                aTargetModel.SqlSetPlanUUID(tmpValue);
                                break;
                            case "planid":
                                aTargetModel.SqlSetPlanID(tmpValue);
                                break;
                            case "groupuuid":
                                aTargetModel.SqlSetGroupUUID(tmpValue);
                                break;
                            case "groupid":
                                aTargetModel.SqlSetGroupID(tmpValue);
                                break;
                            // The four status columns are separate fields, and none is derived
                            // from another here.
                            case "conflictsstatus":
                                aTargetModel.SqlSetConflictsStatus(tmpValue);
                                break;
                            case "repeatstatus":
                                aTargetModel.SqlSetRepeatStatus(tmpValue);
                                break;
                            case "onlinestatus":
                                aTargetModel.SqlSetOnlineStatus(tmpValue);
                                break;
                            case "localstatus":
                                aTargetModel.SqlSetLocalStatus(tmpValue);
                                break;
                            // tag, pause and repeat each have a bak partner with its own case.
                            // Selecting only tag leaves the model's tagbak value as it was,
                            // because this method never sets it.
                            case "tag":
                                aTargetModel.SqlSetTag(tmpValue);
                                break;
                            case "tagbak":
                                aTargetModel.SqlSetTagBak(tmpValue);
                                break;
                            case "pause":
                                aTargetModel.SqlSetPause(tmpValue);
                                break;
                            case "pausebak":
                                aTargetModel.SqlSetPauseBak(tmpValue);
                                break;
                            case "repeat":
                                aTargetModel.SqlSetRepeat(tmpValue);
                                break;
                            case "repeatbak":
                                aTargetModel.SqlSetRepeatBak(tmpValue);
                                break;
                            // Each text/url case must name the same column and call the same
                            // setter as the matching read in the full-row branch. If they differ,
                            // the two paths fill different fields for the same query.
                            case "text1":
                                aTargetModel.SqlSetText1(tmpValue);
                                break;
                            case "text1bak":
                                aTargetModel.SqlSetText1Bak(tmpValue);
                                break;
                            case "url1":
                                aTargetModel.SqlSetUrl1(tmpValue);
                                break;
                            case "url1bak":
                                aTargetModel.SqlSetUrl1Bak(tmpValue);
                                break;
                            case "text2":
                                aTargetModel.SqlSetText2(tmpValue);
                                break;
                            case "text2bak":
                                aTargetModel.SqlSetText2Bak(tmpValue);
                                break;
                            case "url2":
                                aTargetModel.SqlSetUrl2(tmpValue);
                                break;
                            case "url2bak":
                                aTargetModel.SqlSetUrl2Bak(tmpValue);
                                break;
                            case "text3":
                                aTargetModel.SqlSetText3(tmpValue);
                                break;
                            case "text3bak":
                                aTargetModel.SqlSetText3Bak(tmpValue);
                                break;
                            case "url3":
                                aTargetModel.SqlSetUrl3(tmpValue);
                                break;
                            case "url3bak":
                                aTargetModel.SqlSetUrl3Bak(tmpValue);
                                break;
                            case "text4":
                                aTargetModel.SqlSetText4(tmpValue);
                                break;
                            case "text4bak":
                                aTargetModel.SqlSetText4Bak(tmpValue);
                                break;
                            case "url4":
                                aTargetModel.SqlSetUrl4(tmpValue);
                                break;
                            case "url4bak":
                                aTargetModel.SqlSetUrl4Bak(tmpValue);
                                break;
                            case "text5":
                                aTargetModel.SqlSetText5(tmpValue);
                                break;
                            case "text5bak":
                                aTargetModel.SqlSetText5Bak(tmpValue);
                                break;
                            case "url5":
                                aTargetModel.SqlSetUrl5(tmpValue);
                                break;
                            case "url5bak":
                                aTargetModel.SqlSetUrl5Bak(tmpValue);
                                break;
                            case "text6":
                                aTargetModel.SqlSetText6(tmpValue);
                                break;
                            case "text6bak":
                                aTargetModel.SqlSetText6Bak(tmpValue);
                                break;
                            case "url6":
                                aTargetModel.SqlSetUrl6(tmpValue);
                                break;
                            case "url6bak":
                                aTargetModel.SqlSetUrl6Bak(tmpValue);
                                break;
                            case "text7":
                                aTargetModel.SqlSetText7(tmpValue);
                                break;
                            case "text7bak":
                                aTargetModel.SqlSetText7Bak(tmpValue);
                                break;
                            case "url7":
                                aTargetModel.SqlSetUrl7(tmpValue);
                                break;
                            case "url7bak":
                                aTargetModel.SqlSetUrl7Bak(tmpValue);
                                break;
                            case "text8":
                                aTargetModel.SqlSetText8(tmpValue);
                                break;
                            case "text8bak":
                                aTargetModel.SqlSetText8Bak(tmpValue);
                                break;
                            case "url8":
                                aTargetModel.SqlSetUrl8(tmpValue);
                                break;
                            case "url8bak":
                                aTargetModel.SqlSetUrl8Bak(tmpValue);
                                break;
                            case "text9":
                                aTargetModel.SqlSetText9(tmpValue);
                                break;
                            case "text9bak":
                                aTargetModel.SqlSetText9Bak(tmpValue);
                                break;
                            case "url9":
                                aTargetModel.SqlSetUrl9(tmpValue);
                                break;
                            case "url9bak":
                                aTargetModel.SqlSetUrl9Bak(tmpValue);
                                break;
                            // text10 and url10 stay separate from text1 and url1 because the
                            // switch compares whole strings, not prefixes.
                            case "text10":
                                aTargetModel.SqlSetText10(tmpValue);
                                break;
                            case "text10bak":
                                aTargetModel.SqlSetText10Bak(tmpValue);
                                break;
                            case "url10":
                                aTargetModel.SqlSetUrl10(tmpValue);
                                break;
                            case "url10bak":
                                aTargetModel.SqlSetUrl10Bak(tmpValue);
                                break;
                            // There is no default case. A name that matches no case passes through
                            // the switch with no error and no log entry.
                            case "cause":
                                aTargetModel.SqlSetCause(tmpValue);
                                break;
                            case "lastupdatetime":
                                aTargetModel.SqlSetLastUpdateTime(tmpValue);
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This log entry is the only trace of a failure. Because of NoInlining, this
                // method stays a separate frame in the exception's stack trace.
                LogContext.GetLogger().Print.Error(ex);
            }
        }
    }
}
