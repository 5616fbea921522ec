/*
 * Copies chosen property values from one MLinks object onto another, choosing the properties by
 * their names as strings. The static Edit method walks the given names in order and, for each name
 * it recognises, assigns the matching property of aValue to aSource. Every other property of
 * aSource is left as it was, and aValue is only read. Any exception raised while copying is caught
 * and written to the logger instead of being passed to the caller, so a normal return does not
 * prove that every named property was copied.
 */
using App.Logging;
using Editor.DalInterface.EditorDB;
using System;

namespace Editor.BLL.EditorDB
{
    public partial class BLinks
    {
        /// <summary>
        /// Changes aSource in place, taking values from aValue, for exactly the names in
        /// aValueColumns. For example, Edit(a, b, "Tag", "Pause") sets a.Tag to b.Tag and a.Pause
        /// to b.Pause, and changes nothing else on a. Calling it with no names is valid and leaves
        /// aSource unchanged.
        /// </summary>
        public static void Edit(Editor.Domain.EditorDB.MLinks aSource, Editor.Domain.EditorDB.MLinks aValue, params string[] aValueColumns)
        {
            // The try covers the whole loop. If a property access throws partway through, the
            // assignments made before it stay on aSource and the remaining names are skipped, so
            // the object can end up partly updated.
            try
            {
                // If either object is null the method returns without changing anything and logs
                // nothing. If the names array itself is null, the foreach below throws a
                // NullReferenceException, and the catch block logs it.
                if (aSource != null && aValue != null)
                {
                    // Names are applied in the order the caller gives them. A repeated name copies
                    // the same value again, which has no further effect. A null element matches
                    // none of the cases, so it falls through to default and is skipped.
                    foreach (var s in aValueColumns)
                    {
                        // The switch compares strings exactly and is case-sensitive. So "tag" or
                        // "Tag " matches nothing and is ignored without any error.
                        switch (s)
                        {
                            // Nothing here excludes UUID or ID. A caller that lists them
                            // overwrites them on aSource like any other column.
                            case "UUID":
                                aSource.UUID = aValue.UUID;
                                break;
                            case "ID":
                                aSource.ID = aValue.ID;
                                break;
                            // Each UUID field and its matching ID field is a separate case.
                            // Copying PlanUUID does not copy PlanID, and the same holds for the
                            // Group pair below, so callers that need both must name both.
                            case "PlanUUID":
                                aSource.PlanUUID = aValue.PlanUUID;
                                break;
                            case "PlanID":
                                aSource.PlanID = aValue.PlanID;
                                break;
                            case "GroupUUID":
                                aSource.GroupUUID = aValue.GroupUUID;
                                break;
                            case "GroupID":
                                aSource.GroupID = aValue.GroupID;
                                break;
                            case "ConflictsStatus":
                                aSource.ConflictsStatus = aValue.ConflictsStatus;
                                break;
                            case "RepeatStatus":
                                aSource.RepeatStatus = aValue.RepeatStatus;
                                break;
                            case "OnlineStatus":
                                aSource.OnlineStatus = aValue.OnlineStatus;
                                break;
                            case "LocalStatus":
                                aSource.LocalStatus = aValue.LocalStatus;
                                break;
                            // Each property and its Bak counterpart are handled on their own.
                            // Naming "Tag" leaves TagBak untouched, and naming "TagBak" leaves Tag
                            // untouched.
                            case "Tag":
                                aSource.Tag = aValue.Tag;
                                break;
                            case "TagBak":
                                aSource.TagBak = aValue.TagBak;
                                break;
                            case "Pause":
                                aSource.Pause = aValue.Pause;
                                break;
                            case "PauseBak":
                                aSource.PauseBak = aValue.PauseBak;
                                break;
                            case "Repeat":
                                aSource.Repeat = aValue.Repeat;
                                break;
                            case "RepeatBak":
                                aSource.RepeatBak = aValue.RepeatBak;
                                break;
                            // From here the cases repeat one pattern for slots 1 through 10: Dece,
                            // Text and Url, each with its own Bak. Every one of these is a single
                            // assignment of its own, so naming "Text3" changes only Text3.
                            case "Dece1":
                                aSource.Dece1 = aValue.Dece1;
                                break;
                            case "Dece1Bak":
                                aSource.Dece1Bak = aValue.Dece1Bak;
                                break;
                            case "Text1":
                                aSource.Text1 = aValue.Text1;
                                break;
                            case "Text1Bak":
                                aSource.Text1Bak = aValue.Text1Bak;
                                break;
                            case "Url1":
                                aSource.Url1 = aValue.Url1;
                                break;
                            case "Url1Bak":
                                aSource.Url1Bak = aValue.Url1Bak;
                                break;
                            case "Dece2":
                                aSource.Dece2 = aValue.Dece2;
                                break;
                            case "Dece2Bak":
                                aSource.Dece2Bak = aValue.Dece2Bak;
                                break;
                            case "Text2":
                                aSource.Text2 = aValue.Text2;
                                break;
                            case "Text2Bak":
                                aSource.Text2Bak = aValue.Text2Bak;
                                break;
                            case "Url2":
                                aSource.Url2 = aValue.Url2;
                                break;
                            case "Url2Bak":
                                aSource.Url2Bak = aValue.Url2Bak;
                                break;
                            case "Dece3":
                                aSource.Dece3 = aValue.Dece3;
                                break;
                            case "Dece3Bak":
                                aSource.Dece3Bak = aValue.Dece3Bak;
                                break;
                            case "Text3":
                                aSource.Text3 = aValue.Text3;
                                break;
                            case "Text3Bak":
                                aSource.Text3Bak = aValue.Text3Bak;
                                break;
                            case "Url3":
                                aSource.Url3 = aValue.Url3;
                                break;
                            case "Url3Bak":
                                aSource.Url3Bak = aValue.Url3Bak;
                                break;
                            case "Dece4":
                                aSource.Dece4 = aValue.Dece4;
                                break;
                            case "Dece4Bak":
                                aSource.Dece4Bak = aValue.Dece4Bak;
                                break;
                            case "Text4":
                                aSource.Text4 = aValue.Text4;
                                break;
                            case "Text4Bak":
                                aSource.Text4Bak = aValue.Text4Bak;
                                break;
                            case "Url4":
                                aSource.Url4 = aValue.Url4;
                                break;
                            case "Url4Bak":
                                aSource.Url4Bak = aValue.Url4Bak;
                                break;
                            case "Dece5":
                                aSource.Dece5 = aValue.Dece5;
                                break;
                            case "Dece5Bak":
                                aSource.Dece5Bak = aValue.Dece5Bak;
                                break;
                            case "Text5":
                                aSource.Text5 = aValue.Text5;
                                break;
                            case "Text5Bak":
                                aSource.Text5Bak = aValue.Text5Bak;
                                break;
                            case "Url5":
                                aSource.Url5 = aValue.Url5;
                                break;
                            case "Url5Bak":
                                aSource.Url5Bak = aValue.Url5Bak;
                                break;
                            case "Dece6":
                                aSource.Dece6 = aValue.Dece6;
                                break;
                            case "Dece6Bak":
                                aSource.Dece6Bak = aValue.Dece6Bak;
                                break;
                            case "Text6":
                                aSource.Text6 = aValue.Text6;
                                break;
                            case "Text6Bak":
                                aSource.Text6Bak = aValue.Text6Bak;
                                break;
                            case "Url6":
                                aSource.Url6 = aValue.Url6;
                                break;
                            case "Url6Bak":
                                aSource.Url6Bak = aValue.Url6Bak;
                                break;
                            case "Dece7":
                                aSource.Dece7 = aValue.Dece7;
                                break;
                            case "Dece7Bak":
                                aSource.Dece7Bak = aValue.Dece7Bak;
                                break;
                            case "Text7":
                                aSource.Text7 = aValue.Text7;
                                break;
                            case "Text7Bak":
                                aSource.Text7Bak = aValue.Text7Bak;
                                break;
                            case "Url7":
                                aSource.Url7 = aValue.Url7;
                                break;
                            case "Url7Bak":
                                aSource.Url7Bak = aValue.Url7Bak;
                                break;
                            case "Dece8":
                                aSource.Dece8 = aValue.Dece8;
                                break;
                            case "Dece8Bak":
                                aSource.Dece8Bak = aValue.Dece8Bak;
                                break;
                            case "Text8":
                                aSource.Text8 = aValue.Text8;
                                break;
                            case "Text8Bak":
                                aSource.Text8Bak = aValue.Text8Bak;
                                break;
                            case "Url8":
                                aSource.Url8 = aValue.Url8;
                                break;
                            case "Url8Bak":
                                aSource.Url8Bak = aValue.Url8Bak;
                                break;
                            case "Dece9":
                                aSource.Dece9 = aValue.Dece9;
                                break;
                            case "Dece9Bak":
                                aSource.Dece9Bak = aValue.Dece9Bak;
                                break;
                            case "Text9":
                                aSource.Text9 = aValue.Text9;
                                break;
                            case "Text9Bak":
                                aSource.Text9Bak = aValue.Text9Bak;
                                break;
                            case "Url9":
                                aSource.Url9 = aValue.Url9;
                                break;
                            case "Url9Bak":
                                aSource.Url9Bak = aValue.Url9Bak;
                                break;
                            // Matching is on the whole string, not a prefix, so "Text1" and
                            // "Text10" are told apart. A name such as "Url11", which lies past the
                            // last slot, reaches default.
                            case "Dece10":
                                aSource.Dece10 = aValue.Dece10;
                                break;
                            case "Dece10Bak":
                                aSource.Dece10Bak = aValue.Dece10Bak;
                                break;
                            case "Text10":
                                aSource.Text10 = aValue.Text10;
                                break;
                            case "Text10Bak":
                                aSource.Text10Bak = aValue.Text10Bak;
                                break;
                            case "Url10":
                                aSource.Url10 = aValue.Url10;
                                break;
                            case "Url10Bak":
                                aSource.Url10Bak = aValue.Url10Bak;
                                break;
                            // Cause is copied only when it is named, in the same way as the slot
                            // properties above.
                            case "Cause":
                                aSource.Cause = aValue.Cause;
                                break;
                            // The time value is copied from aValue only when "LastUpdateTime" is
                            // named. This method never sets the current time itself, so a caller
                            // that wants a fresh timestamp must put it on aValue and name it.
                            case "LastUpdateTime":
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                            // Names that match no property are skipped without any log entry. A
                            // misspelt column therefore fails silently, and the rest of the list
                            // is still processed.
                            default:
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // The exception is logged and not rethrown, so control returns to the caller as if
                // the call had succeeded. A caller that needs to know whether the copy failed
                // cannot learn it from the return of this method.
                LogContext.GetLogger().Print.Error(ex);

            }

        }
    }
}
