/*
 * Turns source records into three kinds of template rows (holography, card and hotspot guide) and
 * inserts each one into the editor database. Each Save method builds a model, fills it from the
 * record's named fields through its Apply method, and drops the record when its plan or group is
 * not in planCache or groupCache. It then attaches the cached UUIDs, runs the business-layer
 * repeat and backup updates, and inserts the row with a command kept per data type in
 * insertCommands. Apply methods log and rethrow. Save methods log and return false, so one bad
 * record does not stop the caller from going on to the next.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Template.Model;
using Pro.Common;
using Editor.BLL.EditorDB;
using AppLogging;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateImporter
    {
        /// <summary>
        /// Imports one holography record. It returns true both when the row is inserted and when
        /// the record is skipped for an unknown plan or group, and false only when an exception
        /// occurs. SetAddDefaultBase runs before the record's fields are applied, so for any
        /// property both of them set, the record's value is the one that is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSeniorHolography(RecordSource a, System.Data.Common.DbConnection c)
        {
            try
            {
                // A fresh model per record keeps values from an earlier record from leaking into
                // this one.
                MSeniorHolography item = new MSeniorHolography();
                BSeniorHolography.SetAddDefaultBase(this.command.Key, item);

                #region 设置模型属性值

                // The plan and group lookups below depend on PlanID and GroupID, which only the
                // rows supply, so this call must come first. It logs its own exceptions and passes
                // them on, so a record that fails partway is not saved.
                this.ApplyHolographyRows(item, a);

                #endregion

                #region 设置默认值

                // A missing plan or group skips the record silently and still counts as success:
                // nothing is inserted and progress is not reported. For example, PlanID 5 found in
                // planCache but a GroupID absent from groupCache returns true at the second check.
                if (!this.planCache.ContainsKey(item.PlanID))
                    return true;

                if (!this.groupCache.ContainsKey(item.GroupID))
                    return true;


                // Both keys were confirmed just above, so these indexers cannot miss.
                item.PlanUUID = this.planCache[item.PlanID].UUID;
                item.GroupUUID = this.groupCache[item.GroupID].UUID;


                // The tag is forced to Default whatever the record held. It is set before
                // UpdateRepeat and UpdateBak, so those two calls see the final values.
                item.Tag = ETagType.Default;
                #endregion

                #region 更新默认值

                //更新重复链
                BSeniorHolography.UpdateRepeat(item);

                //更新备份
                BSeniorHolography.UpdateBak(item);

                #endregion

                #region 设置参数

                // The insert command is built once per data type from the connection given on the
                // first call. Later records of the same type reuse it, and only its parameters
                // change.
                System.Data.Common.DbCommand cmd = null;
                if (insertCommands.ContainsKey(EDataType.SeniorHolography))
                {
                    cmd = insertCommands[EDataType.SeniorHolography];
                }
                else
                {
                    // Stored under the data type so the next holography record takes the branch
                    // above instead of building a new command.
                    cmd = DalFactory.EditorDB.SeniorHolography.GetInsertCommand(c);
                    insertCommands[EDataType.SeniorHolography] = cmd;
                }

                // This overwrites the parameter values left in the shared command by the previous
                // record of this type before it is executed.
                DalFactory.EditorDB.SeniorHolography.SetParameter(cmd, item);

                #endregion

                //插入该记录到数据库
                DalFactory.EditorDB.SeniorHolography.ExecuteNonQuery(cmd);

                //更新进度
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorHolography);

                // this.processedCount and this.totalCount are only reported here. Nothing in this method
                // advances them.
                return true;
            }
            catch (System.Exception ex)
            {
                // Exceptions rethrown by ApplyHolographyRows reach here too, so such an error is
                // logged twice: once there and once here.
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }




        /// <summary>
        /// Fills a holography model from the record's fields by matching each field's name against
        /// entries in the string table. Names that match nothing are ignored. If a name appears
        /// more than once, the last one wins, because every branch simply assigns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyHolographyRows(MSeniorHolography a, RecordSource c)
        {
            // Any exception is logged and passed on, so the caller does not save what was filled
            // before the exception.
            try
            {
                // Each branch ends with continue, so at most one branch handles a given field.
                foreach (App.Content.ContentItem element in c.GetFields())
                {
                    // The comparison is ordinary string equality, so case and exact spelling must
                    // match the table entry.
                    string key = element.GetContent();
                    if (key == StringTable.StringTable.Get(117934))
                    {
                        // PlanID and GroupID set here drive the cache lookups in
                        // SaveSeniorHolography. A record without them keeps whatever values the
                        // model already had.
                        a.PlanID = MyConvert.ToLong(element.Data);
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(117916))
                    {
                        a.GroupID = MyConvert.ToLong(element.Data);
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(117908))
                    {
                        a.ID = MyConvert.ToLong(element.Data);
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(141842))
                    {
                        // An empty or null JSON payload leaves all the content properties
                        // untouched instead of failing.
                        if (string.IsNullOrEmpty(element.Data))
                            continue;

                        // If the payload deserializes to null, the field is skipped, so the
                        // content properties keep their earlier values.
                        var info = MyJson.Deserialize<Template_SeniorHolography>(element.Data);
                        if (info == null)
                            continue;

                        // The JSON property names map onto model properties with different names.
                        // For example, price_h1 becomes Price, and subpath_url_1 becomes ProUrl.
                        a.PicImg = info.pic_img;
                        a.ShowUrl = info.show_url;
                        a.TargetUrl = info.target_url;
                        a.Title = info.title;
                        a.Price = info.price_h1;
                        a.Attribute2 = info.attribute2_h1;
                        a.Text2 = info.attribute2_subpath_text;
                        a.Attribute3 = info.attribute3_h1;
                        a.Text3 = info.attribute3_subpath_text;
                        a.ProUrl = info.subpath_url_1;
                        a.PicImg = info.pic_img;

                        continue;
                    }
                    if (key == StringTable.StringTable.Get(141914))
                    {
                        // The three library relation fields are stored as raw strings without
                        // being parsed.
                        a.ImageLibRelations = element.Data;
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(141986))
                    {
                        a.AppLibRelations = element.Data;
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(142058))
                    {
                        a.PhoneLibRelations = element.Data;
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(141452))
                    {
                        EPause pause;
                        // When parsing fails, Pause keeps its previous value rather than being
                        // reset.
                        if (enumParser.ParsePause(element.Data, out pause))
                        {
                            a.Pause = pause;
                        }
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(136814))
                    {
                        EOnlineStatus onlineStatus;
                        // The data type is passed so the parser can interpret the status text for
                        // holography records. On failure, OnlineStatus is left as it was.
                        if (enumParser.TryGetOnlineStatus(EDataType.SeniorHolography, element.Data, out onlineStatus))
                        {
                            a.OnlineStatus = onlineStatus;
                        }
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(136954))
                    {
                        a.Reason = element.Data;
                        continue;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Rethrowing with throw; keeps the original stack trace for the second log entry
                // written by the caller.
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }




        /// <summary>
        /// Imports one card record, following the same steps and return rules as
        /// SaveSeniorHolography: true when the row is inserted or the record is skipped, false
        /// after a logged exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSeniorCard(RecordSource a, System.Data.Common.DbConnection c)
        {
            try
            {
                // SetAddDefaultBase runs first, so values from the record's fields override any
                // defaults it set for the same properties.
                MSeniorCard item = new MSeniorCard();
                BSeniorCard.SetAddDefaultBase(this.command.Key, item);

                #region 设置模型属性值

                // PlanID and GroupID come only from the record's fields, so the cache checks below
                // must wait until this call has run.
                this.ApplyCardRows(item, a);

                #endregion

                #region 设置默认值

                // A card whose plan or group is not cached is dropped without an insert or a
                // progress report, yet the method still reports success.
                if (!this.planCache.ContainsKey(item.PlanID))
                    return true;

                if (!this.groupCache.ContainsKey(item.GroupID))
                    return true;


                // Safe to index here because both cache keys were checked just before.
                item.PlanUUID = this.planCache[item.PlanID].UUID;
                item.GroupUUID = this.groupCache[item.GroupID].UUID;


                item.Tag = ETagType.Default;
                #endregion

                #region 更新默认值

                //更新重复链
                BSeniorCard.UpdateRepeat(item);

                //更新备份
                BSeniorCard.UpdateBak(item);

                #endregion

                #region 设置参数

                // The card insert command is cached under EDataType.SeniorCard. It is built from
                // the first call's connection and reused afterwards.
                System.Data.Common.DbCommand cmd = null;
                if (insertCommands.ContainsKey(EDataType.SeniorCard))
                {
                    cmd = insertCommands[EDataType.SeniorCard];
                }
                else
                {
                    cmd = DalFactory.EditorDB.SeniorCard.GetInsertCommand(c);
                    insertCommands[EDataType.SeniorCard] = cmd;
                }

                // This replaces the previous card's parameter values in the reused command.
                DalFactory.EditorDB.SeniorCard.SetParameter(cmd, item);

                #endregion

                //插入该记录到数据库
                DalFactory.EditorDB.SeniorCard.ExecuteNonQuery(cmd);

                //更新进度
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorCard);

                return true;
            }
            catch (System.Exception ex)
            {
                // This also catches exceptions rethrown from ApplyCardRows, which have already
                // been logged once.
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }




        /// <summary>
        /// Fills a card model from the record's fields. The field names are the same as for
        /// holography, and only the JSON content mapping differs. Unknown names are skipped, and a
        /// repeated name overwrites the earlier value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyCardRows(MSeniorCard a, RecordSource c)
        {
            try
            {
                // Every branch continues, so each field is handled by at most one branch.
                foreach (App.Content.ContentItem element in c.GetFields())
                {
                    string key = element.GetContent();
                    if (key == StringTable.StringTable.Get(117934))
                    {
                        a.PlanID = MyConvert.ToLong(element.Data);
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(117916))
                    {
                        a.GroupID = MyConvert.ToLong(element.Data);
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(117908))
                    {
                        a.ID = MyConvert.ToLong(element.Data);
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(141842))
                    {
                        if (string.IsNullOrEmpty(element.Data))
                            continue;

                        // An empty payload or a null result skips the content properties and
                        // leaves them as they were.
                        var info = MyJson.Deserialize<Template_SeniorCard>(element.Data);
                        if (info == null)
                            continue;

                        // The card holds two products. Properties ending in 1 and 2 come from the
                        // JSON keys ending in _1 and _2 (and pic1_img, pic2_img).
                        a.ShowUrl = info.show_url;
                        a.TargetUrl = info.target_url;
                        a.Title = info.title;
                        a.DescText = info.desc_text;
                        a.ProTitle1 = info.subtitle_h1_1;
                        a.ProDesc1 = info.subpath_text_1;
                        a.ProPrice1 = info.subprice_h1_1;
                        a.ProUrl1 = info.subpath_url_1;
                        a.ProTitle2 = info.subtitle_h1_2;
                        a.ProDesc2 = info.subpath_text_2;
                        a.ProPrice2 = info.subprice_h1_2;
                        a.ProUrl2 = info.subpath_url_2;
                        a.ProPicImg1 = info.pic1_img;
                        a.ProPicImg2 = info.pic2_img;

                        continue;
                    }
                    if (key == StringTable.StringTable.Get(141914))
                    {
                        a.ImageLibRelations = element.Data;
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(141986))
                    {
                        a.AppLibRelations = element.Data;
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(142058))
                    {
                        a.PhoneLibRelations = element.Data;
                        continue;
                    }
                    // On a failed parse, the card's Pause is left unchanged.
                    if (key == StringTable.StringTable.Get(141452))
                    {
                        EPause pause;
                        if (enumParser.ParsePause(element.Data, out pause))
                        {
                            a.Pause = pause;
                        }
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(136814))
                    {
                        EOnlineStatus onlineStatus;
                        // Status parsing is keyed by EDataType.SeniorCard. A failed parse leaves
                        // OnlineStatus unchanged.
                        if (enumParser.TryGetOnlineStatus(EDataType.SeniorCard, element.Data, out onlineStatus))
                        {
                            a.OnlineStatus = onlineStatus;
                        }
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(136954))
                    {
                        a.Reason = element.Data;
                        continue;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Logged, then rethrown to SaveSeniorCard, which logs it again and returns false.
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }


        /// <summary>
        /// Imports one hotspot guide record in the same way as the other two Save methods: the
        /// unknown-plan and unknown-group skips return true, and exceptions return false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool SaveSeniorHotspotGuide(RecordSource a, System.Data.Common.DbConnection c)
        {
            try
            {
                MSeniorHotspotGuide item = new MSeniorHotspotGuide();
                BSeniorHotspotGuide.SetAddDefaultBase(this.command.Key, item);

                #region 设置模型属性值

                // Must run before the plan and group checks, because it is the only place PlanID
                // and GroupID are set.
                this.ApplyHotspotGuideRows(item, a);

                #endregion

                #region 设置默认值

                // This skip is silent. The row is not inserted and no progress is reported, but
                // the method still returns true.
                if (!this.planCache.ContainsKey(item.PlanID))
                    return true;

                if (!this.groupCache.ContainsKey(item.GroupID))
                    return true;


                item.PlanUUID = this.planCache[item.PlanID].UUID;
                item.GroupUUID = this.groupCache[item.GroupID].UUID;


                item.Tag = ETagType.Default;
                #endregion

                #region 更新默认值

                //更新重复链
                BSeniorHotspotGuide.UpdateRepeat(item);

                //更新备份
                BSeniorHotspotGuide.UpdateBak(item);

                #endregion

                #region 设置参数

                // The insert command is cached under EDataType.SeniorHotspotGuide and reused for
                // every later guide record.
                System.Data.Common.DbCommand cmd = null;
                if (insertCommands.ContainsKey(EDataType.SeniorHotspotGuide))
                {
                    cmd = insertCommands[EDataType.SeniorHotspotGuide];
                }
                else
                {
                    cmd = DalFactory.EditorDB.SeniorHotspotGuide.GetInsertCommand(c);
                    insertCommands[EDataType.SeniorHotspotGuide] = cmd;
                }

                DalFactory.EditorDB.SeniorHotspotGuide.SetParameter(cmd, item);

                #endregion

                //插入该记录到数据库
                DalFactory.EditorDB.SeniorHotspotGuide.ExecuteNonQuery(cmd);

                //更新进度
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorHotspotGuide);

                return true;
            }
            catch (System.Exception ex)
            {
                // This also covers exceptions from ApplyHotspotGuideRows, which that method has
                // already logged.
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }




        /// <summary>
        /// Fills a hotspot guide model from the record's named fields, with the same name handling
        /// as the other Apply methods. Only the JSON content mapping is specific to guides.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ApplyHotspotGuideRows(MSeniorHotspotGuide a, RecordSource c)
        {
            try
            {
                foreach (App.Content.ContentItem element in c.GetFields())
                {
                    string key = element.GetContent();
                    if (key == StringTable.StringTable.Get(117934))
                    {
                        a.PlanID = MyConvert.ToLong(element.Data);
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(117916))
                    {
                        a.GroupID = MyConvert.ToLong(element.Data);
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(117908))
                    {
                        a.ID = MyConvert.ToLong(element.Data);
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(141842))
                    {
                        if (string.IsNullOrEmpty(element.Data))
                            continue;

                        // An empty payload or a null deserialization result leaves every content
                        // property unchanged.
                        var info = MyJson.Deserialize<Template_SeniorHotspotGuide>(element.Data);
                        if (info == null)
                            continue;

                        // The guide has three tags. Tag n gets tagN_h1 as its heading, three texts
                        // from subpath_text_n_1 to subpath_text_n_3, and subpath_url_n as
                        // TargetUrln. For example, subpath_text_2_3 goes to SubpathText23.
                        a.ShowUrl = info.show_url;
                        a.TargetUrl = info.target_url;
                        a.Title = info.title;
                        a.DescText = info.desc_text;
                        a.H11 = info.tag1_h1;
                        a.H21 = info.tag2_h1;
                        a.H31 = info.tag3_h1;
                        a.SubpathText11 = info.subpath_text_1_1;
                        a.SubpathText12 = info.subpath_text_1_2;
                        a.SubpathText13 = info.subpath_text_1_3;
                        a.TargetUrl1 = info.subpath_url_1;
                        a.SubpathText21 = info.subpath_text_2_1;
                        a.SubpathText22 = info.subpath_text_2_2;
                        a.SubpathText23 = info.subpath_text_2_3;
                        a.TargetUrl2 = info.subpath_url_2;
                        a.SubpathText31 = info.subpath_text_3_1;
                        a.SubpathText32 = info.subpath_text_3_2;
                        a.SubpathText33 = info.subpath_text_3_3;
                        a.TargetUrl3 = info.subpath_url_3;
                        a.PicImg = info.pic_img;

                        continue;
                    }
                    if (key == StringTable.StringTable.Get(141914))
                    {
                        a.ImageLibRelations = element.Data;
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(141986))
                    {
                        a.AppLibRelations = element.Data;
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(142058))
                    {
                        a.PhoneLibRelations = element.Data;
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(141452))
                    {
                        EPause pause;
                        if (enumParser.ParsePause(element.Data, out pause))
                        {
                            a.Pause = pause;
                        }
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(136814))
                    {
                        // Status parsing is keyed by EDataType.SeniorHotspotGuide. If it fails,
                        // OnlineStatus is left untouched.
                        EOnlineStatus onlineStatus;
                        if (enumParser.TryGetOnlineStatus(EDataType.SeniorHotspotGuide, element.Data, out onlineStatus))
                        {
                            a.OnlineStatus = onlineStatus;
                        }
                        continue;
                    }
                    if (key == StringTable.StringTable.Get(136954))
                    {
                        a.Reason = element.Data;
                        continue;
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Logged here and rethrown, so SaveSeniorHotspotGuide logs it a second time and
                // returns false.
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }
    }
}
