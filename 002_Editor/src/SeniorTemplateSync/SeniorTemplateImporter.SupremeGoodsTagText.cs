/*
 * Fills editor template models from imported source records and inserts two of them into the
 * editor database. Each fill method walks the record's fields and matches each field's content
 * against the ModelParamName cases. It copies text, converts IDs to long values, parses pause and
 * online-status enums, and maps a JSON Template_Create payload onto the model's display
 * properties. SaveSupremeGoods and SaveSeniorTagText apply base defaults, fill the model, skip
 * records whose plan or group is not in the importer's caches, and resolve UUIDs from those
 * caches. They then insert through a DbCommand cached per data type in insertCommands and report
 * progress.
 */
using AppLogging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Template.Model;
using Editor.Domain.EditorDB;
using log4net;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using System.Runtime.CompilerServices;

namespace SeniorTemplateSync
{
    /// <summary>
    /// 检验与适配方法
    /// </summary>
    internal partial class SeniorTemplateImporter
    {
        /// <summary>
        /// 商品卡标语
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void LoadGoodsCardSlogan(MSeniorGoodsCardSlogan model, RecordSource source)
        {
            try
            {
                // Fields are applied in the order the source returns them. If two fields have the
                // same content, the later one's value wins. Fields that match no case are ignored.
                foreach (var ec in source.GetFields())
                {
                    switch (ec.GetContent())
                    {
                        case ModelParamName.ID:
                        {
                            // The field text is converted by MyConvert.ToLong. GroupID and PlanID
                            // below are converted the same way.
                            model.ID = MyConvert.ToLong(ec.Data);
                            break;
                        }

                        case ModelParamName.GroupID:
                        {
                            model.GroupID = MyConvert.ToLong(ec.Data);
                            break;
                        }

                        case ModelParamName.PlanID:
                        {
                            model.PlanID = MyConvert.ToLong(ec.Data);
                            break;
                        }

                        case ModelParamName.Template_Create:
                        {
                            // A null or empty payload leaves every template-derived property
                            // unchanged instead of failing the record.
                            if (string.IsNullOrEmpty(ec.Data))
                            {
                                break;
                            }

                            // The JSON property names are the template's own keys, such as
                            // show_url and subpath_text_1_1. Each one is copied to a single model
                            // property below.
                            var ap = MyJson.Deserialize<Template_SeniorGoodsCardSlogan>(ec.Data);
                            // If deserialization yields null, the model keeps its earlier values.
                            // This is the same outcome as an empty payload.
                            if (ap is null)
                            {
                                break;
                            }

                            // Products 1 and 2 each receive a title, a description, two tag texts,
                            // a price and a URL. The two product images come from pic1_img and
                            // pic2_img.
                            model.ShowUrl = ap.show_url;
                            model.TargetUrl = ap.target_url;
                            model.Title = ap.title;
                            model.ProTitle1 = ap.subpath_text_1_1;
                            model.ProDesc1 = ap.subpath_text_1_2;//单品描述1
                            model.ProH11 = ap.tag1_1_h1;
                            model.ProH12 = ap.tag1_2_h1;//标签1
                            model.ProPrice1 = ap.subprice_h1_1;
                            model.ProUrl1 = ap.subpath_url_1;//单品路径1
                            model.ProTitle2 = ap.subpath_text_2_1;
                            model.ProDesc2 = ap.subpath_text_2_2;//单品描述2
                            model.ProH21 = ap.tag2_1_h1;
                            model.ProH22 = ap.tag2_2_h1; //标签2
                            model.ProPrice2 = ap.subprice_h1_2;
                            model.ProUrl2 = ap.subpath_url_2;//单品路径2
                            model.ProPicImg1 = ap.pic1_img;
                            model.ProPicImg2 = ap.pic2_img;//商品图片
                            break;
                        }

                        case ModelParamName.ImageLibRelations:
                        {
                            // The library relation fields are stored as the raw field text,
                            // without parsing or validation.
                            model.ImageLibRelations = ec.Data;
                            break;
                        }

                        case ModelParamName.AppLibRelations:
                        {
                            model.AppLibRelations = ec.Data;
                            break;
                        }

                        case ModelParamName.PhoneLibRelations:
                        {
                            model.PhoneLibRelations = ec.Data;
                            break;
                        }

                        case ModelParamName.Pause:
                        {
                            // If the pause text cannot be parsed, Pause keeps whatever value it
                            // already had. No error is raised.
                            if (!enumParser.ParsePause(ec.Data, out EPause r))
                            {
                                break;
                            }

                            model.Pause = r;
                            break;
                        }

                        case ModelParamName.OnlineStatus:
                        {
                            // The data type is passed along with the text, so the online-status
                            // parse is done for this model type. If it fails, OnlineStatus is left
                            // unchanged.
                            if (!enumParser.TryGetOnlineStatus(EDataType.SeniorGoodsCardSlogan, ec.Data, out EOnlineStatus r))
                            {
                                break;
                            }

                            model.OnlineStatus = r;
                            break;
                        }

                        case ModelParamName.Reason:
                        {
                            // Reason is copied verbatim, including null or empty text.
                            model.Reason = ec.Data;
                            break;
                        }
                    }
                }



            }
            catch (Exception e)
            {
                // Errors are logged and passed on, so the caller does not save a partly filled
                // model.
                AppLog.GetLogParent().Print.Error(e);
                throw;
            }
        }

        /// <summary>
        /// 检测并插入
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool SaveSupremeGoods(RecordSource source, DbConnection connection)
        {
            try
            {
                // The defaults are applied before the record is filled, so any field the record
                // supplies replaces the default value.
                var r = new MSeniorSupremeGoods();
                BSeniorSupremeGoods.SetAddDefaultBase(this.command.Key, r);
                FillSupremeGoods(r, source);

                // A record whose plan is not in planCache is skipped and still reported as success
                // (true). It is not inserted and no progress is reported for it.
                if (!this.planCache.ContainsKey(r.PlanID))
                {
                    return true;
                }

                // The group check works the same way: an unknown GroupID skips the record without
                // counting it as a failure.
                if (!this.groupCache.ContainsKey(r.GroupID))
                {
                    return true;
                }

                // Both indexer lookups are guaranteed to succeed here, because the two ContainsKey
                // checks above returned early otherwise.
                r.PlanUUID = this.planCache[r.PlanID].UUID;
                r.GroupUUID = this.groupCache[r.GroupID].UUID;

                // Tag is assigned after filling, so the inserted row always carries
                // ETagType.Default, whatever the record held.
                r.Tag = ETagType.Default;

                // UpdateRepeat and UpdateBak run on the fully populated model, after the UUIDs and
                // Tag are set and before the parameters are bound.
                BSeniorSupremeGoods.UpdateRepeat(r);
                BSeniorSupremeGoods.UpdateBak(r);

                DbCommand command = null;

                // One insert command per data type is created on first use and reused for later
                // records. It stays bound to the connection passed on that first call.
                if (insertCommands.ContainsKey(EDataType.SeniorSupremeGoods))
                {
                    command = insertCommands[EDataType.SeniorSupremeGoods];
                }
                else
                {
                    command = DalFactory.EditorDB.SeniorSupremeGoods.GetInsertCommand(connection);
                    insertCommands[EDataType.SeniorSupremeGoods] = command;
                }

                // The shared command's parameters are overwritten with this record's values before
                // every execution.
                DalFactory.EditorDB.SeniorSupremeGoods.SetParameter(command, r);

                DalFactory.EditorDB.SeniorSupremeGoods.ExecuteNonQuery(command);
                // Progress is reported only after a successful insert. The counters are read from
                // the importer's fields and are not changed here.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorSupremeGoods);

                return true;
            }
            catch (Exception e)
            {
                // Any failure while filling, binding or executing becomes false. This lets the
                // caller tell a failed record (false) from a skipped one (true).
                AppLog.GetLogParent().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// 至尊商品卡
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void FillSupremeGoods(MSeniorSupremeGoods model, RecordSource source)
        {
            try
            {
                // Same field loop as the other fill methods: unmatched contents are ignored, and
                // repeated contents overwrite earlier ones.
                foreach (var ec in source.GetFields())
                {
                    switch (ec.GetContent())
                    {
                        case ModelParamName.ID:
                        {
                            // MyConvert.ToLong gives the numeric ID. The PlanID and GroupID set
                            // below are the keys SaveSupremeGoods checks against planCache and
                            // groupCache.
                            model.ID = MyConvert.ToLong(ec.Data);
                            break;
                        }

                        case ModelParamName.GroupID:
                        {
                            model.GroupID = MyConvert.ToLong(ec.Data);
                            break;
                        }

                        case ModelParamName.PlanID:
                        {
                            model.PlanID = MyConvert.ToLong(ec.Data);
                            break;
                        }

                        case ModelParamName.Template_Create:
                        {
                            // A null or empty payload leaves every template-derived property
                            // unchanged.
                            if (string.IsNullOrEmpty(ec.Data))
                            {
                                break;
                            }

                            // The payload is deserialized as a supreme goods template, whose keys
                            // differ from the goods card slogan template.
                            var ap = MyJson.Deserialize<Template_SeniorSupremeGoods>(ec.Data);
                            if (ap is null)
                            {
                                // A null deserialization result leaves the model as it was.
                                break;
                            }

                            model.ShowUrl = ap.show_url;
                            model.TargetUrl = ap.target_url;
                            model.Title = ap.title;
                            model.DescText = ap.desc_text;
                            // The three picture titles come from subtitle_h1_1 through
                            // subtitle_h1_3.
                            model.PicTitle1 = ap.subtitle_h1_1;
                            model.PicTitle2 = ap.subtitle_h1_2;
                            model.PicTitle3 = ap.subtitle_h1_3;

                            // Products 1 and 2 each get a title, a price and a URL, with no
                            // description or tags.
                            model.ProTitle1 = ap.product_title_h1_1;
                            model.ProPrice1 = ap.product_price_h1_1;
                            model.ProUrl1 = ap.product_url_1;

                            model.ProTitle2 = ap.product_title_h1_2;
                            model.ProPrice2 = ap.product_price_h1_2;
                            model.ProUrl2 = ap.product_url_2;

                            // CheckMore is taken from subpath_h1_3.
                            model.CheckMore = ap.subpath_h1_3;

                            // Four images, pic1_img through pic4_img, are mapped in order.
                            model.PicImg1 = ap.pic1_img;
                            model.PicImg2 = ap.pic2_img;
                            model.PicImg3 = ap.pic3_img;
                            model.PicImg4 = ap.pic4_img;
                            break;
                        }

                        case ModelParamName.ImageLibRelations:
                        {
                            // The relation strings are kept as raw field text.
                            model.ImageLibRelations = ec.Data;
                            break;
                        }

                        case ModelParamName.AppLibRelations:
                        {
                            model.AppLibRelations = ec.Data;
                            break;
                        }

                        case ModelParamName.PhoneLibRelations:
                        {
                            model.PhoneLibRelations = ec.Data;
                            break;
                        }

                        case ModelParamName.Pause:
                        {
                            // An unparsable pause value leaves Pause unchanged.
                            if (!enumParser.ParsePause(ec.Data, out EPause r))
                            {
                                break;
                            }

                            model.Pause = r;
                            break;
                        }

                        case ModelParamName.OnlineStatus:
                        {
                            // Online status is parsed for the SeniorSupremeGoods data type. On
                            // failure the previous value stays.
                            if (!enumParser.TryGetOnlineStatus(EDataType.SeniorSupremeGoods, ec.Data, out EOnlineStatus r))
                            {
                                break;
                            }

                            model.OnlineStatus = r;
                            break;
                        }

                        case ModelParamName.Reason:
                        {
                            // Reason is copied verbatim.
                            model.Reason = ec.Data;
                            break;
                        }
                    }
                }



            }
            catch (Exception e)
            {
                // Errors are logged and passed on, so the caller does not insert a partly filled
                // model.
                AppLog.GetLogParent().Print.Error(e);
                // Rethrowing sends the error to SaveSupremeGoods, whose own catch logs it again
                // and returns false.
                throw;
            }
        }

        /// <summary>
        /// 检测并插入
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool SaveSeniorTagText(RecordSource source, DbConnection connection)
        {
            try
            {
                // The same pipeline as SaveSupremeGoods: create the model, apply defaults, fill,
                // check the caches, resolve UUIDs, then insert.
                var r = new MSeniorTagText();
                // Defaults come first so that values from the record override them.
                BSeniorTagText.SetAddDefaultBase(this.command.Key, r);
                FillSeniorTagText(r, source);

                // An unknown plan skips the record and still returns true, with no insert and no
                // progress report.
                if (!this.planCache.ContainsKey(r.PlanID))
                {
                    return true;
                }

                // An unknown group is handled the same way as an unknown plan.
                if (!this.groupCache.ContainsKey(r.GroupID))
                {
                    return true;
                }

                // These lookups cannot fail, because the checks above return early otherwise.
                r.PlanUUID = this.planCache[r.PlanID].UUID;
                r.GroupUUID = this.groupCache[r.GroupID].UUID;

                // Tag is forced to Default after filling.
                r.Tag = ETagType.Default;

                // Both updates see the final UUIDs and Tag.
                BSeniorTagText.UpdateRepeat(r);
                BSeniorTagText.UpdateBak(r);

                DbCommand command = null;

                // The tag text insert command is cached under its own data type. It is therefore
                // separate from the supreme goods command but tied to the first connection passed.
                if (insertCommands.ContainsKey(EDataType.SeniorTagText))
                {
                    command = insertCommands[EDataType.SeniorTagText];
                }
                else
                {
                    command = DalFactory.EditorDB.SeniorTagText.GetInsertCommand(connection);
                    insertCommands[EDataType.SeniorTagText] = command;
                }

                // The parameters on the reused command are replaced with this record's values.
                DalFactory.EditorDB.SeniorTagText.SetParameter(command, r);

                DalFactory.EditorDB.SeniorTagText.ExecuteNonQuery(command);
                // Progress is reported only when the insert completes without an exception.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorTagText);

                return true;
            }
            catch (Exception e)
            {
                // Errors, including those rethrown by FillSeniorTagText, are logged and turned
                // into false.
                AppLog.GetLogParent().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// 标签文字链
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void FillSeniorTagText(MSeniorTagText model, RecordSource source)
        {
            try
            {
                // Fields are matched by content. Unmatched fields are ignored, and later
                // duplicates overwrite earlier ones.
                foreach (var ec in source.GetFields())
                {
                    switch (ec.GetContent())
                    {
                        case ModelParamName.ID:
                        {
                            // IDs are converted from text with MyConvert.ToLong.
                            model.ID = MyConvert.ToLong(ec.Data);
                            break;
                        }

                        case ModelParamName.GroupID:
                        {
                            model.GroupID = MyConvert.ToLong(ec.Data);
                            break;
                        }

                        case ModelParamName.PlanID:
                        {
                            // PlanID and GroupID are the cache keys SaveSeniorTagText uses to
                            // decide whether to insert the record.
                            model.PlanID = MyConvert.ToLong(ec.Data);
                            break;
                        }

                        case ModelParamName.Template_Create:
                        {
                            // Without a payload, the template-derived properties keep their
                            // current values.
                            if (string.IsNullOrEmpty(ec.Data))
                            {
                                break;
                            }

                            // The payload uses the tag text template, whose keys have no
                            // separators, such as tag1h1 and prourl1.
                            var ap = MyJson.Deserialize<Template_SeniorTagText>(ec.Data);
                            if (ap is null)
                            {
                                // A null result leaves the model unchanged.
                                break;
                            }

                            model.ShowUrl = ap.show_url;
                            model.TargetUrl = ap.target_url;
                            model.Title = ap.title;
                            model.DescText = ap.desc_text;
                            // Each of the three entries gets a tag, a text and a product URL,
                            // numbered 1 to 3.
                            model.Tag1H1 = ap.tag1h1;
                            model.Text1 = ap.text1;
                            model.ProUrl1 = ap.prourl1;
                            model.Tag2H1 = ap.tag2h1;
                            model.Text2 = ap.text2;
                            model.ProUrl2 = ap.prourl2;
                            model.Tag3H1 = ap.tag3h1;
                            model.Text3 = ap.text3;
                            model.ProUrl3 = ap.prourl3;
                            // This template has a single image, taken from pic_img.
                            model.PicImg = ap.pic_img;
                            break;
                        }

                        case ModelParamName.ImageLibRelations:
                        {
                            // The relation fields are stored as raw text.
                            model.ImageLibRelations = ec.Data;
                            break;
                        }

                        case ModelParamName.AppLibRelations:
                        {
                            model.AppLibRelations = ec.Data;
                            break;
                        }

                        case ModelParamName.PhoneLibRelations:
                        {
                            model.PhoneLibRelations = ec.Data;
                            break;
                        }

                        case ModelParamName.Pause:
                        {
                            // If the pause value cannot be parsed, Pause keeps its previous value.
                            if (!enumParser.ParsePause(ec.Data, out EPause r))
                            {
                                break;
                            }

                            model.Pause = r;
                            break;
                        }

                        case ModelParamName.OnlineStatus:
                        {
                            // Online status is parsed for the SeniorTagText data type. If it
                            // fails, the property is untouched.
                            if (!enumParser.TryGetOnlineStatus(EDataType.SeniorTagText, ec.Data, out EOnlineStatus r))
                            {
                                break;
                            }

                            model.OnlineStatus = r;
                            break;
                        }

                        case ModelParamName.Reason:
                        {
                            // Reason is copied verbatim.
                            model.Reason = ec.Data;
                            break;
                        }
                    }
                }



            }
            catch (Exception e)
            {
                // Errors are logged and passed on, so the caller does not insert a partly filled
                // model.
                AppLog.GetLogParent().Print.Error(e);
                // Rethrowing lets SaveSeniorTagText catch the error and return false instead of
                // inserting the record.
                throw;
            }
        }
    }
}
