using Editor.Domain.EditorDB;
using System;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// Copies named fields from one MSeniorAndroidMulti onto another. Only the fields listed by the
    /// caller are touched; all others keep their values on the target.
    /// </summary>
    public partial class BSeniorAndroidMulti
    {
        /// <summary>
        /// NoInlining keeps Edit as its own frame, so it stays visible in stack traces and in the
        /// logged error.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorAndroidMulti aSource, MSeniorAndroidMulti aValue, params string[] aValueColumns)
        {
            try
            {
                // A null source or value returns without copying anything and without logging, so
                // callers get no signal that the edit was skipped.
                if (aSource != null && aValue != null)
                {
                    // If the caller passes null explicitly as the array, foreach throws; the catch
                    // below logs it and nothing is copied. An empty array copies nothing. Names
                    // are matched with ordinal, case-sensitive string equality, so "title" or
                    // "Title " matches no branch and is skipped silently. A name given twice is
                    // simply copied twice with the same result.
                    foreach (var aKey in aValueColumns)
                    {
                        if (aKey == "UUID")
                        {
                            aSource.UUID = aValue.UUID;
                            // The continue skips the remaining comparisons, because each name
                            // matches at most one branch. The order of the checks therefore has no
                            // effect on the result; only the set of names passed in decides what
                            // is copied.
                            continue;
                        }
                        // "ID" and "UUID" are separate keys. Copying one identifier does not bring
                        // the other along, so a caller must name both to keep them paired.
                        if (aKey == "ID")
                        {
                            aSource.ID = aValue.ID;
                            continue;
                        }
                        if (aKey == "PlanUUID")
                        {
                            aSource.PlanUUID = aValue.PlanUUID;
                            continue;
                        }
                        if (aKey == "PlanID")
                        {
                            aSource.PlanID = aValue.PlanID;
                            continue;
                        }
                        if (aKey == "GroupUUID")
                        {
                            aSource.GroupUUID = aValue.GroupUUID;
                            continue;
                        }
                        if (aKey == "GroupID")
                        {
                            aSource.GroupID = aValue.GroupID;
                            continue;
                        }
                        if (aKey == "ConflictsStatus")
                        {
                            aSource.ConflictsStatus = aValue.ConflictsStatus;
                            continue;
                        }
                        if (aKey == "RepeatStatus")
                        {
                            aSource.RepeatStatus = aValue.RepeatStatus;
                            continue;
                        }
                        if (aKey == "OnlineStatus")
                        {
                            aSource.OnlineStatus = aValue.OnlineStatus;
                            continue;
                        }
                        if (aKey == "LocalStatus")
                        {
                            aSource.LocalStatus = aValue.LocalStatus;
                            continue;
                        }
                        if (aKey == "Tag")
                        {
                            aSource.Tag = aValue.Tag;
                            continue;
                        }
                        // Each working field and its Bak partner are independent keys. Naming
                        // "Title" leaves "TitleBak" as it was, and the reverse is also true. A
                        // caller that wants the backup kept in step must name both.
                        if (aKey == "TagBak")
                        {
                            aSource.TagBak = aValue.TagBak;
                            continue;
                        }
                        if (aKey == "Title")
                        {
                            aSource.Title = aValue.Title;
                            continue;
                        }
                        if (aKey == "TitleBak")
                        {
                            aSource.TitleBak = aValue.TitleBak;
                            continue;
                        }
                        if (aKey == "ShowUrl")
                        {
                            aSource.ShowUrl = aValue.ShowUrl;
                            continue;
                        }
                        if (aKey == "ShowUrlBak")
                        {
                            aSource.ShowUrlBak = aValue.ShowUrlBak;
                            continue;
                        }
                        if (aKey == "TargetUrl")
                        {
                            aSource.TargetUrl = aValue.TargetUrl;
                            continue;
                        }
                        if (aKey == "TargetUrlBak")
                        {
                            aSource.TargetUrlBak = aValue.TargetUrlBak;
                            continue;
                        }
                        // The three app slots (1, 2 and 3) follow the same pattern: app name,
                        // icon, download URL, package name and package version, each with a Bak
                        // partner. For example, copying all of slot 2 takes ten names, from
                        // "Appname2H1" through "PackageVersion2H1Bak".
                        if (aKey == "Appname1H1")
                        {
                            aSource.Appname1H1 = aValue.Appname1H1;
                            continue;
                        }
                        if (aKey == "Appname1H1Bak")
                        {
                            aSource.Appname1H1Bak = aValue.Appname1H1Bak;
                            continue;
                        }
                        if (aKey == "Pic1Img")
                        {
                            aSource.Pic1Img = aValue.Pic1Img;
                            continue;
                        }
                        if (aKey == "Pic1ImgBak")
                        {
                            aSource.Pic1ImgBak = aValue.Pic1ImgBak;
                            continue;
                        }
                        if (aKey == "AndroiddownloadUrl1")
                        {
                            aSource.AndroiddownloadUrl1 = aValue.AndroiddownloadUrl1;
                            continue;
                        }
                        if (aKey == "AndroiddownloadUrl1Bak")
                        {
                            aSource.AndroiddownloadUrl1Bak = aValue.AndroiddownloadUrl1Bak;
                            continue;
                        }
                        if (aKey == "PackageName1H1")
                        {
                            aSource.PackageName1H1 = aValue.PackageName1H1;
                            continue;
                        }
                        if (aKey == "PackageName1H1Bak")
                        {
                            aSource.PackageName1H1Bak = aValue.PackageName1H1Bak;
                            continue;
                        }
                        if (aKey == "PackageVersion1H1")
                        {
                            aSource.PackageVersion1H1 = aValue.PackageVersion1H1;
                            continue;
                        }
                        if (aKey == "PackageVersion1H1Bak")
                        {
                            aSource.PackageVersion1H1Bak = aValue.PackageVersion1H1Bak;
                            continue;
                        }
                        if (aKey == "Appname2H1")
                        {
                            aSource.Appname2H1 = aValue.Appname2H1;
                            continue;
                        }
                        if (aKey == "Appname2H1Bak")
                        {
                            aSource.Appname2H1Bak = aValue.Appname2H1Bak;
                            continue;
                        }
                        if (aKey == "Pic2Img")
                        {
                            aSource.Pic2Img = aValue.Pic2Img;
                            continue;
                        }
                        if (aKey == "Pic2ImgBak")
                        {
                            aSource.Pic2ImgBak = aValue.Pic2ImgBak;
                            continue;
                        }
                        if (aKey == "AndroiddownloadUrl2")
                        {
                            aSource.AndroiddownloadUrl2 = aValue.AndroiddownloadUrl2;
                            continue;
                        }
                        if (aKey == "AndroiddownloadUrl2Bak")
                        {
                            aSource.AndroiddownloadUrl2Bak = aValue.AndroiddownloadUrl2Bak;
                            continue;
                        }
                        if (aKey == "PackageName2H1")
                        {
                            aSource.PackageName2H1 = aValue.PackageName2H1;
                            continue;
                        }
                        if (aKey == "PackageName2H1Bak")
                        {
                            aSource.PackageName2H1Bak = aValue.PackageName2H1Bak;
                            continue;
                        }
                        if (aKey == "PackageVersion2H1")
                        {
                            aSource.PackageVersion2H1 = aValue.PackageVersion2H1;
                            continue;
                        }
                        if (aKey == "PackageVersion2H1Bak")
                        {
                            aSource.PackageVersion2H1Bak = aValue.PackageVersion2H1Bak;
                            continue;
                        }
                        if (aKey == "Appname3H1")
                        {
                            aSource.Appname3H1 = aValue.Appname3H1;
                            continue;
                        }
                        if (aKey == "Appname3H1Bak")
                        {
                            aSource.Appname3H1Bak = aValue.Appname3H1Bak;
                            continue;
                        }
                        if (aKey == "Pic3Img")
                        {
                            aSource.Pic3Img = aValue.Pic3Img;
                            continue;
                        }
                        if (aKey == "Pic3ImgBak")
                        {
                            aSource.Pic3ImgBak = aValue.Pic3ImgBak;
                            continue;
                        }
                        if (aKey == "AndroiddownloadUrl3")
                        {
                            aSource.AndroiddownloadUrl3 = aValue.AndroiddownloadUrl3;
                            continue;
                        }
                        if (aKey == "AndroiddownloadUrl3Bak")
                        {
                            aSource.AndroiddownloadUrl3Bak = aValue.AndroiddownloadUrl3Bak;
                            continue;
                        }
                        if (aKey == "PackageName3H1")
                        {
                            aSource.PackageName3H1 = aValue.PackageName3H1;
                            continue;
                        }
                        if (aKey == "PackageName3H1Bak")
                        {
                            aSource.PackageName3H1Bak = aValue.PackageName3H1Bak;
                            continue;
                        }
                        if (aKey == "PackageVersion3H1")
                        {
                            aSource.PackageVersion3H1 = aValue.PackageVersion3H1;
                            continue;
                        }
                        if (aKey == "PackageVersion3H1Bak")
                        {
                            aSource.PackageVersion3H1Bak = aValue.PackageVersion3H1Bak;
                            continue;
                        }
                        if (aKey == "Pause")
                        {
                            aSource.Pause = aValue.Pause;
                            continue;
                        }
                        if (aKey == "PauseBak")
                        {
                            aSource.PauseBak = aValue.PauseBak;
                            continue;
                        }
                        if (aKey == "Repeat")
                        {
                            aSource.Repeat = aValue.Repeat;
                            continue;
                        }
                        if (aKey == "RepeatBak")
                        {
                            aSource.RepeatBak = aValue.RepeatBak;
                            continue;
                        }
                        // Reason has no Bak partner among the keys, so no backup copy of it can be
                        // taken here.
                        if (aKey == "Reason")
                        {
                            aSource.Reason = aValue.Reason;
                            continue;
                        }
                        // For the library relations, the Bak key is checked before its working
                        // field. This only affects the order of comparisons; the copy result is
                        // the same.
                        if (aKey == "PhoneLibRelationsBak")
                        {
                            aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                            continue;
                        }
                        if (aKey == "PhoneLibRelations")
                        {
                            aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                            continue;
                        }
                        if (aKey == "AppLibRelationsBak")
                        {
                            aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                            continue;
                        }
                        if (aKey == "AppLibRelations")
                        {
                            aSource.AppLibRelations = aValue.AppLibRelations;
                            continue;
                        }
                        if (aKey == "ImageLibRelationsBak")
                        {
                            aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                            continue;
                        }
                        if (aKey == "ImageLibRelations")
                        {
                            aSource.ImageLibRelations = aValue.ImageLibRelations;
                            continue;
                        }
                        // The update time is copied only when it is named explicitly. Nothing in
                        // this method sets it on its own, so an edit that omits this key leaves
                        // the old timestamp on aSource.
                        if (aKey == "LastUpdateTime")
                        {
                            aSource.LastUpdateTime = aValue.LastUpdateTime;
                            continue;
                        }
                    }
                }
            }
            catch (Exception aError)
            {
                // Every failure, including one thrown by a property setter, is logged and
                // swallowed, never rethrown. Fields copied before the failing name stay changed on
                // aSource, so the record can be left partly updated.
                App.Logging.LogContext.GetLogger().Print.Error(aError);
            }
        }
    }
}
