/*
 * Copies only the named properties from one MSeniorIosDetail onto another, leaving every other
 * property of the target as it was. The caller passes the target, a model holding the new values,
 * and the property names to take over; each name is matched in a switch and its value is assigned
 * across. Names that match no case are skipped without notice, so a misspelled column changes
 * nothing. Any exception is caught and logged rather than raised, so the caller gets no signal
 * that a copy stopped partway.
 */
using Editor.Domain.EditorDB;
using System;
using System.Runtime.CompilerServices;
using App.Logging;


namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// 高级包明细按案例或产品拆分后明细表 业务类
    /// </summary>
    public partial class BSeniorIosDetail
    {
        // 方法

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="aSource">对象数据</param>
        /// <param name="aValue">数据</param>
        /// <param name="aValueColumns">必须更改的字段</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorIosDetail aSource, MSeniorIosDetail aValue, params string[] aValueColumns)
        {
            // The whole copy runs inside this try, so a failure while reading or setting a
            // property, or from a null name array, ends up in the catch below instead of reaching
            // the caller; properties already assigned before the failure keep their new values.
            try
            {
                // When either model is null the method returns without touching anything and logs
                // nothing, so a null target is indistinguishable from a successful call.
                if (aSource != null && aValue != null)
                {
                    // Names are applied in the order given, and a repeated name just assigns the
                    // same value again. An empty array, or a call with no names after the two
                    // models, copies nothing. For example, Edit(target, source, "Title", "Pause")
                    // sets target.Title and target.Pause and nothing else.
                    foreach (string item in aValueColumns)
                    {
                        // Matching is an exact, case-sensitive string comparison with no default
                        // branch, so "title" or "Title " falls through and is ignored.
                        switch (item)
                        {
                            // The key columns can be overwritten like any other field if the
                            // caller lists them, so passing "UUID" or "ID" changes the target's
                            // identity values.
                            case "UUID":
                                aSource.UUID = aValue.UUID;
                                break;
                            // As with UUID, the caller decides whether ID is copied; the method
                            // applies no rule protecting it.
                            case "ID":
                                aSource.ID = aValue.ID;
                                break;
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
                            // The four status fields are independent cases; naming one of them
                            // copies only that status and leaves the other three unchanged.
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
                            // Most content fields come in pairs with a Bak partner, and each name
                            // copies only its own property: "Tag" does not update TagBak, so a
                            // caller that wants both must list both names.
                            case "Tag":
                                aSource.Tag = aValue.Tag;
                                break;
                            case "TagBak":
                                aSource.TagBak = aValue.TagBak;
                                break;
                            case "Title":
                                aSource.Title = aValue.Title;
                                break;
                            case "TitleBak":
                                aSource.TitleBak = aValue.TitleBak;
                                break;
                            case "ShowUrl":
                                aSource.ShowUrl = aValue.ShowUrl;
                                break;
                            case "ShowUrlBak":
                                aSource.ShowUrlBak = aValue.ShowUrlBak;
                                break;
                            case "TargetUrl":
                                aSource.TargetUrl = aValue.TargetUrl;
                                break;
                            case "TargetUrlBak":
                                aSource.TargetUrlBak = aValue.TargetUrlBak;
                                break;
                            case "AppnameH1":
                                aSource.AppnameH1 = aValue.AppnameH1;
                                break;
                            case "AppnameH1Bak":
                                aSource.AppnameH1Bak = aValue.AppnameH1Bak;
                                break;
                            case "AppdescText":
                                aSource.AppdescText = aValue.AppdescText;
                                break;
                            case "AppdescTextBak":
                                aSource.AppdescTextBak = aValue.AppdescTextBak;
                                break;
                            case "AppTag1":
                                aSource.AppTag1 = aValue.AppTag1;
                                break;
                            case "AppTag1Bak":
                                aSource.AppTag1Bak = aValue.AppTag1Bak;
                                break;
                            case "AppTag2":
                                aSource.AppTag2 = aValue.AppTag2;
                                break;
                            case "AppTag2Bak":
                                aSource.AppTag2Bak = aValue.AppTag2Bak;
                                break;
                            case "AppLongDescText":
                                aSource.AppLongDescText = aValue.AppLongDescText;
                                break;
                            case "AppLongDescTextBak":
                                aSource.AppLongDescTextBak = aValue.AppLongDescTextBak;
                                break;
                            // The picture fields PicImg and Pic1Img through Pic6Img each have
                            // their own case and their own Bak case, so copying a full image set
                            // takes fourteen names.
                            case "PicImg":
                                aSource.PicImg = aValue.PicImg;
                                break;
                            case "PicImgBak":
                                aSource.PicImgBak = aValue.PicImgBak;
                                break;
                            case "Pic1Img":
                                aSource.Pic1Img = aValue.Pic1Img;
                                break;
                            case "Pic1ImgBak":
                                aSource.Pic1ImgBak = aValue.Pic1ImgBak;
                                break;
                            case "Pic2Img":
                                aSource.Pic2Img = aValue.Pic2Img;
                                break;
                            case "Pic2ImgBak":
                                aSource.Pic2ImgBak = aValue.Pic2ImgBak;
                                break;
                            case "Pic3Img":
                                aSource.Pic3Img = aValue.Pic3Img;
                                break;
                            case "Pic3ImgBak":
                                aSource.Pic3ImgBak = aValue.Pic3ImgBak;
                                break;
                            case "Pic4Img":
                                aSource.Pic4Img = aValue.Pic4Img;
                                break;
                            case "Pic4ImgBak":
                                aSource.Pic4ImgBak = aValue.Pic4ImgBak;
                                break;
                            case "Pic5Img":
                                aSource.Pic5Img = aValue.Pic5Img;
                                break;
                            case "Pic5ImgBak":
                                aSource.Pic5ImgBak = aValue.Pic5ImgBak;
                                break;
                            case "Pic6Img":
                                aSource.Pic6Img = aValue.Pic6Img;
                                break;
                            case "Pic6ImgBak":
                                aSource.Pic6ImgBak = aValue.Pic6ImgBak;
                                break;
                            // The download address and its Bak partner follow the same pairing
                            // rule as the fields above; listing one never changes the other.
                            case "IosdownloadUrl":
                                aSource.IosdownloadUrl = aValue.IosdownloadUrl;
                                break;
                            case "IosdownloadUrlBak":
                                aSource.IosdownloadUrlBak = aValue.IosdownloadUrlBak;
                                break;
                            case "PackageNameH1":
                                aSource.PackageNameH1 = aValue.PackageNameH1;
                                break;
                            case "PackageNameH1Bak":
                                aSource.PackageNameH1Bak = aValue.PackageNameH1Bak;
                                break;
                            case "PackageVersionH1":
                                aSource.PackageVersionH1 = aValue.PackageVersionH1;
                                break;
                            case "PackageVersionH1Bak":
                                aSource.PackageVersionH1Bak = aValue.PackageVersionH1Bak;
                                break;
                            // Pause and Repeat are copied with a plain assignment like every other
                            // case, so whatever value the source holds, including its default,
                            // replaces the target's value.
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
                            // Reason is one of the few fields here with no Bak case, so it can
                            // only be copied directly.
                            case "Reason":
                                aSource.Reason = aValue.Reason;
                                break;
                            // For the three library relation fields the Bak case appears before
                            // the main one; the order of cases has no effect, since each name
                            // selects exactly one branch.
                            case "PhoneLibRelationsBak":
                                aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                                break;
                            case "PhoneLibRelations":
                                aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                                break;
                            case "AppLibRelationsBak":
                                aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                                break;
                            case "AppLibRelations":
                                aSource.AppLibRelations = aValue.AppLibRelations;
                                break;
                            case "ImageLibRelationsBak":
                                aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                                break;
                            case "ImageLibRelations":
                                aSource.ImageLibRelations = aValue.ImageLibRelations;
                                break;
                            // LastUpdateTime is not set by this method on its own: it changes only
                            // when "LastUpdateTime" is among the names, and then it takes the
                            // source's value rather than the current time.
                            case "LastUpdateTime":
                                aSource.LastUpdateTime = aValue.LastUpdateTime;
                                break;
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // The exception is passed to the shared logger and then discarded, so the method
                // always returns normally; callers that must know whether the copy completed have
                // to check the target themselves.
                LogContext.GetLogger().Print.Error(x);
            }
            // The method returns nothing, so after a caught error the target may hold a mix of old
            // and new values with no indication in the return.
            return;
        }
    }
}
