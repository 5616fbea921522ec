/*
 * Copies chosen properties from one MSeniorHotspotGuide onto another, changing the target in
 * place. The caller names the properties to copy as strings. Each name is matched exactly against
 * a fixed set of property names, and only the matching property is assigned. Names that match
 * nothing are skipped without notice. Any exception is logged and not rethrown, so the caller gets
 * no signal that a copy failed part way.
 */
using System;

using Editor.Domain;
using Editor.Domain.EditorDB;
using Editor.BLL.EditorDB;

namespace Editor.BLL.EditorDB
{
    public partial class BSeniorHotspotGuide
    {
	    /// <summary>
	    /// NoInlining keeps the JIT from folding this method into its callers, so it stays a
	    /// separate frame in stack traces. aSource is the object that gets changed, aValue only
	    /// supplies values, and aValueColumns lists the property names to copy.
	    /// </summary>
	    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorHotspotGuide aSource, MSeniorHotspotGuide aValue, params string[] aValueColumns)
        {
            // Every exception inside, including one from a property setter or a null aValueColumns
            // array, ends in the catch below. Columns assigned before the failure stay changed, so
            // aSource can be left partly updated.
            try
            {
			    // If either object is null, the method returns without changing anything and
			    // without logging.
			    if(aSource!=null&&aValue!=null)
                {
                    // Columns are handled in the order given. An empty list changes nothing. A
                    // repeated name assigns the same value again, which has no further effect.
                    foreach (var aValueColumn in aValueColumns)
				    {
                        // Each name is compared with ordinal, case-sensitive string equality, so
                        // "title" matches nothing. The checks are separate ifs rather than
                        // else-ifs. Because all the literals differ, a name still matches at most
                        // one property. For example, Edit(row, edited, "Title", "Pause") sets
                        // row.Title and row.Pause from edited and leaves every other property as
                        // it was.
                        if (aValueColumn == "UUID")
                            aSource.UUID = aValue.UUID;
					    if (aValueColumn == "ID")
                            aSource.ID = aValue.ID;
					    if (aValueColumn == "PlanUUID")
                            aSource.PlanUUID = aValue.PlanUUID;
					    if (aValueColumn == "PlanID")
                            aSource.PlanID = aValue.PlanID;
					    if (aValueColumn == "GroupUUID")
                            aSource.GroupUUID = aValue.GroupUUID;
					    if (aValueColumn == "GroupID")
                            aSource.GroupID = aValue.GroupID;
					    if (aValueColumn == "ConflictsStatus")
                            aSource.ConflictsStatus = aValue.ConflictsStatus;
					    if (aValueColumn == "RepeatStatus")
                            aSource.RepeatStatus = aValue.RepeatStatus;
					    if (aValueColumn == "OnlineStatus")
                            aSource.OnlineStatus = aValue.OnlineStatus;
					    if (aValueColumn == "LocalStatus")
                            aSource.LocalStatus = aValue.LocalStatus;
					    if (aValueColumn == "Tag")
                            aSource.Tag = aValue.Tag;
					    // Each field and its Bak counterpart are separate columns. Naming "Tag"
					    // copies only Tag, so TagBak keeps its old value unless "TagBak" is also
					    // listed.
					    if (aValueColumn == "TagBak")
                            aSource.TagBak = aValue.TagBak;
					    if (aValueColumn == "Title")
                            aSource.Title = aValue.Title;
					    if (aValueColumn == "TitleBak")
                            aSource.TitleBak = aValue.TitleBak;
					    if (aValueColumn == "PicImg")
                            aSource.PicImg = aValue.PicImg;
					    if (aValueColumn == "PicImgBak")
                            aSource.PicImgBak = aValue.PicImgBak;
					    if (aValueColumn == "DescText")
                            aSource.DescText = aValue.DescText;
					    if (aValueColumn == "DescTextBak")
                            aSource.DescTextBak = aValue.DescTextBak;
					    if (aValueColumn == "ShowUrl")
                            aSource.ShowUrl = aValue.ShowUrl;
					    if (aValueColumn == "ShowUrlBak")
                            aSource.ShowUrlBak = aValue.ShowUrlBak;
					    if (aValueColumn == "TargetUrl")
                            aSource.TargetUrl = aValue.TargetUrl;
					    if (aValueColumn == "TargetUrlBak")
                            aSource.TargetUrlBak = aValue.TargetUrlBak;
					    // The numbered properties (H11 through TargetUrl3 and their Bak forms)
					    // follow the same pattern. Each one needs its exact name listed to be
					    // copied.
					    if (aValueColumn == "H11")
                            aSource.H11 = aValue.H11;
					    if (aValueColumn == "H11Bak")
                            aSource.H11Bak = aValue.H11Bak;
					    if (aValueColumn == "SubpathText11")
                            aSource.SubpathText11 = aValue.SubpathText11;
					    if (aValueColumn == "SubpathText11Bak")
                            aSource.SubpathText11Bak = aValue.SubpathText11Bak;
					    if (aValueColumn == "SubpathText12")
                            aSource.SubpathText12 = aValue.SubpathText12;
					    if (aValueColumn == "SubpathText12Bak")
                            aSource.SubpathText12Bak = aValue.SubpathText12Bak;
					    if (aValueColumn == "SubpathText13")
                            aSource.SubpathText13 = aValue.SubpathText13;
					    if (aValueColumn == "SubpathText13Bak")
                            aSource.SubpathText13Bak = aValue.SubpathText13Bak;
					    if (aValueColumn == "TargetUrl1")
                            aSource.TargetUrl1 = aValue.TargetUrl1;
					    if (aValueColumn == "TargetUrl1Bak")
                            aSource.TargetUrl1Bak = aValue.TargetUrl1Bak;
					    if (aValueColumn == "H21")
                            aSource.H21 = aValue.H21;
					    if (aValueColumn == "H21Bak")
                            aSource.H21Bak = aValue.H21Bak;
					    if (aValueColumn == "SubpathText21")
                            aSource.SubpathText21 = aValue.SubpathText21;
					    if (aValueColumn == "SubpathText21Bak")
                            aSource.SubpathText21Bak = aValue.SubpathText21Bak;
					    if (aValueColumn == "SubpathText22")
                            aSource.SubpathText22 = aValue.SubpathText22;
					    if (aValueColumn == "SubpathText22Bak")
                            aSource.SubpathText22Bak = aValue.SubpathText22Bak;
					    if (aValueColumn == "SubpathText23")
                            aSource.SubpathText23 = aValue.SubpathText23;
					    if (aValueColumn == "SubpathText23Bak")
                            aSource.SubpathText23Bak = aValue.SubpathText23Bak;
					    if (aValueColumn == "TargetUrl2")
                            aSource.TargetUrl2 = aValue.TargetUrl2;
					    if (aValueColumn == "TargetUrl2Bak")
                            aSource.TargetUrl2Bak = aValue.TargetUrl2Bak;
					    if (aValueColumn == "H31")
                            aSource.H31 = aValue.H31;
					    if (aValueColumn == "H31Bak")
                            aSource.H31Bak = aValue.H31Bak;
					    if (aValueColumn == "SubpathText31")
                            aSource.SubpathText31 = aValue.SubpathText31;
					    if (aValueColumn == "SubpathText31Bak")
                            aSource.SubpathText31Bak = aValue.SubpathText31Bak;
					    if (aValueColumn == "SubpathText32")
                            aSource.SubpathText32 = aValue.SubpathText32;
					    if (aValueColumn == "SubpathText32Bak")
                            aSource.SubpathText32Bak = aValue.SubpathText32Bak;
					    if (aValueColumn == "SubpathText33")
                            aSource.SubpathText33 = aValue.SubpathText33;
					    if (aValueColumn == "SubpathText33Bak")
                            aSource.SubpathText33Bak = aValue.SubpathText33Bak;
					    if (aValueColumn == "TargetUrl3")
                            aSource.TargetUrl3 = aValue.TargetUrl3;
					    if (aValueColumn == "TargetUrl3Bak")
                            aSource.TargetUrl3Bak = aValue.TargetUrl3Bak;
					    // Pause and Repeat copy independently of RepeatStatus above. Listing
					    // "Repeat" does not change RepeatStatus.
					    if (aValueColumn == "Pause")
                            aSource.Pause = aValue.Pause;
					    if (aValueColumn == "PauseBak")
                            aSource.PauseBak = aValue.PauseBak;
					    if (aValueColumn == "Repeat")
                            aSource.Repeat = aValue.Repeat;
					    if (aValueColumn == "RepeatBak")
                            aSource.RepeatBak = aValue.RepeatBak;
					    // Reason has no Bak counterpart in this list, so there is no Bak column to
					    // copy alongside it.
					    if (aValueColumn == "Reason")
                            aSource.Reason = aValue.Reason;
					    // Each relations property and its Bak form are listed Bak first. The order
					    // of these checks has no effect, because a given name matches only one of
					    // them.
					    if (aValueColumn == "PhoneLibRelationsBak")
                            aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
					    if (aValueColumn == "PhoneLibRelations")
                            aSource.PhoneLibRelations = aValue.PhoneLibRelations;
					    if (aValueColumn == "AppLibRelationsBak")
                            aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
					    if (aValueColumn == "AppLibRelations")
                            aSource.AppLibRelations = aValue.AppLibRelations;
					    if (aValueColumn == "ImageLibRelationsBak")
                            aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
					    if (aValueColumn == "ImageLibRelations")
                            aSource.ImageLibRelations = aValue.ImageLibRelations;
					    // LastUpdateTime is copied only when named, like every other column. It is
					    // never set automatically here, so a caller that wants it changed must
					    // list it.
					    if (aValueColumn == "LastUpdateTime")
                            aSource.LastUpdateTime = aValue.LastUpdateTime;
				    }    
			    }                                                                             
            }
            catch(Exception ex)
            {
                // The error is logged through the application's logger and swallowed. The method
                // returns normally, whether it failed or not.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }       
        }
    }
}
