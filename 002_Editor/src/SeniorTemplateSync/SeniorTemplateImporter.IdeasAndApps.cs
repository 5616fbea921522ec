using System;
using AppLogging;
using Editor.BLL.EditorDB;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.Common.Download;
using Editor.Domain.EditorDB;
using Pro.Common;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateImporter
    {
        /// <summary>
        /// Returns true both when a record is stored and when it is deliberately skipped; false
        /// only when an exception escaped a handler, which is then logged here or inside that
        /// handler.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ImportRecord(RecordSource a, System.Data.Common.DbConnection c)
        {
            try
            {
                // A data type that does not parse to a known kind comes back as None and is
                // skipped as success, so unknown record kinds never stop the import.
                var type = enumParser.GetDataType(a.GetDataType());
                if (type == EDataType.None)
                {
                    return true;
                }

                // Plain ideas are always imported; every other kind depends on the download
                // options selected for this task.
                if (type == EDataType.Idea)
                {
                    return ImportIdea(a, c);
                }
                else
                {
                    // Advanced styles are imported only when the advanced-style option is set to
                    // 1; any other value leaves these records skipped.
                    if (selectInfo.IsDownloadSenior == 1)
                    {
                        // Each case hands the record and the shared connection to the handler for
                        // that style, and its result is returned unchanged.
                        switch (type)
                        {
                            case EDataType.SeniorCss:
                                return SaveSeniorCss(a, c);
                            case EDataType.SeniorAndroid:
                                return SaveSeniorAndroid2(a, c);
                            case EDataType.SeniorImgLink:
                                return SaveSeniorImgLink(a, c);
                            case EDataType.SeniorGolden:
                                return SaveSeniorGolden(a, c);
                            case EDataType.SeniorAndroidMulti:
                                return SaveSeniorAndroidMulti(a, c);
                            case EDataType.SeniorBooth:
                                return SaveSeniorBooth(a, c);
                            case EDataType.SeniorBanner:
                                return ImportSeniorBanner(a, c);
                            case EDataType.SeniorBooking:
                                return ImportSeniorBooking(a, c);
                            case EDataType.SeniorDetail:
                                return ImportSeniorDetail(a, c);
                            case EDataType.SeniorIos:
                                return SaveSeniorIos(a, c);
                            case EDataType.SeniorIosMulti:
                                return SaveSeniorIosMulti(a, c);
                            case EDataType.SeniorHunter:
                                return SaveSeniorHunter(a, c);
                            case EDataType.SeniorIndustryAdvancedStyle:
                                return SaveIndustryAdvancedStyle(a, c);
                            case EDataType.SeniorGoodsWindow:
                                return SaveGoodsWindow(a, c);
                            case EDataType.SeniorArticleDetail:
                                return ImportSeniorArticle(a, c);
                            case EDataType.SeniorAndroidDetail:
                                return ImportSeniorAndroid(a, c);
                            case EDataType.SeniorIosDetail:
                                return ImportSeniorIos(a, c);
                            case EDataType.SeniorPanorama:
                                return SavePanorama(a, c);
                            case EDataType.SeniorHolography:
                                return SaveSeniorHolography(a, c);
                            case EDataType.SeniorCard:
                                return SaveSeniorCard(a, c);
                            case EDataType.SeniorHotspotGuide:
                                return SaveSeniorHotspotGuide(a, c);
                            case EDataType.SeniorHeaderAtlas:
                                return SaveSeniorHeaderAtlas(a, c);
                            case EDataType.SeniorGoodsCardSubChain:
                                return SaveSeniorGoodsCardSubChain(a, c);
                            case EDataType.SeniorGoodsCardSlogan:
                                return SaveSeniorGoodsCardSlogan(a, c);
                            case EDataType.SeniorSupremeGoods:
                                return SaveSupremeGoods(a, c);
                            case EDataType.SeniorTagText:
                                return SaveSeniorTagText(a, c);
                            case EDataType.SeniorTagAbstract:
                                return SaveSeniorTag(a, c);
                            case EDataType.SeniorSubChain:
                                return SaveSeniorSubChain(a, c);
                            case EDataType.SeniorAtlas:
                                return SaveSeniorAtlas(a, c);
                            case EDataType.SeniorNavigationSupremacy:
                                return SaveSeniorNavigation(a, c);
                            case EDataType.SeniorAndroidMultiSupremacy:
                                return SaveSeniorAndroid(a, c);
                            case EDataType.SeniorIosMultiSupremacy:
                                return SaveSeniorIos2(a, c);
                        }
                    }

                    // Checked after the advanced-style switch, so a type that appears in neither
                    // switch falls through both and reaches the final return true.
                    if (selectInfo.IsDownloadExIdea == 1)
                    {
                        // The method names do not follow the enum names: IdeaBaidu is stored as an
                        // Android record and IdeaSogo as an iOS record, as the handlers below
                        // show.
                        switch (type)
                        {
                            case EDataType.Android:
                                return DownloadIdeaBaidu(a, c);
                            case EDataType.Ios:
                                return ImportIos(a, c);
                            case EDataType.Phone:
                                return SavePhone(a, c);
                            case EDataType.Sublink:
                                return SaveSublink(a, c);
                            case EDataType.Highlight:
                                return SaveHighlight(a, c);
                        }
                    }

                    // Reached when the type is handled by no enabled option; the record is dropped
                    // without being logged and counted as success.
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure while dispatching is logged, and returning false lets the caller
                // tell it apart from a skipped record.
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 下载创意库
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ImportIdea(RecordSource a, System.Data.Common.DbConnection c)
        {
            try
            {
                #region 填充

                var idea = new MIdea();
                // Defaults are applied before the fields are read, so every field missing from the
                // record keeps its default value.
                BIdea.SetAddDefault(this.command.Key, idea);

                // A bad field is logged inside and passed on to this method, so a partly read idea
                // is not saved.
                ReadIdeaFields(idea, a);

                // An idea whose campaign or ad group was not loaded beforehand cannot be linked,
                // so it is skipped as success rather than inserted as an orphan.
                if (!this.planCache.ContainsKey(idea.PlanID))
                {
                    return true;
                }

                if (!this.groupCache.ContainsKey(idea.GroupID))
                {
                    return true;
                }

                // Both lookups are safe here because both keys were just checked; the local UUIDs
                // replace the remote IDs as the links.
                idea.PlanUUID = this.planCache[idea.PlanID].UUID;
                idea.GroupUUID = this.groupCache[idea.GroupID].UUID;
                idea.Tag = 0;
                // Runs after the UUIDs are set, so the duplicate and backup fields see the final
                // links.
                BIdea.UpdateRepeat(idea);
                BIdea.UpdateBak(idea);

                #endregion

                #region 插入

                System.Data.Common.DbCommand cmd = null;
                // One insert command per data type is built on first use and reused for every
                // later record, so only its parameters change between inserts.
                if (insertCommands.ContainsKey(EDataType.Idea))
                {
                    cmd = insertCommands[EDataType.Idea];
                }
                else
                {
                    //插入脚本
                    cmd = Editor.BLL.Factory.DalFactory.EditorDB.Idea.GetInsertCommand(c);
                    // Cached against this connection, so the cache must not outlive it.
                    insertCommands[EDataType.Idea] = cmd;
                }


                Editor.BLL.Factory.DalFactory.EditorDB.Idea.SetParameter(cmd, idea);

                Editor.BLL.Factory.DalFactory.EditorDB.Idea.ExecuteNonQuery(cmd);

                //操作进度
                this.progress(this.processedCount, this.totalCount, EDataType.Idea);

                #endregion
                return true;
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadIdeaFields(MIdea idea, RecordSource task)
        {
            try
            {
                // Fields are applied in the order they arrive; if a name repeats, the later value
                // wins.
                foreach (var t in task.GetFields())
                {
                    string name = t.GetContent();
                    switch (name)
                    {
                        case ModelParamName.PlanID:
                            idea.PlanID = MyConvert.ToLong(t.Data);
                            break;

                        case ModelParamName.GroupID:
                            idea.GroupID = MyConvert.ToLong(t.Data);
                            break;
                        case ModelParamName.ID:
                            idea.ID = MyConvert.ToLong(t.Data);
                            break;


                        case ModelParamName.Template_Create:
                            // A template that does not deserialize is skipped and leaves title,
                            // description and URLs at their defaults; the field loop goes on.
                            var t_Idea = Editor.Domain.Common.JsonHelper.Deserialize<Editor.Domain.Template.Model.Template_Idea>(t.Data);
                            if (t_Idea == null)
                            {
                                continue;
                            }
                            idea.Desc1 = t_Idea.desc_text;
                            idea.ShowUrl = t_Idea.show_url;
                            idea.VisitUrl = t_Idea.target_url;
                            idea.Title = t_Idea.title;
                            break;


                        case ModelParamName.Pause:
                            EPause pause;
                            // A pause value that cannot be converted is ignored, so the default
                            // from SetAddDefault stays.
                            if (!enumParser.ParsePause(t.Data, out pause))
                            {
                                continue;
                            }
                            idea.Pause = pause;
                            break;

                        case ModelParamName.OnlineStatus:

                            EOnlineStatus d;
                            // Online status is converted for the Idea type, since the same raw
                            // value can map differently per data type.
                            if (!enumParser.TryGetOnlineStatus(EDataType.Idea, t.Data, out d))
                            {
                                continue;
                            }
                            idea.OnlineStatus = d;
                            break;

#if false // field of another version: the creative table has no Reason column
                        case ModelParamName.Reason:
                            idea.Reason = t.Data;
                            break;
#endif
                    }
                }
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }


        /// <summary>
        /// Android
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool DownloadIdeaBaidu(RecordSource a, System.Data.Common.DbConnection c)
        {
            try
            {
                #region 填充

                var android = new MAndroid();
                // The same fill, link and insert steps as for plain ideas, applied to an Android
                // record.
                BAndroid.SetAddDefaultBase(this.command.Key, android);

                ReadAndroidFields(android, a);

                // Skipped as success when its campaign or ad group is unknown, the same as plain
                // ideas.
                if (!this.planCache.ContainsKey(android.PlanID))
                {
                    return true;
                }

                if (!this.groupCache.ContainsKey(android.GroupID))
                {
                    return true;
                }

                android.PlanUUID = this.planCache[android.PlanID].UUID;
                android.GroupUUID = this.groupCache[android.GroupID].UUID;
                android.Tag = 0;
                BAndroid.UpdateRepeat(android);
                BAndroid.UpdateBak(android);

                #endregion

                #region 插入

                System.Data.Common.DbCommand cmd = null;
                // The cached Android command is kept under the IdeaBaidu key, the type that routes
                // here.
                if (insertCommands.ContainsKey(EDataType.Android))
                {
                    cmd = insertCommands[EDataType.Android];
                }
                else
                {
                    //插入脚本
                    cmd = Editor.BLL.Factory.DalFactory.EditorDB.Android.GetInsertCommand(c);
                    insertCommands[EDataType.Android] = cmd;
                }

                Editor.BLL.Factory.DalFactory.EditorDB.Android.SetParameter(cmd, android);

                Editor.BLL.Factory.DalFactory.EditorDB.Android.ExecuteNonQuery(cmd);

                //操作进度
                this.progress(this.processedCount, this.totalCount, EDataType.Android);

                #endregion
                return true;
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadAndroidFields(MAndroid a, RecordSource task)
        {
            try
            {
                foreach (var t in task.GetFields())
                {
                    string name = t.GetContent();
                    switch (name)
                    {
                        case ModelParamName.PlanID:
                            a.PlanID = MyConvert.ToLong(t.Data);
                            break;
                        case ModelParamName.GroupID:
                            a.GroupID = MyConvert.ToLong(t.Data);
                            break;
                        case ModelParamName.ID:
                            a.ID = MyConvert.ToLong(t.Data);
                            break;
                        case ModelParamName.Template_Create:
                            // An empty template is skipped before deserializing, so it never
                            // reaches the parser.
                            if (string.IsNullOrEmpty(t.Data))
                            {
                                continue;
                            }
                            var temp = MyJson.Deserialize<Editor.Domain.Template.Model.Template_Android>(t.Data);
                            if (temp == null)
                            {
                                continue;
                            }
                            a.AndroiddetailUrl = temp.androiddetail_url;
                            a.AndroiddownloadUrl = temp.androiddownload_url;
                            a.AppnameH1 = temp.appname_h1;
                            // A null value from the template becomes an empty string; the other
                            // template fields are copied as they are, null included.
                            a.PackageNameH1 = temp.package_name_h1 == null ? string.Empty : temp.package_name_h1;
                            a.PackageVersionH1 = temp.package_version_h1 == null ? string.Empty : temp.package_version_h1;
                            a.PicImg = temp.pic_img;
                            break;
                        case ModelParamName.ImageLibRelations:
                            // Library relations are stored as the raw text of the field, without
                            // parsing.
                            a.ImageLibRelations = t.Data;
                            break;
                        case ModelParamName.AppLibRelations:
                            a.AppLibRelations = t.Data;
                            break;
                        case ModelParamName.PhoneLibRelations:
                            a.PhoneLibRelations = t.Data;
                            break;
                        case ModelParamName.Pause:
                            EPause pause;
                            if (!enumParser.ParsePause(t.Data, out pause))
                            {
                                continue;
                            }
                            a.Pause = pause;
                            break;

                        case ModelParamName.OnlineStatus:

                            EOnlineStatus d;
                            // Converted with the IdeaBaidu type so that the status mapping matches
                            // the record kind stored here.
                            if (!enumParser.TryGetOnlineStatus(EDataType.Android, t.Data, out d))
                            {
                                continue;
                            }
                            a.OnlineStatus = d;
                            break;

                        case ModelParamName.Reason:
                            a.Reason = t.Data;
                            break;

                    }
                }
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }


        /// <summary>
        /// Ios
        /// </summary>
        /// <param name="a"></param>
        /// <param name="c"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool ImportIos(RecordSource a, System.Data.Common.DbConnection c)
        {
            try
            {
                #region 填充

                var ios = new MIos();
                // The same fill, link and insert steps as for plain ideas, applied to an iOS
                // record.
                BIos.SetAddDefaultBase(this.command.Key, ios);

                ReadIosFields(ios, a);

                // Skipped as success when its campaign or ad group is unknown, the same as the
                // other kinds.
                if (!this.planCache.ContainsKey(ios.PlanID))
                {
                    return true;
                }

                if (!this.groupCache.ContainsKey(ios.GroupID))
                {
                    return true;
                }

                ios.PlanUUID = this.planCache[ios.PlanID].UUID;
                ios.GroupUUID = this.groupCache[ios.GroupID].UUID;
                ios.Tag = 0;
                BIos.UpdateRepeat(ios);
                BIos.UpdateBak(ios);

                #endregion

                #region 插入

                System.Data.Common.DbCommand cmd = null;
                // The cached iOS command is kept under the IdeaSogo key, the type that routes
                // here.
                if (insertCommands.ContainsKey(EDataType.Ios))
                {
                    cmd = insertCommands[EDataType.Ios];
                }
                else
                {
                    //插入脚本
                    cmd = Editor.BLL.Factory.DalFactory.EditorDB.Ios.GetInsertCommand(c);
                    insertCommands[EDataType.Ios] = cmd;
                }

                Editor.BLL.Factory.DalFactory.EditorDB.Ios.SetParameter(cmd, ios);

                Editor.BLL.Factory.DalFactory.EditorDB.Ios.ExecuteNonQuery(cmd);

                //操作进度
                this.progress(this.processedCount, this.totalCount, EDataType.Ios);

                #endregion
                return true;
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReadIosFields(MIos a, RecordSource task)
        {
            try
            {
                foreach (var t in task.GetFields())
                {
                    string name = t.GetContent();
                    switch (name)
                    {
                        case ModelParamName.PlanID:
                            a.PlanID = MyConvert.ToLong(t.Data);
                            break;
                        case ModelParamName.GroupID:
                            a.GroupID = MyConvert.ToLong(t.Data);
                            break;
                        case ModelParamName.ID:
                            a.ID = MyConvert.ToLong(t.Data);
                            break;

                        case ModelParamName.Template_Create:
                            // An empty template is skipped before deserializing; a null result is
                            // skipped too, so only name, download URL and image come from a valid
                            // template.
                            if (string.IsNullOrEmpty(t.Data))
                            {
                                continue;
                            }
                            var temp = MyJson.Deserialize<Editor.Domain.Template.Model.Template_Ios>(t.Data);
                            if (temp == null)
                            {
                                continue;
                            }
                            a.AppnameH1 = temp.appname_h1;
                            a.IosdownloadUrl = temp.iosdownload_url;
                            a.PicImg = temp.pic_img;
                            break;
                        case ModelParamName.ImageLibRelations:
                            a.ImageLibRelations = t.Data;
                            break;
                        case ModelParamName.AppLibRelations:
                            a.AppLibRelations = t.Data;
                            break;
                        case ModelParamName.PhoneLibRelations:
                            a.PhoneLibRelations = t.Data;
                            break;
                        case ModelParamName.Pause:
                            EPause pause;
                            if (!enumParser.ParsePause(t.Data, out pause))
                            {
                                continue;
                            }

                            a.Pause = pause;
                            break;

                        case ModelParamName.OnlineStatus:

                            EOnlineStatus d;
                            // Converted with the IdeaSogo type so that the status mapping matches
                            // the record kind stored here.
                            if (!enumParser.TryGetOnlineStatus(EDataType.Ios, t.Data, out d))
                            {
                                continue;
                            }
                            a.OnlineStatus = d;
                            break;

                        case ModelParamName.Reason:
                            a.Reason = t.Data;
                            break;

                    }
                }
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }
    }
}
