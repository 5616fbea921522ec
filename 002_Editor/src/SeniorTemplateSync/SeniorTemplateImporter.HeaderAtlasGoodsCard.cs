/*
 * Turns loosely keyed field lists from a RecordSource into three kinds of records
 * (MSeniorHeaderAtlas, MSeniorGoodsCardSubChain and MSeniorGoodsCardSlogan) and inserts each into
 * the editor database through a connection supplied by the caller. Each Save method follows the
 * same path: build a record with base defaults for this.command.Key, fill it from the source, and
 * resolve its PlanID and GroupID against planCache and groupCache. It then marks the record, runs
 * the repeat and backup updates, and executes an insert command. That command is taken from the
 * shared insertCommands dictionary, so each data type builds its command only once and reuses it
 * for later records. The Fill methods map field keys to record properties, and in the two shown
 * they also decode one field holding a JSON template into several display properties.
 */
using Editor.DalInterface.Basic;
using Editor.Domain;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using Editor.Domain.Template.Model;
using System.Data.SQLite;
using Editor.BLL.Factory;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateImporter
    {
        /// <summary>
        /// Saves one header-atlas record and returns true when the record is inserted or
        /// deliberately skipped, and false only when an exception is caught and logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveSeniorHeaderAtlas(RecordSource source, DbConnection connection)
        {
            try
            {
                MSeniorHeaderAtlas record = new MSeniorHeaderAtlas();
                // Base defaults are applied before FillSeniorHeaderAtlas runs, so any property
                // that the fill step also assigns ends up with the value from the source.
                Editor.BLL.EditorDB.BSeniorHeaderAtlas.SetAddDefaultBase(this.command.Key, record);
                // The fill step has to run before the cache checks, because PlanID and GroupID
                // only get their values from the source fields.
                FillSeniorHeaderAtlas(record, source);

                // If the plan or group id was never loaded into the caches, nothing is written and
                // the method still returns true, so the caller cannot tell a skipped record from a
                // saved one.
                if (!this.planCache.ContainsKey(record.PlanID)) return true;
                if (!this.groupCache.ContainsKey(record.GroupID)) return true;
                // The numeric ids are swapped for the UUIDs of the cached plan and group; the two
                // ContainsKey checks above guarantee that both indexer lookups succeed.
                record.PlanUUID = this.planCache[record.PlanID].UUID;
                record.GroupUUID = this.groupCache[record.GroupID].UUID;

                record.Tag = ETagType.Default;
                // UpdateRepeat and UpdateBak run on the finished record, after the UUIDs and Tag
                // are set, so they see the same values that will be inserted.
                Editor.BLL.EditorDB.BSeniorHeaderAtlas.UpdateRepeat(record);
                Editor.BLL.EditorDB.BSeniorHeaderAtlas.UpdateBak(record); //备份
                System.Data.Common.DbCommand command = null;
                // The insert command is created on first use for this data type and stored in
                // insertCommands, so later records reuse it and only their parameter values
                // change.
                if (insertCommands.ContainsKey(EDataType.SeniorHeaderAtlas))
                {
                    command = insertCommands[EDataType.SeniorHeaderAtlas];
                }
                else
                {
                    command = DalFactory.EditorDB.SeniorHeaderAtlas.GetInsertCommand(connection);
                    insertCommands[EDataType.SeniorHeaderAtlas] = command;
                }
                // SetParameter overwrites the parameters of the shared command with this record's
                // values, so it must be called before every ExecuteNonQuery.
                DalFactory.EditorDB.SeniorHeaderAtlas.SetParameter(command, record);
                DalFactory.EditorDB.SeniorHeaderAtlas.ExecuteNonQuery(command);
                // processedCount and totalCount are passed on unchanged; nothing in this method
                // modifies them.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorHeaderAtlas);
                return true;
            }
            catch (Exception ex) { AppLogging.AppLog.GetLogParent().Print.Error(ex); 
            // A false result covers failures at any step, including an exception that
            // FillSeniorHeaderAtlas logged and rethrew, so such errors are logged twice.
            return false; }
        }


        /// <summary>
        /// Walks every field of the source and copies the value of each recognised key into the
        /// record; keys that are not listed are ignored.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillSeniorHeaderAtlas(MSeniorHeaderAtlas record, RecordSource source)
        {
            // An exception here is logged and passed on, so a record that fails partway is not
            // saved.
            try
            {
                foreach (App.Content.ContentItem item in source.GetFields())
                {
                    // Each field is dispatched on its content key, so if a key appears more than
                    // once, the last occurrence wins.
                    switch (item.GetContent())
                    {
                        case "q3Xd7NwhdY8B3raoHYj":
                            // The value is converted with MyConvert.ToLong, and the save step then
                            // uses it as the key into planCache.
                            record.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "AKTkPCVyS6l4qThpoc3":
                            record.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "WcgRDKJD2F4":
                            record.ID = MyConvert.ToLong(item.Data); 
                            break;
                        case "I2OWS9mlYY":
                            // Inside the switch, continue moves on to the next field, just as
                            // break does, so an empty template field leaves every template-backed
                            // property at its default.
                            if (string.IsNullOrEmpty(item.Data)) continue;
                            // The JSON template supplies ten display properties at once; if
                            // deserialization yields null, those properties keep whatever value
                            // they had before.
                            var template = MyJson.Deserialize<Template_SeniorHeaderAtlas>(item.Data);
                            if (template != null)
                            {
                                record.ShowUrl = template.show_url; 
                                record.TargetUrl = template.target_url; 
                                record.Title = template.title; 
                                record.DescText = template.desc_text; 
                                record.Text1 = template.subtitle_h1_1; 
                                record.Text2 = template.subtitle_h1_2; 
                                record.Text3 = template.subtitle_h1_3; 
                                record.PicImg1 = template.pic1_img; 
                                record.PicImg2 = template.pic2_img; 
                                record.PicImg3 = template.pic3_img;
                            }
                            break;
                        case "I2RJ003dKS23cIZgboa":
                            // The three relation fields are stored as raw strings, with no parsing
                            // or validation here.
                            record.ImageLibRelations = item.Data;
                            break;
                        case "AKob4h6lWadOfQC0jwc":
                            record.AppLibRelations = item.Data;
                            break;
                        case "qHFdYAHQJwPNiSPm3S4":
                            record.PhoneLibRelations = item.Data;
                            break;
                        case "xJBIjbvnXM0":
                            {
                                EPause pause;
                                // If the pause value cannot be parsed, the field is skipped and
                                // Pause keeps its earlier value.
                                if (!enumParser.ParsePause(item.Data, out pause)) continue;
                                record.Pause = pause;
                            }
                            break;
                        case "3yc51rjOuf9T98QQy":
                            {
                                EOnlineStatus onlineStatus;
                                // The data type is passed to the online-status parser, and on
                                // failure OnlineStatus is left unchanged.
                                if (!enumParser.TryGetOnlineStatus(EDataType.SeniorHeaderAtlas, item.Data, out onlineStatus)) continue;
                                record.OnlineStatus = onlineStatus;
                                break;
                            }
                        case "Yn2ritAUJOXq":
                            record.Reason = item.Data;
                            break; 
                    }
                }
            }
            catch (Exception ex) { AppLogging.AppLog.GetLogParent().Print.Error(ex); throw; }
        }




        /// <summary>
        /// Same save path as the header-atlas method, applied to goods-card sub-chain records and
        /// stored under its own EDataType key in insertCommands.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveSeniorGoodsCardSubChain(RecordSource source, DbConnection connection)
        {
            try
            {
                MSeniorGoodsCardSubChain record = new MSeniorGoodsCardSubChain();
                Editor.BLL.EditorDB.BSeniorGoodsCardSubChain.SetAddDefaultBase(this.command.Key, record);
                // FillSeniorGoodsCardSubChain logs and rethrows any exception, so a failure while
                // filling lands in the catch below and yields false.
                FillSeniorGoodsCardSubChain(record, source);

                // A sub-chain whose plan or group id is not cached is dropped without an insert,
                // and the method still returns true.
                if (!this.planCache.ContainsKey(record.PlanID)) return true;
                if (!this.groupCache.ContainsKey(record.GroupID)) return true;
                record.PlanUUID = this.planCache[record.PlanID].UUID;
                record.GroupUUID = this.groupCache[record.GroupID].UUID;

                record.Tag = ETagType.Default;
                Editor.BLL.EditorDB.BSeniorGoodsCardSubChain.UpdateRepeat(record);
                Editor.BLL.EditorDB.BSeniorGoodsCardSubChain.UpdateBak(record); //备份
                System.Data.Common.DbCommand command = null;
                // This entry in insertCommands is separate from the header-atlas command, so each
                // data type reuses only its own command.
                if (insertCommands.ContainsKey(EDataType.SeniorGoodsCardSubChain))
                {
                    command = insertCommands[EDataType.SeniorGoodsCardSubChain];
                }
                else
                {
                    command = DalFactory.EditorDB.SeniorGoodsCardSubChain.GetInsertCommand(connection);
                    insertCommands[EDataType.SeniorGoodsCardSubChain] = command;
                }
                DalFactory.EditorDB.SeniorGoodsCardSubChain.SetParameter(command, record);
                DalFactory.EditorDB.SeniorGoodsCardSubChain.ExecuteNonQuery(command);
                // Progress is reported only after a successful insert; skipped records return
                // before reaching this line.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorGoodsCardSubChain);
                return true;
            }
            catch (Exception ex) { AppLogging.AppLog.GetLogParent().Print.Error(ex); 
            return false; }
        }


        /// <summary>
        /// Uses the same field keys as FillSeniorHeaderAtlas except in the template field, which
        /// here is decoded as Template_SeniorGoodsCardSubChain.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillSeniorGoodsCardSubChain(MSeniorGoodsCardSubChain record, RecordSource source)
        {
            try
            {
                foreach (App.Content.ContentItem item in source.GetFields())
                {
                    // As with the header atlas, unlisted keys fall through the switch untouched
                    // and repeated keys overwrite earlier values.
                    switch (item.GetContent())
                    {
                        case "q3Xd7NwhdY8B3raoHYj":
                            record.PlanID = MyConvert.ToLong(item.Data);
                            break;
                        case "AKTkPCVyS6l4qThpoc3":
                            record.GroupID = MyConvert.ToLong(item.Data);
                            break;
                        case "WcgRDKJD2F4":
                            record.ID = MyConvert.ToLong(item.Data); 
                            break;
                        case "I2OWS9mlYY":
                            // A null or empty template string skips the whole block of product
                            // properties, leaving them at their defaults.
                            if (string.IsNullOrEmpty(item.Data)) continue;
                            var template = MyJson.Deserialize<Template_SeniorGoodsCardSubChain>(item.Data);
                            if (template != null)
                            {
                                record.ShowUrl = template.show_url; 
                                record.TargetUrl = template.target_url; 
                                record.Title = template.title; 
                                // The template carries two product entries, each with a title, two
                                // tag and text pairs, a price and a url, followed by two product
                                // images; they are copied field by field into the numbered
                                // properties.
                                record.ProTitle1 = template.subpath_text_1; 
                                record.ProH11 = template.tag1_1_h1; 
                                record.ProText11 = template.subpath_text_1_1; 
                                record.ProH12 = template.tag1_2_h1; 
                                record.ProText12 = template.subpath_text_1_2; 
                                record.ProPrice1 = template.subprice_h1_1; 
                                record.ProUrl1 = template.subpath_url_1; 
                                record.ProTitle2 = template.subpath_text_2; 
                                record.ProH21 = template.tag2_1_h1; 
                                record.ProText21 = template.subpath_text_2_1; 
                                record.ProH22 = template.tag2_2_h1; 
                                record.ProText22 = template.subpath_text_2_2; 
                                record.ProPrice2 = template.subprice_h1_2; 
                                record.ProUrl2 = template.subpath_url_2; 
                                record.ProPicImg1 = template.pic1_img; 
                                record.ProPicImg2 = template.pic2_img;
                            }
                            break;
                        case "I2RJ003dKS23cIZgboa":
                            record.ImageLibRelations = item.Data;
                            break;
                        case "AKob4h6lWadOfQC0jwc":
                            record.AppLibRelations = item.Data;
                            break;
                        case "qHFdYAHQJwPNiSPm3S4":
                            record.PhoneLibRelations = item.Data;
                            break;
                        case "xJBIjbvnXM0":
                            {
                                EPause pause;
                                // An unparsable pause value is skipped instead of stopping the
                                // fill.
                                if (!enumParser.ParsePause(item.Data, out pause)) continue;
                                record.Pause = pause;
                            }
                            break;
                        case "3yc51rjOuf9T98QQy":
                            {
                                EOnlineStatus onlineStatus;
                                // The online status is parsed for the SeniorGoodsCardSubChain data
                                // type; on failure the current value is kept.
                                if (!enumParser.TryGetOnlineStatus(EDataType.SeniorGoodsCardSubChain, item.Data, out onlineStatus)) continue;
                                record.OnlineStatus = onlineStatus;
                                break;
                            }
                        case "Yn2ritAUJOXq":
                            record.Reason = item.Data;
                            break; 
                    }
                }
            }
            catch (Exception ex) { AppLogging.AppLog.GetLogParent().Print.Error(ex); throw; }
        }




        /// <summary>
        /// Saves one goods-card slogan record through the same steps as the other two Save methods,
        /// with LoadGoodsCardSlogan filling the record from the source.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveSeniorGoodsCardSlogan(RecordSource source, DbConnection connection)
        {
            try
            {
                MSeniorGoodsCardSlogan record = new MSeniorGoodsCardSlogan();
                Editor.BLL.EditorDB.BSeniorGoodsCardSlogan.SetAddDefaultBase(this.command.Key, record);
                // The slogan record has to be loaded before the cache checks, since they read its
                // PlanID and GroupID.
                LoadGoodsCardSlogan(record, source);

                // A missing plan or group means the slogan is not inserted, although the method
                // returns true.
                if (!this.planCache.ContainsKey(record.PlanID)) return true;
                if (!this.groupCache.ContainsKey(record.GroupID)) return true;
                record.PlanUUID = this.planCache[record.PlanID].UUID;
                record.GroupUUID = this.groupCache[record.GroupID].UUID;

                record.Tag = ETagType.Default;
                Editor.BLL.EditorDB.BSeniorGoodsCardSlogan.UpdateRepeat(record);
                Editor.BLL.EditorDB.BSeniorGoodsCardSlogan.UpdateBak(record); //备份
                System.Data.Common.DbCommand command = null;
                // The slogan insert command is cached under its own EDataType key and reused for
                // every later slogan record.
                if (insertCommands.ContainsKey(EDataType.SeniorGoodsCardSlogan))
                {
                    command = insertCommands[EDataType.SeniorGoodsCardSlogan];
                }
                else
                {
                    command = DalFactory.EditorDB.SeniorGoodsCardSlogan.GetInsertCommand(connection);
                    insertCommands[EDataType.SeniorGoodsCardSlogan] = command;
                }
                DalFactory.EditorDB.SeniorGoodsCardSlogan.SetParameter(command, record);
                DalFactory.EditorDB.SeniorGoodsCardSlogan.ExecuteNonQuery(command);
                // The counters are reported as they stand; this method does not advance them.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorGoodsCardSlogan);
                return true;
            }
            catch (Exception ex) { AppLogging.AppLog.GetLogParent().Print.Error(ex); 
            // Any exception from loading, the business updates or the insert is logged here and
            // turned into a false result.
            return false; }
        }
    }
}
