/*
 * Turns source records into three kinds of entity and inserts each one as a database row. Each
 * Save method builds a new entity, applies defaults for this.command.Key, and then fills it from
 * the reader's fields. A record whose PlanID or GroupID is missing from planCache or groupCache is
 * skipped but still reported as success. Otherwise the method copies the parent UUIDs, sets the
 * Tag, runs the business layer's repeat and backup updates, and executes an insert command that is
 * created once per data type and kept in insertCommands. Save methods log failures and return
 * false, while Fill methods log and rethrow, so a fill error reaches the caller as false.
 */
using AppLogging;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Editor.Domain.Template.Model;
using Pro.Common;
using System;
using System.Collections.Concurrent;
using System.Data.Common;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateImporter
    {
        #region 智投号-动态升级版
        /// <summary>
        /// Saves one record from the reader. It returns true both when a row is inserted and when
        /// the record is skipped for an unknown plan or group; it returns false only when an
        /// exception was caught.
        /// </summary>
        private bool SaveSeniorIos(RecordSource reader, DbConnection connection)
        {
            try
            {
                var entity = new MSeniorIos();
                // Defaults are applied before filling, so any field the record supplies overrides
                // what SetAddDefault set, and fields the record lacks keep their default.
                BSeniorIos.SetAddDefault(this.command.Key, entity);
                FillSeniorIos(entity, reader);
                // A record whose plan is not cached returns true before any insert or progress
                // call. It is therefore counted as handled, not as an error. For example, a record
                // with planid 42 when planCache has no key 42 writes nothing.
                if (!this.planCache.ContainsKey(entity.PlanID))
                    return true;
                if (!this.groupCache.ContainsKey(entity.GroupID))
                    return true;
                // Both indexers follow the ContainsKey checks above. The UUIDs come from the
                // cached plan and group entries, not from the record.
                entity.PlanUUID = this.planCache[entity.PlanID].UUID;
                entity.GroupUUID = this.groupCache[entity.GroupID].UUID;
                entity.Tag = ETagType.Default;
                // UpdateRepeat and UpdateBak run after the UUIDs and Tag are set, so they act on
                // the entity in the form it will be inserted.
                BSeniorIos.UpdateRepeat(entity);
                BSeniorIos.UpdateBak(entity);

                DbCommand command = null;
                // One insert command is kept per EDataType. It is created from the connection
                // passed on the first call for that type and reused on later calls, whatever
                // connection those calls pass.
                if (insertCommands.ContainsKey(EDataType.SeniorIos))
                    command = insertCommands[EDataType.SeniorIos];
                else
                {
                    command = DalFactory.EditorDB.SeniorIos.GetInsertCommand(connection);
                    insertCommands[EDataType.SeniorIos] = command;
                }
                // SetParameter writes this entity's values into the shared command, replacing the
                // previous record's values before execution.
                DalFactory.EditorDB.SeniorIos.SetParameter(command, entity);
                DalFactory.EditorDB.SeniorIos.ExecuteNonQuery(command);
                // The progress callback receives processedCount and totalCount as they stand;
                // these methods do not change either count.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorIos);
                return true;
            }
            catch (Exception ex)
            {
                // A failure from FillSeniorIos is logged twice, once there before the rethrow and
                // once here. The caller then only sees false.
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Walks every field of the record and matches each field by its GetContent name. Names not
        /// listed are ignored. If a name repeats, the later field overwrites the earlier value.
        /// </summary>
        private void FillSeniorIos(MSeniorIos entity, RecordSource reader)
        {
            // An exception here is logged and passed on, so the caller does not insert a partly
            // filled entity.
            try
            {
                foreach (var data in reader.GetFields())
                {
                    switch (data.GetContent())
                    {
                        case "planid":
                            entity.PlanID = MyConvert.ToLong(data.Data);
                            break;
                        case "groupid":
                            entity.GroupID = MyConvert.ToLong(data.Data);
                            break;
                        case "id":
                            entity.ID = MyConvert.ToLong(data.Data);
                            break;
                        // The template field holds JSON for the display properties. An empty
                        // value, or a result that deserializes to null, leaves those properties as
                        // the defaults set them.
                        case "_template":
                            {
                                if (string.IsNullOrEmpty(data.Data))
                                    break;
                                var tmodel = MyJson.Deserialize<Template_SeniorIos>(data.Data);
                                if (null == tmodel)
                                    break;
                                entity.AppdescText = tmodel.appdesc_text;
                                entity.AppnameH1 = tmodel.appname_h1;
                                entity.IosdownloadUrl = tmodel.iosdownload_url;
                                entity.PicImg = tmodel.pic_img;
                                entity.ShowUrl = tmodel.show_url;
                                entity.TargetUrl = tmodel.target_url;
                                entity.Title = tmodel.title;
                                break;
                            }
                        // The three relation fields are stored as raw strings without parsing.
                        case "_imagelibrelations":
                            entity.ImageLibRelations = data.Data;
                            break;
                        case "_applibrelations":
                            entity.AppLibRelations = data.Data;
                            break;
                        case "_phonelibrelations":
                            entity.PhoneLibRelations = data.Data;
                            break;
                        case "_pause":
                            {
                                // Pause is assigned only when ParsePause succeeds. An unparsable
                                // value is silently skipped, and the default stays.
                                if (!enumParser.ParsePause(data.Data, out var outValue))
                                    break;
                                entity.Pause = outValue;
                                break;
                            }
                        case "_onlinestatus":
                            {
                                // Online status parsing takes the data type, so the same text may
                                // map differently for the Ios, Multi and Hunter kinds.
                                if (!enumParser.TryGetOnlineStatus(EDataType.SeniorIos, data.Data, out var outValue))
                                    break;
                                entity.OnlineStatus = outValue;
                                break;
                            }
                        // The reason text is copied unchanged, including null or empty values.
                        case "_reason":
                            entity.Reason = data.Data;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                // A bare throw keeps the original stack trace for the caller's log entry.
                throw;
            }
        }
        #endregion

        #region 智投号-多素材
        /// <summary>
        /// Follows the same steps as SaveSeniorIos for the multi-material kind. Skipped records
        /// return true, and caught exceptions return false.
        /// </summary>
        private bool SaveSeniorIosMulti(RecordSource reader, DbConnection connection)
        {
            try
            {
                var entity = new MSeniorIosMulti();
                // This kind uses SetAddDefaultBase rather than SetAddDefault, so the defaults
                // applied before filling can differ from the single-material kind.
                BSeniorIosMulti.SetAddDefaultBase(this.command.Key, entity);
                FillSeniorIosMulti(entity, reader);
                // As with the single kind, a missing plan or group returns true with no insert and
                // no progress report.
                if (!this.planCache.ContainsKey(entity.PlanID))
                    return true;
                if (!this.groupCache.ContainsKey(entity.GroupID))
                    return true;
                entity.PlanUUID = this.planCache[entity.PlanID].UUID;
                entity.GroupUUID = this.groupCache[entity.GroupID].UUID;
                entity.Tag = ETagType.Default;
                BSeniorIosMulti.UpdateRepeat(entity);
                BSeniorIosMulti.UpdateBak(entity);

                DbCommand command = null;
                // The command cache key is SeniorIosMulti, so this kind never shares a command
                // with SeniorIos.
                if (insertCommands.ContainsKey(EDataType.SeniorIosMulti))
                    command = insertCommands[EDataType.SeniorIosMulti];
                else
                {
                    command = DalFactory.EditorDB.SeniorIosMulti.GetInsertCommand(connection);
                    insertCommands[EDataType.SeniorIosMulti] = command;
                }
                DalFactory.EditorDB.SeniorIosMulti.SetParameter(command, entity);
                DalFactory.EditorDB.SeniorIosMulti.ExecuteNonQuery(command);
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorIosMulti);
                return true;
            }
            catch (Exception ex)
            {
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }
        /// <summary>
        /// Fills the multi-material entity by field name, using the same matching and overwrite
        /// rules as FillSeniorIos.
        /// </summary>
        private void FillSeniorIosMulti(MSeniorIosMulti entity, RecordSource reader)
        {
            try
            {
                foreach (var data in reader.GetFields())
                {
                    switch (data.GetContent())
                    {
                        case "planid":
                            entity.PlanID = MyConvert.ToLong(data.Data);
                            break;
                        case "groupid":
                            entity.GroupID = MyConvert.ToLong(data.Data);
                            break;
                        case "id":
                            entity.ID = MyConvert.ToLong(data.Data);
                            break;
                        case "_template":
                            {
                                if (string.IsNullOrEmpty(data.Data))
                                    break;
                                // The multi template carries three numbered slots. Each slot's
                                // name, download link and image map to the matching numbered
                                // property, and a single title and pair of URLs are shared by all
                                // slots.
                                var tmodel = MyJson.Deserialize<Template_SeniorIosMulti>(data.Data);
                                if (null == tmodel)
                                    break;
                                entity.Appname1H1 = tmodel.appname1_h1;
                                entity.Appname2H1 = tmodel.appname2_h1;
                                entity.Appname3H1 = tmodel.appname3_h1;
                                entity.IosdownloadUrl1 = tmodel.iosdownload_url_1;
                                entity.IosdownloadUrl2 = tmodel.iosdownload_url_2;
                                entity.IosdownloadUrl3 = tmodel.iosdownload_url_3;
                                entity.Pic1Img = tmodel.pic1_img;
                                entity.Pic2Img = tmodel.pic2_img;
                                entity.Pic3Img = tmodel.pic3_img;
                                entity.ShowUrl = tmodel.show_url;
                                entity.TargetUrl = tmodel.target_url;
                                entity.Title = tmodel.title;
                                break;
                            }
                        case "_imagelibrelations":
                            entity.ImageLibRelations = data.Data;
                            break;
                        case "_applibrelations":
                            entity.AppLibRelations = data.Data;
                            break;
                        case "_phonelibrelations":
                            entity.PhoneLibRelations = data.Data;
                            break;
                        case "_pause":
                            {
                                if (!enumParser.ParsePause(data.Data, out var outValue))
                                    break;
                                entity.Pause = outValue;
                                break;
                            }
                        case "_onlinestatus":
                            {
                                // Passes SeniorIosMulti so the status is read with this kind's
                                // mapping.
                                if (!enumParser.TryGetOnlineStatus(EDataType.SeniorIosMulti, data.Data, out var outValue))
                                    break;
                                entity.OnlineStatus = outValue;
                                break;
                            }
                        case "_reason":
                            entity.Reason = data.Data;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and rethrown, so SaveSeniorIosMulti logs it again and
                // returns false without inserting.
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }
        #endregion

        #region 猎手-升级版
        /// <summary>
        /// Saves a hunter record with the same skip, cache and insert steps as the other two kinds.
        /// </summary>
        private bool SaveSeniorHunter(RecordSource reader, DbConnection connection)
        {
            try
            {
                var entity = new MSeniorHunter();
                // The base defaults are applied first, so record values override them.
                BSeniorHunter.SetAddDefaultBase(this.command.Key, entity);
                FillSeniorHunter(entity, reader);
                if (!this.planCache.ContainsKey(entity.PlanID))
                    return true;
                if (!this.groupCache.ContainsKey(entity.GroupID))
                    return true;
                entity.PlanUUID = this.planCache[entity.PlanID].UUID;
                entity.GroupUUID = this.groupCache[entity.GroupID].UUID;
                entity.Tag = ETagType.Default;
                BSeniorHunter.UpdateRepeat(entity);
                BSeniorHunter.UpdateBak(entity);

                DbCommand command = null;
                // Keyed by SeniorHunter, so this kind keeps its own reused insert command.
                if (insertCommands.ContainsKey(EDataType.SeniorHunter))
                    command = insertCommands[EDataType.SeniorHunter];
                else
                {
                    command = DalFactory.EditorDB.SeniorHunter.GetInsertCommand(connection);
                    insertCommands[EDataType.SeniorHunter] = command;
                }
                DalFactory.EditorDB.SeniorHunter.SetParameter(command, entity);
                DalFactory.EditorDB.SeniorHunter.ExecuteNonQuery(command);
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorHunter);
                return true;
            }
            catch (Exception ex)
            {
                // Unlike the other two Save methods, this log entry carries the method name along
                // with the exception.
                AppLog.GetLogParent().Print.Error(nameof(SaveSeniorHunter), ex);
                return false;
            }
        }
        /// <summary>
        /// Fills the hunter entity by field name. Unknown names are ignored and repeated names
        /// overwrite earlier values.
        /// </summary>
        private void FillSeniorHunter(MSeniorHunter entity, RecordSource reader)
        {
            try
            {
                foreach (var data in reader.GetFields())
                {
                    switch (data.GetContent())
                    {
                        case "planid":
                            entity.PlanID = MyConvert.ToLong(data.Data);
                            break;
                        case "groupid":
                            entity.GroupID = MyConvert.ToLong(data.Data);
                            break;
                        case "id":
                            entity.ID = MyConvert.ToLong(data.Data);
                            break;
                        case "_template":
                            {
                                if (string.IsNullOrEmpty(data.Data))
                                    break;
                                // The hunter template has a single heading and description in
                                // place of the app and download properties. An empty or null
                                // template leaves them unset.
                                var tmodel = MyJson.Deserialize<Template_SeniorHunter>(data.Data);
                                if (null == tmodel)
                                    break;
                                entity.DescText = tmodel.desc_text;
                                entity.H11 = tmodel.h1_1;
                                entity.ShowUrl = tmodel.show_url;
                                entity.TargetUrl = tmodel.target_url;
                                entity.Title = tmodel.title;
                                break;
                            }
                        case "_imagelibrelations":
                            {
                                entity.ImageLibRelations = data.Data;
                                break;
                            }
                        case "_applibrelations":
                            {
                                entity.AppLibRelations = data.Data;
                                break;
                            }
                        case "_phonelibrelations":
                            {
                                entity.PhoneLibRelations = data.Data;
                                break;
                            }
                        case "_pause":
                            {
                                // A pause value that cannot be parsed leaves the default pause in
                                // place.
                                if (!enumParser.ParsePause(data.Data, out var outValue))
                                    break;
                                entity.Pause = outValue;
                                break;
                            }
                        case "_onlinestatus":
                            {
                                // Passes SeniorHunter so the status is read with this kind's
                                // mapping.
                                if (!enumParser.TryGetOnlineStatus(EDataType.SeniorHunter, data.Data, out var outValue))
                                    break;
                                entity.OnlineStatus = outValue;
                                break;
                            }
                        case "_reason":
                            {
                                entity.Reason = data.Data;
                                break;
                            }
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged with this method's name and then passed on, so a partly
                // filled entity does not go on to the save.
                AppLog.GetLogParent().Print.Error(nameof(FillSeniorHunter), ex);
                throw;
            }
        }
        #endregion
    }
}
