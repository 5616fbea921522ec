/*
 * Binds chosen fields of a JW_PCShortSublinks model to a database command as named parameters, one
 * column name at a time. The caller passes the command, the model and the column names it wants.
 * SetParameter walks those names in order and matches each against a fixed set of column strings.
 * For each match it reads the value through the model's matching SqlGet accessor and passes the
 * name and value to the three-argument SetParameter overload. The parameter name is always the
 * same string as the column name, so SQL text built elsewhere must use these exact names, and
 * columns not asked for stay unbound.
 */
using Editor.DalInterface.EditorDB;
using Editor.Domain;
using Editor.Domain.EditorDB;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DPCShortSublinks : Basic.DBasic, IPCShortSublinks
    {
        /// <summary>
        /// Adds one parameter per requested column, in the order given in aColumns rather than the
        /// order of the cases below. Example: SetParameter(comm, model, "ID", "Tag") calls
        /// SetParameter(comm, "ID", model.SqlGetID()) and then SetParameter(comm, "Tag",
        /// model.SqlGetTag()), and no other getter on the model is called. If no columns are
        /// passed, nothing is read and nothing is added. MethodImplOptions.NoInlining stops the JIT
        /// from inlining this method, so it always runs as its own call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, JW_PCShortSublinks aModel, params string[] aColumns)
        {
            // aColumns comes from params, so a caller that passes an explicit null array makes
            // this foreach throw NullReferenceException. A name listed twice is handled twice,
            // which calls the overload twice with the same parameter name; the result depends on
            // that overload. A null or empty element matches no case and is skipped.
            foreach (var value in aColumns)
            {
                // The string switch compares ordinally and is case-sensitive, and it has no
                // default branch. A misspelled name or a different casing, such as "uuid", matches
                // nothing and is skipped without an error, so the command simply lacks that
                // parameter.
                switch (value)
                {
                    #region aComm
                    // These are the identity columns: the row's own UUID and ID, then the UUID and
                    // ID of its plan and of its group. Each case calls only its own getter, so
                    // binding UUID alone reads nothing else from the model.
                    case "UUID":
                        {
                            // The literal passed here must stay identical to the case label. If
                            // the two were changed separately, a requested column would be bound
                            // under a different parameter name from the one asked for.
                            SetParameter(aComm, "UUID", aModel.SqlGetUUID());
                            break;
                        }
                    case "ID":
                        {
                            SetParameter(aComm, "ID", aModel.SqlGetID());
                            break;
                        }
                    case "PlanUUID":
                        {
                            SetParameter(aComm, "PlanUUID", aModel.SqlGetPlanUUID());
                            break;
                        }
                    case "PlanID":
                        {
                            SetParameter(aComm, "PlanID", aModel.SqlGetPlanID());
                            break;
                        }
                    case "GroupUUID":
                        {
                            SetParameter(aComm, "GroupUUID", aModel.SqlGetGroupUUID());
                            break;
                        }
                    case "GroupID":
                        {
                            SetParameter(aComm, "GroupID", aModel.SqlGetGroupID());
                            break;
                        }
                    // Four status columns follow, each bound from its own SqlGet accessor with the
                    // column name as the parameter name. This method passes each value on exactly
                    // as the accessor returns it, with no conversion.
                    case "ConflictsStatus":
                        {
                            SetParameter(aComm, "ConflictsStatus", aModel.SqlGetConflictsStatus());
                            break;
                        }
                    case "RepeatStatus":
                        {
                            // RepeatStatus is a separate column from Repeat and RepeatBak further
                            // down. Each has its own case and getter, so requesting one never
                            // binds the others.
                            SetParameter(aComm, "RepeatStatus", aModel.SqlGetRepeatStatus());
                            break;
                        }
                    case "OnlineStatus":
                        {
                            SetParameter(aComm, "OnlineStatus", aModel.SqlGetOnlineStatus());
                            break;
                        }
                    case "LocalStatus":
                        {
                            SetParameter(aComm, "LocalStatus", aModel.SqlGetLocalStatus());
                            break;
                        }
                    // From here on most columns come in pairs: a field, and the same name with a
                    // Bak suffix, each with its own case and getter. Requesting Tag does not bind
                    // TagBak, so a caller that needs both must list both names.
                    case "Tag":
                        {
                            SetParameter(aComm, "Tag", aModel.SqlGetTag());
                            break;
                        }
                    case "TagBak":
                        {
                            SetParameter(aComm, "TagBak", aModel.SqlGetTagBak());
                            break;
                        }
                    case "Pause":
                        {
                            SetParameter(aComm, "Pause", aModel.SqlGetPause());
                            break;
                        }
                    case "PauseBak":
                        {
                            SetParameter(aComm, "PauseBak", aModel.SqlGetPauseBak());
                            break;
                        }
                    case "Repeat":
                        {
                            SetParameter(aComm, "Repeat", aModel.SqlGetRepeat());
                            break;
                        }
                    case "RepeatBak":
                        {
                            SetParameter(aComm, "RepeatBak", aModel.SqlGetRepeatBak());
                            break;
                        }
                    // Ten numbered Text and Url slots follow, each with its Bak twin, giving four
                    // cases per number from Text1 through Url10Bak. A number outside 1 to 10, such
                    // as Text11, has no case and passes through the switch unbound.
                    case "Text1":
                        {
                            SetParameter(aComm, "Text1", aModel.SqlGetText1());
                            break;
                        }
                    case "Text1Bak":
                        {
                            SetParameter(aComm, "Text1Bak", aModel.SqlGetText1Bak());
                            break;
                        }
                    case "Url1":
                        {
                            SetParameter(aComm, "Url1", aModel.SqlGetUrl1());
                            break;
                        }
                    case "Url1Bak":
                        {
                            SetParameter(aComm, "Url1Bak", aModel.SqlGetUrl1Bak());
                            break;
                        }
                    case "Text2":
                        {
                            SetParameter(aComm, "Text2", aModel.SqlGetText2());
                            break;
                        }
                    case "Text2Bak":
                        {
                            SetParameter(aComm, "Text2Bak", aModel.SqlGetText2Bak());
                            break;
                        }
                    case "Url2":
                        {
                            SetParameter(aComm, "Url2", aModel.SqlGetUrl2());
                            break;
                        }
                    case "Url2Bak":
                        {
                            SetParameter(aComm, "Url2Bak", aModel.SqlGetUrl2Bak());
                            break;
                        }
                    case "Text3":
                        {
                            SetParameter(aComm, "Text3", aModel.SqlGetText3());
                            break;
                        }
                    case "Text3Bak":
                        {
                            SetParameter(aComm, "Text3Bak", aModel.SqlGetText3Bak());
                            break;
                        }
                    case "Url3":
                        {
                            SetParameter(aComm, "Url3", aModel.SqlGetUrl3());
                            break;
                        }
                    case "Url3Bak":
                        {
                            SetParameter(aComm, "Url3Bak", aModel.SqlGetUrl3Bak());
                            break;
                        }
                    case "Text4":
                        {
                            SetParameter(aComm, "Text4", aModel.SqlGetText4());
                            break;
                        }
                    case "Text4Bak":
                        {
                            SetParameter(aComm, "Text4Bak", aModel.SqlGetText4Bak());
                            break;
                        }
                    case "Url4":
                        {
                            SetParameter(aComm, "Url4", aModel.SqlGetUrl4());
                            break;
                        }
                    case "Url4Bak":
                        {
                            SetParameter(aComm, "Url4Bak", aModel.SqlGetUrl4Bak());
                            break;
                        }
                    case "Text5":
                        {
                            SetParameter(aComm, "Text5", aModel.SqlGetText5());
                            break;
                        }
                    case "Text5Bak":
                        {
                            SetParameter(aComm, "Text5Bak", aModel.SqlGetText5Bak());
                            break;
                        }
                    case "Url5":
                        {
                            SetParameter(aComm, "Url5", aModel.SqlGetUrl5());
                            break;
                        }
                    case "Url5Bak":
                        {
                            SetParameter(aComm, "Url5Bak", aModel.SqlGetUrl5Bak());
                            break;
                        }
                    case "Text6":
                        {
                            SetParameter(aComm, "Text6", aModel.SqlGetText6());
                            break;
                        }
                    case "Text6Bak":
                        {
                            SetParameter(aComm, "Text6Bak", aModel.SqlGetText6Bak());
                            break;
                        }
                    case "Url6":
                        {
                            SetParameter(aComm, "Url6", aModel.SqlGetUrl6());
                            break;
                        }
                    case "Url6Bak":
                        {
                            SetParameter(aComm, "Url6Bak", aModel.SqlGetUrl6Bak());
                            break;
                        }
                    case "Text7":
                        {
                            SetParameter(aComm, "Text7", aModel.SqlGetText7());
                            break;
                        }
                    case "Text7Bak":
                        {
                            SetParameter(aComm, "Text7Bak", aModel.SqlGetText7Bak());
                            break;
                        }
                    case "Url7":
                        {
                            SetParameter(aComm, "Url7", aModel.SqlGetUrl7());
                            break;
                        }
                    case "Url7Bak":
                        {
                            SetParameter(aComm, "Url7Bak", aModel.SqlGetUrl7Bak());
                            break;
                        }
                    case "Text8":
                        {
                            SetParameter(aComm, "Text8", aModel.SqlGetText8());
                            break;
                        }
                    case "Text8Bak":
                        {
                            SetParameter(aComm, "Text8Bak", aModel.SqlGetText8Bak());
                            break;
                        }
                    case "Url8":
                        {
                            SetParameter(aComm, "Url8", aModel.SqlGetUrl8());
                            break;
                        }
                    case "Url8Bak":
                        {
                            SetParameter(aComm, "Url8Bak", aModel.SqlGetUrl8Bak());
                            break;
                        }
                    case "Text9":
                        {
                            SetParameter(aComm, "Text9", aModel.SqlGetText9());
                            break;
                        }
                    case "Text9Bak":
                        {
                            SetParameter(aComm, "Text9Bak", aModel.SqlGetText9Bak());
                            break;
                        }
                    case "Url9":
                        {
                            SetParameter(aComm, "Url9", aModel.SqlGetUrl9());
                            break;
                        }
                    case "Url9Bak":
                        {
                            SetParameter(aComm, "Url9Bak", aModel.SqlGetUrl9Bak());
                            break;
                        }
                    case "Text10":
                        {
                            SetParameter(aComm, "Text10", aModel.SqlGetText10());
                            break;
                        }
                    case "Text10Bak":
                        {
                            SetParameter(aComm, "Text10Bak", aModel.SqlGetText10Bak());
                            break;
                        }
                    case "Url10":
                        {
                            SetParameter(aComm, "Url10", aModel.SqlGetUrl10());
                            break;
                        }
                    case "Url10Bak":
                        {
                            SetParameter(aComm, "Url10Bak", aModel.SqlGetUrl10Bak());
                            break;
                        }
                    // Cause and LastUpdateTime have no Bak twin. Like every other case, they are
                    // bound only when named in aColumns.
                    case "Cause":
                        {
                            SetParameter(aComm, "Cause", aModel.SqlGetCause());
                            break;
                        }
                    case "LastUpdateTime":
                        {
                            // This is the last case of the switch. A new model column needs a new
                            // case here with a matching label, parameter name and getter; without
                            // one, the column is silently never bound.
                            SetParameter(aComm, "LastUpdateTime", aModel.SqlGetLastUpdateTime());
                            break;
                        }
                        #endregion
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
    }
}
