/*
 * Imports single records of three promotion item kinds (industry advanced style, goods window and
 * panorama) through one database connection. Each Save method builds a model, applies defaults
 * from the command key, and fills the model through its matching Apply method. It skips the record
 * if the plan or group is not in planCache or groupCache. Otherwise it copies their UUIDs, marks
 * the model as added, runs UpdateRepeat and UpdateBak, and executes an insert command. That
 * command is cached per data type in insertCommands and reused on later calls. All three pairs
 * share planCache, groupCache, insertCommands, enumParser, command, the progress callback and the
 * processed and total counters.
 */
using AppLogging;
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Template.Model;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.BLL.Factory;
using Editor.BLL.EditorDB;
using Pro.Common;

namespace SeniorTemplateSync
{
    ///  <summary>
    /// 
    ///  <para>对象: 粘贴高端行业特色(百度K2)</para> 
    /// 
    ///  </summary>
    internal partial class SeniorTemplateImporter
    {
        /// <summary>
        /// 添加一条 高端行业特色类型 到指定的数据库连接中
        /// </summary>
        private bool SaveIndustryAdvancedStyle(RecordSource record, DbConnection connection)
        {
            // Every failure in filling or inserting, including an exception rethrown by
            // ApplyIndustryStyleFields, is logged and returned as false. Skipped and inserted
            // records both return true, so a false result always means an exception occurred.
            try
            {
                MSeniorIndustryAdvancedStyle model = new MSeniorIndustryAdvancedStyle();
                // Defaults are applied before the record's fields, so any property the record also
                // supplies ends up with the record's value, not the default.
                BSeniorIndustryAdvancedStyle.SetAddDefaultBase(this.command.Key, model);

                // Filling must come before the cache checks, because PlanID and GroupID are only
                // known after the record's fields have been read.
                this.ApplyIndustryStyleFields(model, record);

                // A record whose plan is not in planCache is dropped without an insert or a
                // progress report, yet returns true, so the caller sees it as handled rather than
                // failed.
                if (!this.planCache.ContainsKey(model.PlanID))
                {
                    return true;
                }

                // The group check works the same way. Both the plan and the group must be cached
                // before the record can be linked to its parents.
                if (!this.groupCache.ContainsKey(model.GroupID))
                {
                    return true;
                }

                // The two ContainsKey checks above ensure that both indexers find an entry. The
                // model is linked to its parents by UUID, taken from the cached entries.
                model.PlanUUID = this.planCache[model.PlanID].UUID;
                model.GroupUUID = this.groupCache[model.GroupID].UUID;

                // The Add tag and both UUIDs are set before UpdateRepeat and UpdateBak, so both
                // calls receive the completed model.
                model.Tag = ETagType.Add;
                BSeniorIndustryAdvancedStyle.UpdateRepeat(model);
                BSeniorIndustryAdvancedStyle.UpdateBak(model);

                DbCommand cmd = null;
                // One command per data type is kept. The first call builds it from the connection
                // it is given, and every later call reuses that command, whatever connection those
                // later calls pass in.
                if (this.insertCommands.ContainsKey(EDataType.SeniorIndustryAdvancedStyle))
                {
                    cmd = this.insertCommands[EDataType.SeniorIndustryAdvancedStyle];
                }
                else
                {
                    cmd = DalFactory.EditorDB.SeniorIndustryAdvancedStyle.GetInsertCommand(connection);
                    this.insertCommands[EDataType.SeniorIndustryAdvancedStyle] = cmd;
                }

                // Parameters are written fresh from each model before every execution, which lets
                // the one cached command insert row after row.
                DalFactory.EditorDB.SeniorIndustryAdvancedStyle.SetParameter(cmd, model);
                DalFactory.EditorDB.SeniorIndustryAdvancedStyle.ExecuteNonQuery(cmd);

                // Progress is reported only after a successful insert. This method never changes
                // this.processedCount or this.totalCount, so the caller must keep them up to date.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorIndustryAdvancedStyle);

                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with a message taken from the string table, then turned
                // into a false result instead of being thrown.
                AppLog.GetLogParent().Print.Error(StringTable.StringTable.Get(142286), ex);
                return false;
            }
        }

        /// <summary>
        /// 将制定的文本码表示中的所有信息填进行业特色推广项类型中
        /// </summary>
        private void ApplyIndustryStyleFields(MSeniorIndustryAdvancedStyle model, RecordSource source)
        {
            // A failure while reading entries is logged and passed on, so the caller does not
            // insert a partly filled model.
            try
            {
                // Each entry is compared against key strings from the string table. Unmatched keys
                // are ignored, and when a key appears twice the later entry overwrites the earlier
                // value.
                foreach (App.Content.ContentItem entry in source.GetFields())
                {
                    // The entry's content is the field name to match, and entry.Data holds its raw
                    // text value.
                    string key = entry.GetContent();

                    // PlanID and GroupID set here are what SaveIndustryAdvancedStyle looks up in
                    // planCache and groupCache. If these fields are missing, the values left by
                    // the defaults decide the lookup.
                    if (key == StringTable.StringTable.Get(117934))
                    {
                        // 计划编号
                        model.PlanID = MyConvert.ToLong(entry.Data);
                    }
                    else if (key == StringTable.StringTable.Get(117916))
                    {
                        // 管理组编号
                        model.GroupID = MyConvert.ToLong(entry.Data);
                    }
                    else if (key == StringTable.StringTable.Get(117908))
                    {
                        // ID编号
                        model.ID = MyConvert.ToLong(entry.Data);
                    }
                    else if (key == StringTable.StringTable.Get(141842))
                    {
                        // 扩展业务参数
                        if (string.IsNullOrEmpty(entry.Data))
                        {
                            // An empty extended-parameter value skips only this entry.
                            // Description, URLs, title, phone and picture then keep their default
                            // values.
                            continue;
                        }

                        // The extended parameters are a JSON text. A null result is skipped like
                        // an empty value, leaving those properties untouched.
                        Template_SeniorIndustryCss template = MyJson.Deserialize<Template_SeniorIndustryCss>(entry.Data);
                        if (template == null)
                        {
                            continue;
                        }

                        // JSON field names differ from model names: desc_text fills Desc and
                        // target_url fills VisitUrl. The other four map by matching meaning.
                        model.Desc = template.desc_text;
                        model.ShowUrl = template.show_url;
                        model.VisitUrl = template.target_url;
                        model.Title = template.title;
                        model.TelPhone = template.tel_phone;
                        model.PicImg = template.pic_img;
                    }
                    else if (key == StringTable.StringTable.Get(141914))
                    {
                        // 附加素材编号(关联属性)
                        model.ImageLibRelations = entry.Data;
                    }
                    else if (key == StringTable.StringTable.Get(142058))
                    {
                        // 附件素材编号(关联属性)
                        model.PhoneLibRelations = entry.Data;
                    }
                    else if (key == StringTable.StringTable.Get(141452))
                    {
                        // 暂停推广
                        EPause pause;
                        // If the pause text cannot be parsed, Pause keeps its earlier value. The
                        // continue skips only this entry, not the rest of the record.
                        if (!this.enumParser.ParsePause(entry.Data, out pause))
                        {
                            continue;
                        }

                        model.Pause = pause;
                    }
                    else if (key == StringTable.StringTable.Get(136814))
                    {
                        // 上线状态
                        EOnlineStatus status;
                        // The data type is passed to the online-status parser together with the
                        // text. On failure OnlineStatus stays unchanged.
                        if (!this.enumParser.TryGetOnlineStatus(EDataType.SeniorIndustryAdvancedStyle, entry.Data, out status))
                        {
                            continue;
                        }

                        model.OnlineStatus = status;
                    }
                    else if (key == StringTable.StringTable.Get(136954))
                    {
                        // 不予上线原因
                        model.Reason = entry.Data;
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged here and then rethrown, so SaveIndustryAdvancedStyle logs
                // it a second time and returns false.
                AppLog.GetLogParent().Print.Error(StringTable.StringTable.Get(142352), ex);
                throw;
            }
        }

        /// <summary>
        /// 添加一条 商品橱窗 到指定的数据库连接中
        /// </summary>
        private bool SaveGoodsWindow(RecordSource record, DbConnection connection)
        {
            // This follows the same flow as SaveIndustryAdvancedStyle: a failure returns false,
            // while a skipped or inserted record returns true.
            try
            {
                MSeniorGoodsWindow model = new MSeniorGoodsWindow();
                // Defaults come first, so values read from the record override them.
                BSeniorGoodsWindow.SetAddDefaultBase(this.command.Key, model);

                this.ApplyGoodsWindowFields(model, record);

                // A goods window whose plan is not cached is dropped silently and still counts as
                // handled. No progress is reported for it.
                if (!this.planCache.ContainsKey(model.PlanID))
                {
                    return true;
                }

                // A goods window whose group is not cached is handled the same way.
                if (!this.groupCache.ContainsKey(model.GroupID))
                {
                    return true;
                }

                // Both lookups are covered by the checks above. The UUIDs tie the new row to its
                // cached plan and group.
                model.PlanUUID = this.planCache[model.PlanID].UUID;
                model.GroupUUID = this.groupCache[model.GroupID].UUID;

                // The tag and the parent UUIDs are in place before UpdateRepeat and UpdateBak run.
                model.Tag = ETagType.Add;
                BSeniorGoodsWindow.UpdateRepeat(model);
                BSeniorGoodsWindow.UpdateBak(model);

                DbCommand cmd = null;
                // The goods window insert command has its own cache slot. It is built from the
                // first connection it is given and reused after that.
                if (this.insertCommands.ContainsKey(EDataType.SeniorGoodsWindow))
                {
                    cmd = this.insertCommands[EDataType.SeniorGoodsWindow];
                }
                else
                {
                    cmd = DalFactory.EditorDB.SeniorGoodsWindow.GetInsertCommand(connection);
                    this.insertCommands[EDataType.SeniorGoodsWindow] = cmd;
                }

                // Each call rebinds all parameters from the current model before executing the
                // shared command.
                DalFactory.EditorDB.SeniorGoodsWindow.SetParameter(cmd, model);
                DalFactory.EditorDB.SeniorGoodsWindow.ExecuteNonQuery(cmd);

                // Progress is reported only after the insert succeeds. The counters passed in are
                // read, not changed, here.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorGoodsWindow);

                return true;
            }
            catch (Exception ex)
            {
                // The exception is logged with its own string table message and reported as false.
                AppLog.GetLogParent().Print.Error(StringTable.StringTable.Get(138302), ex);
                return false;
            }
        }

        /// <summary>
        /// 将制定的文本码表示中的所有信息填进商品橱窗推广项类型中
        /// </summary>
        private void ApplyGoodsWindowFields(MSeniorGoodsWindow model, RecordSource source)
        {
            // Errors are logged and passed on, so a partially filled model is not inserted by
            // the caller.
            try
            {
                // Fields are matched by key string in the same way as for industry styles. Unknown
                // keys are ignored, and a repeated key lets the later entry win.
                foreach (App.Content.ContentItem entry in source.GetFields())
                {
                    string key = entry.GetContent();

                    // The plan and group IDs read here drive the cache checks in SaveGoodsWindow.
                    if (key == StringTable.StringTable.Get(117934))
                    {
                        // 计划编号
                        model.PlanID = MyConvert.ToLong(entry.Data);
                    }
                    else if (key == StringTable.StringTable.Get(117916))
                    {
                        // 管理组编号
                        model.GroupID = MyConvert.ToLong(entry.Data);
                    }
                    else if (key == StringTable.StringTable.Get(117908))
                    {
                        // ID编号
                        model.ID = MyConvert.ToLong(entry.Data);
                    }
                    else if (key == StringTable.StringTable.Get(141842))
                    {
                        // 扩展业务参数
                        if (string.IsNullOrEmpty(entry.Data))
                        {
                            // Without extended parameters, the title, URLs and all four goods
                            // slots keep their default values.
                            continue;
                        }

                        // The JSON text is deserialized into the goods window template. A null
                        // result leaves the model unchanged.
                        Template_SeniorGoodsWindow template = MyJson.Deserialize<Template_SeniorGoodsWindow>(entry.Data);
                        if (template == null)
                        {
                            continue;
                        }

                        // The title, show_url and target_url fields fill the window's own header
                        // properties.
                        model.Title = template.title;
                        model.ShowUrl = template.show_url;
                        model.TargetUrl = template.target_url;
                        // The model has four goods slots, each with a title, text, URL and
                        // picture. Slot n takes goodsNtitle, goodsNtext, goodsNurl and picN_img.
                        // For example, slot 3 reads goods3title and pic3_img.
                        model.Goods1Title = template.goods1title;
                        model.Goods1Text = template.goods1text;
                        model.Goods1Url = template.goods1url;
                        model.Goods1Pic = template.pic1_img;
                        model.Goods2Title = template.goods2title;
                        model.Goods2Text = template.goods2text;
                        model.Goods2Url = template.goods2url;
                        model.Goods2Pic = template.pic2_img;
                        model.Goods3Title = template.goods3title;
                        model.Goods3Text = template.goods3text;
                        model.Goods3Url = template.goods3url;
                        model.Goods3Pic = template.pic3_img;
                        model.Goods4Title = template.goods4title;
                        model.Goods4Text = template.goods4text;
                        model.Goods4Url = template.goods4url;
                        model.Goods4Pic = template.pic4_img;
                    }
                    else if (key == StringTable.StringTable.Get(141452))
                    {
                        // 暂停推广
                        EPause pause;
                        // If the pause text cannot be parsed, Pause keeps its earlier value and
                        // the loop moves on to the next entry.
                        if (!this.enumParser.ParsePause(entry.Data, out pause))
                        {
                            continue;
                        }

                        model.Pause = pause;
                    }
                    else if (key == StringTable.StringTable.Get(136814))
                    {
                        // 上线状态
                        EOnlineStatus status;
                        // If the online status cannot be parsed, OnlineStatus is left as it was.
                        if (!this.enumParser.TryGetOnlineStatus(EDataType.SeniorIndustryAdvancedStyle, entry.Data, out status))
                        {
                            continue;
                        }

                        model.OnlineStatus = status;
                    }
                    else if (key == StringTable.StringTable.Get(136954))
                    {
                        // 不予上线原因
                        model.Reason = entry.Data;
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged and rethrown, so SaveGoodsWindow catches it and returns
                // false.
                AppLog.GetLogParent().Print.Error(StringTable.StringTable.Get(138348), ex);
                throw;
            }
        }

        /// <summary>
        /// 添加一条 常用全景 到指定的数据库连接中
        /// </summary>
        private bool SavePanorama(RecordSource record, DbConnection connection)
        {
            // This follows the same outcome rules as the other two Save methods: an exception
            // gives false, while a skipped or inserted record gives true.
            try
            {
                MSeniorPanorama model = new MSeniorPanorama();
                // Panorama defaults are applied before the record's fields, so the record's values
                // take precedence.
                BSeniorPanorama.SetAddDefaultBase(this.command.Key, model);

                this.ApplyPanoramaFields(model, record);

                // A panorama whose plan is not in planCache is skipped as handled, without an
                // insert or a progress report.
                if (!this.planCache.ContainsKey(model.PlanID))
                {
                    return true;
                }

                // A panorama whose group is not in groupCache is skipped in the same way.
                if (!this.groupCache.ContainsKey(model.GroupID))
                {
                    return true;
                }

                // Both entries exist at this point. The new row is linked to them by UUID.
                model.PlanUUID = this.planCache[model.PlanID].UUID;
                model.GroupUUID = this.groupCache[model.GroupID].UUID;

                // The model is marked as added and completed before the two update calls.
                model.Tag = ETagType.Add;
                BSeniorPanorama.UpdateRepeat(model);
                BSeniorPanorama.UpdateBak(model);

                DbCommand cmd = null;
                // The panorama insert command is cached under its own data type. After the first
                // call it reuses the command built from that first connection.
                if (this.insertCommands.ContainsKey(EDataType.SeniorPanorama))
                {
                    cmd = this.insertCommands[EDataType.SeniorPanorama];
                }
                else
                {
                    cmd = DalFactory.EditorDB.SeniorPanorama.GetInsertCommand(connection);
                    this.insertCommands[EDataType.SeniorPanorama] = cmd;
                }

                // The shared command is rebound to the current model on every call.
                DalFactory.EditorDB.SeniorPanorama.SetParameter(cmd, model);
                DalFactory.EditorDB.SeniorPanorama.ExecuteNonQuery(cmd);

                // Progress is reported after a successful insert, using counters the caller
                // maintains.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorPanorama);

                return true;
            }
            catch (Exception ex)
            {
                // Only the exception is logged here, with no string table message, and the record
                // is reported as failed.
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// 将制定的文本码表示中的所有信息填进常用全景类型中
        /// </summary>
        private void ApplyPanoramaFields(MSeniorPanorama model, RecordSource source)
        {
            // Errors while filling are logged and passed on, so the partly filled model is not
            // saved.
            try
            {
                // Panorama records are read entry by entry with the same key matching. Unknown
                // keys are ignored, and later duplicates overwrite earlier ones.
                foreach (App.Content.ContentItem entry in source.GetFields())
                {
                    string key = entry.GetContent();

                    // The plan and group IDs read here are what SavePanorama checks against its
                    // caches.
                    if (key == StringTable.StringTable.Get(117934))
                    {
                        // 计划编号
                        model.PlanID = MyConvert.ToLong(entry.Data);
                    }
                    else if (key == StringTable.StringTable.Get(117916))
                    {
                        // 管理组编号
                        model.GroupID = MyConvert.ToLong(entry.Data);
                    }
                    else if (key == StringTable.StringTable.Get(117908))
                    {
                        // ID编号
                        model.ID = MyConvert.ToLong(entry.Data);
                    }
                    else if (key == StringTable.StringTable.Get(141842))
                    {
                        // 扩展业务参数
                        if (string.IsNullOrEmpty(entry.Data))
                        {
                            // An empty extended-parameter value leaves the description, picture,
                            // URLs and title at their defaults.
                            continue;
                        }

                        // The JSON text is deserialized into the panorama template. A null result
                        // is skipped.
                        Template_SeniorPanorama template = MyJson.Deserialize<Template_SeniorPanorama>(entry.Data);
                        if (template == null)
                        {
                            continue;
                        }

                        // The mapping is desc_text to DescText, pic_img to PicImg, show_url to
                        // ShowUrl, target_url to TargetUrl and title to Title.
                        model.DescText = template.desc_text;
                        model.PicImg = template.pic_img;
                        model.ShowUrl = template.show_url;
                        model.TargetUrl = template.target_url;
                        model.Title = template.title;
                    }
                    else if (key == StringTable.StringTable.Get(141914))
                    {
                        // 附加素材编号(关联属性)
                        model.ImageLibRelations = entry.Data;
                    }
                    else if (key == StringTable.StringTable.Get(141986))
                    {
                        // 程序素材编号(关联属性)
                        model.AppLibRelations = entry.Data;
                    }
                    else if (key == StringTable.StringTable.Get(142058))
                    {
                        // 附件素材编号(关联属性)
                        model.PhoneLibRelations = entry.Data;
                    }
                    else if (key == StringTable.StringTable.Get(141452))
                    {
                        // 暂停推广
                        EPause pause;
                        // An unparseable pause value is ignored, so Pause keeps its earlier value.
                        if (!this.enumParser.ParsePause(entry.Data, out pause))
                        {
                            continue;
                        }

                        model.Pause = pause;
                    }
                    else if (key == StringTable.StringTable.Get(136814))
                    {
                        // 上线状态
                        EOnlineStatus status;
                        // The online status is parsed for the panorama data type. On failure
                        // OnlineStatus stays unchanged.
                        if (!this.enumParser.TryGetOnlineStatus(EDataType.SeniorPanorama, entry.Data, out status))
                        {
                            continue;
                        }

                        model.OnlineStatus = status;
                    }
                    else if (key == StringTable.StringTable.Get(136954))
                    {
                        // 不予上线原因
                        model.Reason = entry.Data;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged without a message and rethrown, so SavePanorama logs it
                // again and returns false.
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }
    }
}
