/*
 * Copies only the named properties from one MSeniorAndroidDetail onto another, changing the first
 * object in place and leaving every other property as it was. The caller passes the target, the
 * object holding the new values, and any number of property names. Each name is compared against
 * strings fetched from StringTable.StringTable.Get by number, and the first branch that matches
 * copies its one property. Names that match no branch are skipped without notice. Any exception is
 * logged rather than thrown, so the caller gets no sign of a failed or partial update.
 */
using App.Logging;
namespace Editor.BLL.EditorDB
{
    public partial class BSeniorAndroidDetail
    {
        /// <summary>
        /// 赋值方法（只赋值需要的字段）
        /// </summary>
        /// <param name="aValueColumns">需要进行修改的字段的集合</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public static void Edit(Editor.Domain.EditorDB.MSeniorAndroidDetail aSource, Editor.Domain.EditorDB.MSeniorAndroidDetail aValue, params string[] aValueColumns)
        {
            // The whole body runs inside this try, so an exception from a StringTable lookup or a
            // property setter ends the loop early. Assignments made before the failure stay on
            // aSource, and the error is only logged below.
            try
            {
                // If either object is null the method returns without doing anything and without
                // logging, so a null argument cannot be told apart from a successful call. Both
                // are checked before the loop because every branch reads aValue and writes
                // aSource.
                if (aSource != null
                    && aValue != null)
                {
                    // The method gets its result by walking the names in the order given and
                    // copying at most one property per name. An empty list changes nothing. A name
                    // given twice just copies the same value again. If the array itself is null,
                    // foreach throws, and the catch below logs it. Each pass calls StringTable.Get
                    // again for every branch it tests, so a name that matches late in the chain,
                    // or not at all, costs one lookup per branch tried.
                    foreach (var xValueColumn in aValueColumns)
                    {
                        // Matching uses string ==, which compares ordinal and case-sensitive: a
                        // name that differs from the table string only in letter case or spacing
                        // matches nothing and is ignored. If two keys ever returned the same
                        // string, only the earlier branch in this chain could run.
                        if (xValueColumn == StringTable.StringTable.Get(42344))
                        {
                            // Identity fields such as UUID and ID are copied only when the caller
                            // names them, so a partial edit that leaves them out keeps the
                            // target's own keys.
                            aSource.UUID = aValue.UUID;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(117902))
                        {
                            aSource.ID = aValue.ID;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(122762))
                        {
                            aSource.PlanUUID = aValue.PlanUUID;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(117928))
                        {
                            aSource.PlanID = aValue.PlanID;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(122782))
                        {
                            aSource.GroupUUID = aValue.GroupUUID;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(117910))
                        {
                            aSource.GroupID = aValue.GroupID;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(168470))
                        {
                            // The four status properties are separate names, so changing one
                            // status never changes another.
                            aSource.ConflictsStatus = aValue.ConflictsStatus;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(168442))
                        {
                            aSource.RepeatStatus = aValue.RepeatStatus;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(136808))
                        {
                            aSource.OnlineStatus = aValue.OnlineStatus;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(142736))
                        {
                            aSource.LocalStatus = aValue.LocalStatus;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(122804))
                        {
                            // Most values come in pairs, a property and a matching Bak property,
                            // and each one has its own name. Naming Tag copies only Tag; TagBak
                            // stays as it was unless its own name is also passed.
                            aSource.Tag = aValue.Tag;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(168530))
                        {
                            aSource.TagBak = aValue.TagBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(178))
                        {
                            // Example: Edit(target, edited, Get(178), Get(258)) copies
                            // edited.Title and then edited.TargetUrl onto target. TitleBak,
                            // TargetUrlBak and every other property on target keep their old
                            // values.
                            aSource.Title = aValue.Title;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(168884))
                        {
                            aSource.TitleBak = aValue.TitleBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(240))
                        {
                            aSource.ShowUrl = aValue.ShowUrl;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(168924))
                        {
                            aSource.ShowUrlBak = aValue.ShowUrlBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(258))
                        {
                            aSource.TargetUrl = aValue.TargetUrl;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190224))
                        {
                            aSource.TargetUrlBak = aValue.TargetUrlBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(192))
                        {
                            aSource.AppnameH1 = aValue.AppnameH1;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190252))
                        {
                            aSource.AppnameH1Bak = aValue.AppnameH1Bak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(214))
                        {
                            aSource.AppdescText = aValue.AppdescText;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190280))
                        {
                            aSource.AppdescTextBak = aValue.AppdescTextBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(5978))
                        {
                            aSource.AppTag1 = aValue.AppTag1;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190312))
                        {
                            aSource.AppTag1Bak = aValue.AppTag1Bak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(5996))
                        {
                            aSource.AppTag2 = aValue.AppTag2;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190336))
                        {
                            aSource.AppTag2Bak = aValue.AppTag2Bak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(6014))
                        {
                            aSource.AppLongDescText = aValue.AppLongDescText;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190360))
                        {
                            aSource.AppLongDescTextBak = aValue.AppLongDescTextBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(280))
                        {
                            // The picture properties, PicImg and Pic1Img through Pic6Img, each
                            // have their own branch and their own Bak branch. Updating a set of
                            // images means naming each property that should change.
                            aSource.PicImg = aValue.PicImg;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190400))
                        {
                            aSource.PicImgBak = aValue.PicImgBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(1764))
                        {
                            aSource.Pic1Img = aValue.Pic1Img;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190422))
                        {
                            aSource.Pic1ImgBak = aValue.Pic1ImgBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(1810))
                        {
                            aSource.Pic2Img = aValue.Pic2Img;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190446))
                        {
                            aSource.Pic2ImgBak = aValue.Pic2ImgBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(1856))
                        {
                            aSource.Pic3Img = aValue.Pic3Img;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190470))
                        {
                            aSource.Pic3ImgBak = aValue.Pic3ImgBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(6048))
                        {
                            aSource.Pic4Img = aValue.Pic4Img;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190494))
                        {
                            aSource.Pic4ImgBak = aValue.Pic4ImgBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(6066))
                        {
                            aSource.Pic5Img = aValue.Pic5Img;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190518))
                        {
                            aSource.Pic5ImgBak = aValue.Pic5ImgBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(6084))
                        {
                            aSource.Pic6Img = aValue.Pic6Img;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190542))
                        {
                            aSource.Pic6ImgBak = aValue.Pic6ImgBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(296))
                        {
                            // The download URL is copied only when its own name is passed,
                            // separately from the package name and version fields handled below.
                            aSource.AndroiddownloadUrl = aValue.AndroiddownloadUrl;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190566))
                        {
                            aSource.AndroiddownloadUrlBak = aValue.AndroiddownloadUrlBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(3426))
                        {
                            aSource.PackageNameH1 = aValue.PackageNameH1;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190612))
                        {
                            aSource.PackageNameH1Bak = aValue.PackageNameH1Bak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(3456))
                        {
                            aSource.PackageVersionH1 = aValue.PackageVersionH1;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190648))
                        {
                            aSource.PackageVersionH1Bak = aValue.PackageVersionH1Bak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(141328))
                        {
                            // Pause and Repeat are copied as given, and the matching Bak values
                            // are not touched here.
                            aSource.Pause = aValue.Pause;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(168680))
                        {
                            aSource.PauseBak = aValue.PauseBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(168402))
                        {
                            aSource.Repeat = aValue.Repeat;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(168658))
                        {
                            aSource.RepeatBak = aValue.RepeatBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(136948))
                        {
                            // Reason is one of the few properties with no Bak branch in this
                            // chain, so it is only ever copied as itself.
                            aSource.Reason = aValue.Reason;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190690))
                        {
                            // For the three relation groups the Bak branch comes before the main
                            // one. Because each name matches only its own branch, this order does
                            // not change which property gets written.
                            aSource.PhoneLibRelationsBak = aValue.PhoneLibRelationsBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(141934))
                        {
                            aSource.PhoneLibRelations = aValue.PhoneLibRelations;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190734))
                        {
                            aSource.AppLibRelationsBak = aValue.AppLibRelationsBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(141862))
                        {
                            aSource.AppLibRelations = aValue.AppLibRelations;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(190774))
                        {
                            aSource.ImageLibRelationsBak = aValue.ImageLibRelationsBak;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(141790))
                        {
                            aSource.ImageLibRelations = aValue.ImageLibRelations;
                        }
                        else if (xValueColumn == StringTable.StringTable.Get(142762))
                        {
                            // LastUpdateTime is copied from aValue like any other field. No time
                            // is set here, so the caller must fill it in on aValue and name it if
                            // it should change. After this branch, a name that matched nothing
                            // falls through and is ignored.
                            aSource.LastUpdateTime = aValue.LastUpdateTime;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception is written through the shared logger and not rethrown. A caller
                // that needs to know whether the update finished cannot learn it from this method.
                LogContext.GetLogger().Print.Error(ex);
            }
        }

    }
}
