/*
 * Copies a caller-chosen subset of properties from one MSeniorAndroidMultiSupremacy instance onto
 * another, changing the target in place. The caller passes column names, and each name is compared
 * with strings fetched from StringResources by numeric key. A match selects which property is
 * assigned from aValue to aSource, while properties not named keep their current values on
 * aSource. Most properties have a Bak-suffixed twin with its own column name, so copying one
 * member of a pair never copies the other. Nothing is returned and failures are only logged, so
 * callers cannot see which columns matched or whether the copy finished.
 */
using System;

using Editor.Domain.EditorDB;
using Editor.BLL.EditorDB;
using Editor.BLL;

namespace Editor.BLL.EditorDB
{
	/// <summary>
	///   业务逻辑类
	///</summary>
	public partial class BSeniorAndroidMultiSupremacy
	{
        /// <summary>
        /// 编辑对象
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Edit(MSeniorAndroidMultiSupremacy aSource, MSeniorAndroidMultiSupremacy aValue, params string[] aValueColumns)
        {
            // The whole loop sits inside this try. An exception thrown partway, for example from a
            // property setter or from StringResources.Get, stops the remaining columns from being
            // processed. Properties already assigned on aSource stay assigned, because the edit is
            // never rolled back.
            try
            {
                // With either object null there is nothing to read or write. The method returns
                // silently without logging, so the caller cannot tell this case apart from a
                // successful edit that changed nothing.
                if (aSource == null || aValue == null) return;

                // Columns are applied in the order given. An empty array copies nothing, and a
                // duplicate name just repeats the same assignment. A null array passed explicitly
                // makes foreach throw NullReferenceException, which the catch below logs. Names
                // that match no branch are skipped without any notice or log entry.
                foreach(string tColumn in aValueColumns)
                {
                    // Matching uses string ==, which is ordinal and case-sensitive, so a name that
                    // differs only in case or surrounding whitespace matches nothing. The chain is
                    // tested from top to bottom and stops at the first equal string. For a column
                    // near the end, such as the one mapped to LastUpdateTime, StringResources.Get
                    // therefore runs once for every earlier branch on each iteration. If two keys
                    // ever yielded the same string, only the earlier property would be assigned.
                    // For example, passing only the string returned for key 178 copies Title and
                    // leaves TitleBak and every other property untouched.
                    if (tColumn == StringResources.Get(42344)) aSource.UUID = aValue.UUID;
                    else if (tColumn == StringResources.Get(117902)) aSource.ID = aValue.ID;
                    else if (tColumn == StringResources.Get(122762))
                        aSource.PlanUUID = aValue.PlanUUID;
                    else if (tColumn == StringResources.Get(117928))
                        aSource.PlanID = aValue.PlanID;
                    else if (tColumn == StringResources.Get(122782))
                        aSource.GroupUUID = aValue.GroupUUID;
                    else if (tColumn == StringResources.Get(117910))
                        aSource.GroupID = aValue.GroupID;
                    else if (tColumn == StringResources.Get(168470))
                        aSource.ConflictsStatus = aValue.ConflictsStatus;
                    else if (tColumn == StringResources.Get(168442))
                        aSource.RepeatStatus = aValue.RepeatStatus;
                    else if (tColumn == StringResources.Get(136808))
                        aSource.OnlineStatus = aValue.OnlineStatus;
                    else if (tColumn == StringResources.Get(142736))
                        aSource.LocalStatus = aValue.LocalStatus;
                    else if (tColumn == StringResources.Get(122804)) aSource.Tag = aValue.Tag;
                    else if (tColumn == StringResources.Get(168530))
                        aSource.TagBak = aValue.TagBak;
                    else if (tColumn == StringResources.Get(178)) aSource.Title = aValue.Title;
                    else if (tColumn == StringResources.Get(168884))
                        aSource.TitleBak = aValue.TitleBak;
                    else if (tColumn == StringResources.Get(426))
                        aSource.DescText = aValue.DescText;
                    else if (tColumn == StringResources.Get(191148))
                        aSource.DescTextBak = aValue.DescTextBak;
                    else if (tColumn == StringResources.Get(240))
                        aSource.ShowUrl = aValue.ShowUrl;
                    else if (tColumn == StringResources.Get(168924))
                        aSource.ShowUrlBak = aValue.ShowUrlBak;
                    else if (tColumn == StringResources.Get(258))
                        aSource.TargetUrl = aValue.TargetUrl;
                    else if (tColumn == StringResources.Get(190224))
                        aSource.TargetUrlBak = aValue.TargetUrlBak;
                    else if (tColumn == StringResources.Get(6192)) aSource.App1Desc = aValue.App1Desc;
                    else if (tColumn == StringResources.Get(191174))
                        aSource.App1DescBak = aValue.App1DescBak;
                    else if (tColumn == StringResources.Get(6212))
                        aSource.App2Desc = aValue.App2Desc;
                    else if (tColumn == StringResources.Get(191200))
                        aSource.App2DescBak = aValue.App2DescBak;
                    else if (tColumn == StringResources.Get(6232))
                        aSource.App3Desc = aValue.App3Desc;
                    else if (tColumn == StringResources.Get(191226))
                        aSource.App3DescBak = aValue.App3DescBak;
                    else if (tColumn == StringResources.Get(6252))
                        aSource.More = aValue.More;
                    else if (tColumn == StringResources.Get(191252))
                        aSource.MoreBak = aValue.MoreBak;
                    else if (tColumn == StringResources.Get(280))
                        aSource.PicImg = aValue.PicImg;
                    else if (tColumn == StringResources.Get(190400))
                        aSource.PicImgBak = aValue.PicImgBak;
                    else if (tColumn == StringResources.Get(6264))
                        aSource.App1Name = aValue.App1Name;
                    else if (tColumn == StringResources.Get(191270))
                        aSource.App1NameBak = aValue.App1NameBak;
                    else if (tColumn == StringResources.Get(1764))
                        aSource.Pic1Img = aValue.Pic1Img;
                    else if (tColumn == StringResources.Get(190422))
                        aSource.Pic1ImgBak = aValue.Pic1ImgBak;
                    else if (tColumn == StringResources.Get(6324))
                        aSource.App1DownloadUrl = aValue.App1DownloadUrl;
                    else if (tColumn == StringResources.Get(191296))
                        aSource.App1DownloadUrlBak = aValue.App1DownloadUrlBak;
                    else if (tColumn == StringResources.Get(6284))
                        aSource.App2Name = aValue.App2Name;
                    else if (tColumn == StringResources.Get(191336))
                        aSource.App2NameBak = aValue.App2NameBak;
                    else if (tColumn == StringResources.Get(1810))
                        aSource.Pic2Img = aValue.Pic2Img;
                    else if (tColumn == StringResources.Get(190446))
                        aSource.Pic2ImgBak = aValue.Pic2ImgBak;
                    else if (tColumn == StringResources.Get(6358))
                        aSource.App2DownloadUrl = aValue.App2DownloadUrl;
                    else if (tColumn == StringResources.Get(191362))
                        aSource.App2DownloadUrlBak = aValue.App2DownloadUrlBak;
                    else if (tColumn == StringResources.Get(6304))
                        aSource.App3Name = aValue.App3Name;
                    else if (tColumn == StringResources.Get(191402))
                        aSource.App3NameBak = aValue.App3NameBak;
                    else if (tColumn == StringResources.Get(1856))
                        aSource.Pic3Img = aValue.Pic3Img;
                    else if (tColumn == StringResources.Get(190470))
                        aSource.Pic3ImgBak = aValue.Pic3ImgBak;
                    else if (tColumn == StringResources.Get(6392))
                        aSource.App3DownloadUrl = aValue.App3DownloadUrl;
                    else if (tColumn == StringResources.Get(191428))
                        aSource.App3DownloadUrlBak = aValue.App3DownloadUrlBak;
                    else if (tColumn == StringResources.Get(141328))
                        aSource.Pause = aValue.Pause;
                    else if (tColumn == StringResources.Get(168680))
                        aSource.PauseBak = aValue.PauseBak;
                    else if (tColumn == StringResources.Get(168402))
                        aSource.Repeat = aValue.Repeat;
                    else if (tColumn == StringResources.Get(168658))
                        aSource.RepeatBak = aValue.RepeatBak;
                    else if (tColumn == StringResources.Get(136948))
                        aSource.Reason = aValue.Reason;
                    else if (tColumn == StringResources.Get(190690))
                        aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                    else if (tColumn == StringResources.Get(141934))
                        aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                    else if (tColumn == StringResources.Get(190734))
                        aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                    else if (tColumn == StringResources.Get(141862))
                        aSource.AppLibRelations = aValue.AppLibRelations;
                    else if (tColumn == StringResources.Get(190774))
                        aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                    else if (tColumn == StringResources.Get(141790))
                        aSource.ImageLibRelations = aValue.ImageLibRelations;
                    else if (tColumn == StringResources.Get(142762))
                        aSource.LastUpdateTime = aValue.LastUpdateTime;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed rather than rethrown. The caller carries
                // on as if the edit succeeded, even though aSource may hold only some of the
                // requested values.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
        }
	}
}
