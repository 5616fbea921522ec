/*
 * Runs URL parameter editing over a caller-chosen set of URL fields on a guide model and reports
 * whether any field changed. The single static method walks a list of field names. For each
 * recognized name it reads that field from the model viewed as JW_Guides, passes it with oldString
 * to UrlParameterEditor.AddUrlParameter, and writes back the returned NewValue only when the
 * result's Result flag is true. Edits are made in place on the object the caller passed. Any
 * exception is logged and turned into a false return, without undoing fields already written.
 */
using System;
using System.Collections.Generic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain;
using Pro.Common;
using Editor.Domain.Common;
using Editor.DalInterface;
using App.Logging;
using UrlParameterEditing;

namespace Editor.BLL.EditorDB
{
    public partial class BGuides
    {
        /// <summary>
        /// Returns true when at least one listed field was rewritten. It returns false for a null
        /// model, an empty list, a list with no recognized names, or any thrown exception. The
        /// parameter is typed MGuides, but every field access casts it to JW_Guides. If the object
        /// is another MGuides type, the cast throws InvalidCastException on the first recognized
        /// name, and the catch turns that into false.
        /// </summary>
        private static bool ReplaceGuideUrls(MGuides model, List<String> tiName, String oldString, String newString, String templateKey)
        {
            // The try covers the whole body, so a null tiName, which makes the foreach throw
            // NullReferenceException, or an exception thrown from AddUrlParameter ends in the
            // catch rather than reaching the caller.
            try
            {
                // Starts false and is only ever set to true, so one successful edit anywhere in
                // the list makes the whole call report true even if other names change nothing.
                // Example: for ["Url11", "Url99"], a successful Url11 edit gives true, while
                // "Url99" matches no branch and is ignored.
                Boolean returnResult = false;
                // Checked before the loop so a null model returns false without touching tiName; a
                // null list with a non-null model still reaches the foreach and is handled by the
                // catch.
                if (model == null)
                {
                    return false;
                }
                // Names are processed in list order and each is handled on its own; duplicates are
                // not filtered, so a name listed twice sends the already-updated value through
                // AddUrlParameter a second time.
                foreach (String s in tiName)
                {
                    // Names are compared with ordinal, case-sensitive string equality, so "url11"
                    // or " Url11" match nothing. The chain covers exactly thirty names: Url11 to
                    // Url19 and Url110, Url21 to Url29 and Url210, and Url31 to Url39 and Url310.
                    // Every branch has the same shape and differs only in the field it reads and
                    // writes.
                    if (s == "Url11")
                    {
                        // The current field value and oldString are the only inputs to the edit;
                        // the returned URLEditResult carries both the success flag and the
                        // candidate value.
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url11, oldString);
                        // The field is overwritten only when the edit reports success, so an
                        // unsuccessful edit leaves the stored URL as it was and does not affect
                        // the return value.
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url11 = ur.NewValue;
                            // Records that the model changed; the loop continues so the remaining
                            // names are still processed.
                            returnResult = true;
                        }
                    }
                    else if (s == "Url12")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url12, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url12 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url13")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url13, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url13 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url14")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url14, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url14 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url15")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url15, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url15 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url16")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url16, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url16 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url17")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url17, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url17 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url18")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url18, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url18 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url19")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url19, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url19 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url110")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url110, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url110 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url21")
                    {
                        // The second group, Url21 through Url210, follows the same read, edit and
                        // conditional write-back steps as the first.
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url21, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url21 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url22")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url22, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url22 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url23")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url23, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url23 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url24")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url24, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url24 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url25")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url25, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url25 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url26")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url26, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url26 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url27")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url27, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url27 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url28")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url28, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url28 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url29")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url29, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url29 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url210")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url210, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url210 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url31")
                    {
                        // The third group, Url31 through Url310, uses the same pattern; a field
                        // not named in one of these branches cannot be edited by this method,
                        // since lookup is by explicit name rather than reflection.
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url31, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url31 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url32")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url32, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url32 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url33")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url33, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url33 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url34")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url34, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url34 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url35")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url35, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url35 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url36")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url36, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url36 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url37")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url37, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url37 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url38")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url38, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url38 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url39")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url39, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url39 = ur.NewValue;
                            returnResult = true;
                        }
                    }
                    else if (s == "Url310")
                    {
                        URLEditResult ur = UrlParameterEditor.AddUrlParameter(((JW_Guides)model).Url310, oldString);
                        if (ur.Result == true)
                        {
                            ((JW_Guides)model).Url310 = ur.NewValue;
                            returnResult = true;
                        }
                    }

                }
                // Reached after every name has been examined; the value reflects whether any
                // write-back happened, not whether every name was recognized.
                return returnResult;
            }
            catch (Exception FFFFFFFFFFFFF)
            {
                // Logs the exception at error level through the logger obtained from LogContext,
                // so the cause is recorded even though the caller only receives false.
                LogContext.GetLogger().Print.Error("替换Url出错", FFFFFFFFFFFFF);
                // Returns false even if some fields were already overwritten before the exception,
                // so callers cannot treat a false result as proof that the model is unchanged.
                return false;
            }
        }
        
    }
}
