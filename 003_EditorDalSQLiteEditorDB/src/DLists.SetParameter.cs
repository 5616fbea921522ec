/*
 * Copies chosen field values from a JW_Lists model onto a DbCommand as named parameters, choosing
 * which ones by the column names the caller passes. DLists is a partial class that derives from
 * DBasic, so the SetParameter here only picks values. It hands each name and value to DBasic's own
 * SetParameter overload, which attaches them to the command. The caller builds the command first,
 * calls this with the columns its SQL uses, and then runs the command. Nothing is returned; the
 * only effect is on aComm.
 */
using System.Runtime.CompilerServices;
using System.Data.Common;
using System.Data.SQLite;
using Mdl = Editor.Domain;
using Dal = Editor.DalInterface;
namespace Editor.DalSQLite.EditorDB
{
    public partial class DLists : Basic.DBasic, Editor.DalInterface.EditorDB.ILists
    {
        /// <summary>
        /// No value is returned, and the method has no effect beyond the calls it makes to DBasic
        /// for aComm. Each column name in aColumns becomes one call to DBasic whose parameter name
        /// equals that column name and whose value comes from the model's matching SqlGet method.
        /// With no column arguments, aColumns is an empty array, so nothing happens and aModel is
        /// never read. Passing a null array explicitly makes the foreach throw a
        /// NullReferenceException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetParameter(DbCommand aComm, Editor.Domain.EditorDB.JW_Lists aModel, params string[] aColumns)
        {//设置参数
            // Parameters are handed to DBasic in the order the names appear in aColumns. For
            // example, (cmd, m, "ID", "Title1") calls base.SetParameter(cmd, "ID", m.SqlGetID())
            // and then base.SetParameter(cmd, "Title1", m.SqlGetTitle1()). A name listed twice
            // makes two calls with the same parameter name; what that does is up to DBasic.
            foreach (string vColumn in aColumns)
            {
                // The string switch matches exactly and is case-sensitive, and it has no default
                // branch. A misspelled name, a different casing such as "title1", a null entry or
                // a name with no case such as "Title7" binds nothing and raises no error, so a
                // missing parameter shows up only when the command runs.
                switch (vColumn)
                {
                    // nameof is resolved at compile time and here gives the same text as the case
                    // label. If a model property is renamed, nameof follows the new name but the
                    // label string does not, so the label and the parameter name would no longer
                    // match.
                    case "UUID":
                        base.SetParameter(aComm, nameof(aModel.UUID), aModel.SqlGetUUID());
                        break;
                    case "ID":
                        base.SetParameter(aComm, nameof(aModel.ID), aModel.SqlGetID());
                        break;
                    // The Plan and Group columns each come as a UUID and ID pair with separate
                    // cases, so binding one of the pair never binds the other.
                    case "PlanUUID":
                        base.SetParameter(aComm, nameof(aModel.PlanUUID), aModel.SqlGetPlanUUID());
                        break;
                    case "PlanID":
                        base.SetParameter(aComm, nameof(aModel.PlanID), aModel.SqlGetPlanID());
                        break;
                    case "GroupUUID":
                        base.SetParameter(aComm, nameof(aModel.GroupUUID), aModel.SqlGetGroupUUID());
                        break;
                    case "GroupID":
                        base.SetParameter(aComm, nameof(aModel.GroupID), aModel.SqlGetGroupID());
                        break;
                    // The four status columns are each bound only when named on their own; there
                    // is no shorthand that binds them together.
                    case "ConflictsStatus":
                        base.SetParameter(aComm, nameof(aModel.ConflictsStatus), aModel.SqlGetConflictsStatus());
                        break;
                    case "RepeatStatus":
                        base.SetParameter(aComm, nameof(aModel.RepeatStatus), aModel.SqlGetRepeatStatus());
                        break;
                    case "OnlineStatus":
                        base.SetParameter(aComm, nameof(aModel.OnlineStatus), aModel.SqlGetOnlineStatus());
                        break;
                    case "LocalStatus":
                        base.SetParameter(aComm, nameof(aModel.LocalStatus), aModel.SqlGetLocalStatus());
                        break;
                    // Tag, Pause and Repeat each have a Bak counterpart with its own case. Passing
                    // "Tag" does not bind "TagBak", so the caller must list both when both appear
                    // in the SQL.
                    case "Tag":
                        base.SetParameter(aComm, nameof(aModel.Tag), aModel.SqlGetTag());
                        break;
                    case "TagBak":
                        base.SetParameter(aComm, nameof(aModel.TagBak), aModel.SqlGetTagBak());
                        break;
                    case "Pause":
                        base.SetParameter(aComm, nameof(aModel.Pause), aModel.SqlGetPause());
                        break;
                    case "PauseBak":
                        base.SetParameter(aComm, nameof(aModel.PauseBak), aModel.SqlGetPauseBak());
                        break;
                    case "Repeat":
                        base.SetParameter(aComm, nameof(aModel.Repeat), aModel.SqlGetRepeat());
                        break;
                    case "RepeatBak":
                        base.SetParameter(aComm, nameof(aModel.RepeatBak), aModel.SqlGetRepeatBak());
                        break;
                    // From here on, six numbered groups repeat one layout: Title, Description,
                    // Text, Url and ClickTitle, each followed by its Bak column, for ten cases per
                    // group. A new group or a new field needs its own cases added here, or it is
                    // skipped silently.
                    case "Title1":
                        base.SetParameter(aComm, nameof(aModel.Title1), aModel.SqlGetTitle1());
                        break;
                    case "Title1Bak":
                        base.SetParameter(aComm, nameof(aModel.Title1Bak), aModel.SqlGetTitle1Bak());
                        break;
                    case "Description1":
                        base.SetParameter(aComm, nameof(aModel.Description1), aModel.SqlGetDescription1());
                        break;
                    case "Description1Bak":
                        base.SetParameter(aComm, nameof(aModel.Description1Bak), aModel.SqlGetDescription1Bak());
                        break;
                    case "Text1":
                        base.SetParameter(aComm, nameof(aModel.Text1), aModel.SqlGetText1());
                        break;
                    case "Text1Bak":
                        base.SetParameter(aComm, nameof(aModel.Text1Bak), aModel.SqlGetText1Bak());
                        break;
                    case "Url1":
                        base.SetParameter(aComm, nameof(aModel.Url1), aModel.SqlGetUrl1());
                        break;
                    case "Url1Bak":
                        base.SetParameter(aComm, nameof(aModel.Url1Bak), aModel.SqlGetUrl1Bak());
                        break;
                    case "ClickTitle1":
                        base.SetParameter(aComm, nameof(aModel.ClickTitle1), aModel.SqlGetClickTitle1());
                        break;
                    case "ClickTitle1Bak":
                        base.SetParameter(aComm, nameof(aModel.ClickTitle1Bak), aModel.SqlGetClickTitle1Bak());
                        break;
                    // The digit is part of the matched string, so "Title2" binds this group while
                    // a bare "Title" matches no case at all.
                    case "Title2":
                        base.SetParameter(aComm, nameof(aModel.Title2), aModel.SqlGetTitle2());
                        break;
                    case "Title2Bak":
                        base.SetParameter(aComm, nameof(aModel.Title2Bak), aModel.SqlGetTitle2Bak());
                        break;
                    case "Description2":
                        base.SetParameter(aComm, nameof(aModel.Description2), aModel.SqlGetDescription2());
                        break;
                    case "Description2Bak":
                        base.SetParameter(aComm, nameof(aModel.Description2Bak), aModel.SqlGetDescription2Bak());
                        break;
                    case "Text2":
                        base.SetParameter(aComm, nameof(aModel.Text2), aModel.SqlGetText2());
                        break;
                    case "Text2Bak":
                        base.SetParameter(aComm, nameof(aModel.Text2Bak), aModel.SqlGetText2Bak());
                        break;
                    case "Url2":
                        base.SetParameter(aComm, nameof(aModel.Url2), aModel.SqlGetUrl2());
                        break;
                    case "Url2Bak":
                        base.SetParameter(aComm, nameof(aModel.Url2Bak), aModel.SqlGetUrl2Bak());
                        break;
                    case "ClickTitle2":
                        base.SetParameter(aComm, nameof(aModel.ClickTitle2), aModel.SqlGetClickTitle2());
                        break;
                    case "ClickTitle2Bak":
                        base.SetParameter(aComm, nameof(aModel.ClickTitle2Bak), aModel.SqlGetClickTitle2Bak());
                        break;
                    // Group 3 follows the same ten-case layout; each value still comes only from
                    // the getter whose name matches the column.
                    case "Title3":
                        base.SetParameter(aComm, nameof(aModel.Title3), aModel.SqlGetTitle3());
                        break;
                    case "Title3Bak":
                        base.SetParameter(aComm, nameof(aModel.Title3Bak), aModel.SqlGetTitle3Bak());
                        break;
                    case "Description3":
                        base.SetParameter(aComm, nameof(aModel.Description3), aModel.SqlGetDescription3());
                        break;
                    case "Description3Bak":
                        base.SetParameter(aComm, nameof(aModel.Description3Bak), aModel.SqlGetDescription3Bak());
                        break;
                    case "Text3":
                        base.SetParameter(aComm, nameof(aModel.Text3), aModel.SqlGetText3());
                        break;
                    case "Text3Bak":
                        base.SetParameter(aComm, nameof(aModel.Text3Bak), aModel.SqlGetText3Bak());
                        break;
                    case "Url3":
                        base.SetParameter(aComm, nameof(aModel.Url3), aModel.SqlGetUrl3());
                        break;
                    case "Url3Bak":
                        base.SetParameter(aComm, nameof(aModel.Url3Bak), aModel.SqlGetUrl3Bak());
                        break;
                    case "ClickTitle3":
                        base.SetParameter(aComm, nameof(aModel.ClickTitle3), aModel.SqlGetClickTitle3());
                        break;
                    case "ClickTitle3Bak":
                        base.SetParameter(aComm, nameof(aModel.ClickTitle3Bak), aModel.SqlGetClickTitle3Bak());
                        break;
                    // Group 4 uses the same layout; leaving out one of its names in the caller's
                    // list only leaves that one parameter unset.
                    case "Title4":
                        base.SetParameter(aComm, nameof(aModel.Title4), aModel.SqlGetTitle4());
                        break;
                    case "Title4Bak":
                        base.SetParameter(aComm, nameof(aModel.Title4Bak), aModel.SqlGetTitle4Bak());
                        break;
                    case "Description4":
                        base.SetParameter(aComm, nameof(aModel.Description4), aModel.SqlGetDescription4());
                        break;
                    case "Description4Bak":
                        base.SetParameter(aComm, nameof(aModel.Description4Bak), aModel.SqlGetDescription4Bak());
                        break;
                    case "Text4":
                        base.SetParameter(aComm, nameof(aModel.Text4), aModel.SqlGetText4());
                        break;
                    case "Text4Bak":
                        base.SetParameter(aComm, nameof(aModel.Text4Bak), aModel.SqlGetText4Bak());
                        break;
                    case "Url4":
                        base.SetParameter(aComm, nameof(aModel.Url4), aModel.SqlGetUrl4());
                        break;
                    case "Url4Bak":
                        base.SetParameter(aComm, nameof(aModel.Url4Bak), aModel.SqlGetUrl4Bak());
                        break;
                    case "ClickTitle4":
                        base.SetParameter(aComm, nameof(aModel.ClickTitle4), aModel.SqlGetClickTitle4());
                        break;
                    case "ClickTitle4Bak":
                        base.SetParameter(aComm, nameof(aModel.ClickTitle4Bak), aModel.SqlGetClickTitle4Bak());
                        break;
                    // Group 5 uses the same layout, and its Bak columns are separate parameters
                    // from the plain ones, as in the other groups.
                    case "Title5":
                        base.SetParameter(aComm, nameof(aModel.Title5), aModel.SqlGetTitle5());
                        break;
                    case "Title5Bak":
                        base.SetParameter(aComm, nameof(aModel.Title5Bak), aModel.SqlGetTitle5Bak());
                        break;
                    case "Description5":
                        base.SetParameter(aComm, nameof(aModel.Description5), aModel.SqlGetDescription5());
                        break;
                    case "Description5Bak":
                        base.SetParameter(aComm, nameof(aModel.Description5Bak), aModel.SqlGetDescription5Bak());
                        break;
                    case "Text5":
                        base.SetParameter(aComm, nameof(aModel.Text5), aModel.SqlGetText5());
                        break;
                    case "Text5Bak":
                        base.SetParameter(aComm, nameof(aModel.Text5Bak), aModel.SqlGetText5Bak());
                        break;
                    case "Url5":
                        base.SetParameter(aComm, nameof(aModel.Url5), aModel.SqlGetUrl5());
                        break;
                    case "Url5Bak":
                        base.SetParameter(aComm, nameof(aModel.Url5Bak), aModel.SqlGetUrl5Bak());
                        break;
                    case "ClickTitle5":
                        base.SetParameter(aComm, nameof(aModel.ClickTitle5), aModel.SqlGetClickTitle5());
                        break;
                    case "ClickTitle5Bak":
                        base.SetParameter(aComm, nameof(aModel.ClickTitle5Bak), aModel.SqlGetClickTitle5Bak());
                        break;
                    // Group 6 is the last numbered group; higher numbers have no case and are
                    // ignored.
                    case "Title6":
                        base.SetParameter(aComm, nameof(aModel.Title6), aModel.SqlGetTitle6());
                        break;
                    case "Title6Bak":
                        base.SetParameter(aComm, nameof(aModel.Title6Bak), aModel.SqlGetTitle6Bak());
                        break;
                    case "Description6":
                        base.SetParameter(aComm, nameof(aModel.Description6), aModel.SqlGetDescription6());
                        break;
                    case "Description6Bak":
                        base.SetParameter(aComm, nameof(aModel.Description6Bak), aModel.SqlGetDescription6Bak());
                        break;
                    case "Text6":
                        base.SetParameter(aComm, nameof(aModel.Text6), aModel.SqlGetText6());
                        break;
                    case "Text6Bak":
                        base.SetParameter(aComm, nameof(aModel.Text6Bak), aModel.SqlGetText6Bak());
                        break;
                    case "Url6":
                        base.SetParameter(aComm, nameof(aModel.Url6), aModel.SqlGetUrl6());
                        break;
                    case "Url6Bak":
                        base.SetParameter(aComm, nameof(aModel.Url6Bak), aModel.SqlGetUrl6Bak());
                        break;
                    case "ClickTitle6":
                        base.SetParameter(aComm, nameof(aModel.ClickTitle6), aModel.SqlGetClickTitle6());
                        break;
                    case "ClickTitle6Bak":
                        base.SetParameter(aComm, nameof(aModel.ClickTitle6Bak), aModel.SqlGetClickTitle6Bak());
                        break;
                    // Cause and LastUpdateTime close the list. Their getter results are passed to
                    // DBasic without any conversion in this method.
                    case "Cause":
                        base.SetParameter(aComm, nameof(aModel.Cause), aModel.SqlGetCause());
                        break;
                    case "LastUpdateTime":
                        // The timestamp is bound only when the caller names "LastUpdateTime"; this
                        // method never fills it in by itself.
                        base.SetParameter(aComm, nameof(aModel.LastUpdateTime), aModel.SqlGetLastUpdateTime());
                        break;
                }
            }
        }
    }
}
