/*
 * Imports three kinds of records (banner, booking and detail) from a RecordSource into the
 * database, one record per call. Each Import method creates a model and stamps it with defaults
 * keyed by this.command.Key. It then fills the model through its matching Read method and inserts
 * it only when both PlanID and GroupID resolve in the shared planCache and groupCache, so those
 * caches must be filled before any import runs. Insert commands are built once per EDataType and
 * kept in insertCommands for later records. Read errors are logged and rethrown; the Import method
 * logs them again and returns false, while skipped records still return true.
 */
using System;
using System.Collections.Concurrent;
using System.Data.Common;
using Pro.Common;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Template.Model;
using Editor.BLL.EditorDB;
using Editor.DalInterface.Basic;
using Editor.BLL.Factory;
using AppLogging;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateImporter
    {
        /// <summary>
        /// Returns true both when the banner is inserted and when it is skipped for an unknown plan
        /// or group, so false means only that an exception was caught.
        /// </summary>
        private bool ImportSeniorBanner(RecordSource source, DbConnection connection)
        {
            try
            {
                MSeniorBanner banner = new MSeniorBanner();
                // Defaults are applied before any field is read, so a field the source omits or
                // that fails to parse keeps whatever SetAddDefault put there.
                BSeniorBanner.SetAddDefault(this.command.Key, banner);
                // This call logs its own errors and passes them on, so a record that throws partway
                // through is not imported. An ID absent from the source is then checked against the
                // lookups below.
                ReadBannerFields(banner, source);
                // Example: PlanID 5 is present in planCache but GroupID 7 is missing from
                // groupCache. The next check returns true with no insert and no progress call, so
                // a skip looks the same as a success to the caller.
                if (!this.planCache.ContainsKey(banner.PlanID)) return true;
                if (!this.groupCache.ContainsKey(banner.GroupID)) return true;
                // Both cache lookups are safe here because the two checks above have already
                // confirmed each key exists.
                banner.PlanUUID = this.planCache[banner.PlanID].UUID;
                banner.GroupUUID = this.groupCache[banner.GroupID].UUID;
                // The tag is set before UpdateRepeat and UpdateBak run, so both calls see the
                // record already marked as an addition.
                banner.Tag = ETagType.Add;
                BSeniorBanner.UpdateRepeat(banner);
                BSeniorBanner.UpdateBak(banner);
                DbCommand command = null;
                // The command is prepared against the connection of the first banner imported and
                // reused afterwards. A different connection passed on a later call is not used for
                // banners.
                if (this.insertCommands.ContainsKey(EDataType.SeniorBanner))
                {
                    command = this.insertCommands[EDataType.SeniorBanner];
                }
                else
                {
                    command = DalFactory.EditorDB.SeniorBanner.GetInsertCommand(connection);
                    this.insertCommands[EDataType.SeniorBanner] = command;
                }
                // Parameters are rebound on every call, so the shared command holds this banner's
                // values only until the next banner is imported.
                DalFactory.EditorDB.SeniorBanner.SetParameter(command, banner);
                DalFactory.EditorDB.SeniorBanner.ExecuteNonQuery(command);
                // processedCount is passed through but not changed here, so the reported position
                // depends on the caller advancing it.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorBanner);
                return true;
            }
            catch (Exception e)
            {
                // Any failure is logged and turned into false instead of propagating, whether it
                // is a rethrow from ReadBannerFields, a conversion error or a database error.
                AppLog.GetLogParent().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Every case is a plain assignment, so names with no matching case are ignored and a name
        /// that appears twice leaves the later value in place.
        /// </summary>
        private void ReadBannerFields(MSeniorBanner target, RecordSource source)
        {
            try
            {
                foreach (App.Content.ContentItem entry in source.GetFields())
                {
                    string text = entry.GetContent();
                    // Entries with a null name are skipped before hashing.
                    if (text != null)
                    {
                        // The hash only narrows the choice, because unrelated names can share a
                        // hash value. Each case then confirms the exact name from StringTable, and
                        // on a mismatch it moves straight to the next entry.
                        switch (StringHasher.ComputeStringHash(text))
                        {
                            case 33221735u:
                                if (!(text == StringTable.StringTable.Get(142058))) continue;
                                target.PhoneLibRelations = entry.Data;
                                continue;
                            case 223034516u:
                                if (!(text == StringTable.StringTable.Get(136814))) continue;
                                {
                                    EOnlineStatus eOnlineStatus;
                                    // An unparsable status raises no error; OnlineStatus simply
                                    // keeps its default.
                                    if (!enumParser.TryGetOnlineStatus(EDataType.SeniorBanner, entry.Data, out eOnlineStatus))
                                        continue;
                                    target.OnlineStatus = eOnlineStatus;
                                    continue;
                                }
                            case 1093747001u:
                                if (!(text == StringTable.StringTable.Get(136954))) continue;
                                target.Reason = entry.Data;
                                continue;
                            case 1157218093u:
                                if (!(text == StringTable.StringTable.Get(141452))) continue;
                                {
                                    EPause ePause;
                                    // As with status, a value ParsePause rejects leaves Pause
                                    // unchanged.
                                    if (!enumParser.ParsePause(entry.Data, out ePause))
                                        continue;
                                    target.Pause = ePause;
                                    continue;
                                }
                            case 1401807328u:
                                if (!(text == StringTable.StringTable.Get(141986))) continue;
                                target.AppLibRelations = entry.Data;
                                continue;
                            case 1458105184u:
                                if (!(text == StringTable.StringTable.Get(117908))) continue;
                                // The numeric IDs pass through MyConvert.ToLong. Whatever it
                                // yields for a bad value is what the plan and group lookups in the
                                // caller then test.
                                target.ID = MyConvert.ToLong(entry.Data);
                                continue;
                            case 1973863770u:
                                if (!(text == StringTable.StringTable.Get(141914))) continue;
                                target.ImageLibRelations = entry.Data;
                                continue;
                            case 2185677183u:
                                if (!(text == StringTable.StringTable.Get(117934))) continue;
                                // PlanID and GroupID read here decide whether ImportSeniorBanner
                                // inserts the record at all.
                                target.PlanID = MyConvert.ToLong(entry.Data);
                                continue;
                            case 2758340705u:
                                if (!(text == StringTable.StringTable.Get(117916))) continue;
                                target.GroupID = MyConvert.ToLong(entry.Data);
                                continue;
                            case 3790663533u:
                                if (!(text == StringTable.StringTable.Get(141842))) continue;
                                // An empty value, or JSON that deserializes to null, is skipped
                                // and leaves every template-derived property at its default.
                                if (string.IsNullOrEmpty(entry.Data)) continue;
                                Template_SeniorBanner template = MyJson.Deserialize<Template_SeniorBanner>(entry.Data);
                                if (template == null) continue;
                                target.DescText = template.desc_text;
                                target.PicImg = template.pic_img;
                                target.ShowUrl = template.show_url;
                                target.TargetUrl = template.target_url;
                                target.Title = template.title;
                                // Banner templates carry three sub-paths, each with a heading and
                                // a URL, read from underscore-prefixed names that differ from the
                                // booking and detail templates.
                                target.SubpathH11 = template._subpath_h1;
                                target.SubpathH12 = template._subpath_h2;
                                target.SubpathH13 = template._subpath_h3;
                                target.SubpathUrl1 = template._subpath_url1;
                                target.SubpathUrl2 = template._subpath_url2;
                                target.SubpathUrl3 = template._subpath_url3;
                                continue;
                            default:
                                continue;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged here and passed on to the caller.
                AppLog.GetLogParent().Print.Error(e);
                // A bare throw rethrows the same exception with its stack trace intact, and
                // ImportSeniorBanner catches it and returns false.
                throw;
            }
        }
        /// <summary>
        /// Follows the banner flow step for step, except that defaults come from SetAddDefaultBase;
        /// it returns false only when an exception is caught.
        /// </summary>
        private bool ImportSeniorBooking(RecordSource source, DbConnection connection)
        {
            try
            {
                MSeniorBooking booking = new MSeniorBooking();
                BSeniorBooking.SetAddDefaultBase(this.command.Key, booking);
                ReadBookingFields(booking, source);
                // The plan is checked first, so a record missing both IDs stops at the plan check.
                // Either miss returns true without touching the database.
                if (!this.planCache.ContainsKey(booking.PlanID)) return true;
                if (!this.groupCache.ContainsKey(booking.GroupID)) return true;
                booking.PlanUUID = this.planCache[booking.PlanID].UUID;
                booking.GroupUUID = this.groupCache[booking.GroupID].UUID;
                booking.Tag = ETagType.Add;
                BSeniorBooking.UpdateRepeat(booking);
                BSeniorBooking.UpdateBak(booking);
                DbCommand command = null;
                // Bookings keep their own cached command under EDataType.SeniorBooking, separate
                // from the banner and detail commands.
                if (this.insertCommands.ContainsKey(EDataType.SeniorBooking))
                {
                    command = this.insertCommands[EDataType.SeniorBooking];
                }
                else
                {
                    command = DalFactory.EditorDB.SeniorBooking.GetInsertCommand(connection);
                    this.insertCommands[EDataType.SeniorBooking] = command;
                }
                DalFactory.EditorDB.SeniorBooking.SetParameter(command, booking);
                DalFactory.EditorDB.SeniorBooking.ExecuteNonQuery(command);
                // Progress is reported under the booking data type, with the counters left as the
                // caller set them.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorBooking);
                return true;
            }
            catch (Exception e)
            {
                AppLog.GetLogParent().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Matches the same field names as the banner reader, so one source layout feeds both. Only
        /// the data type given to the parser and the JSON template type differ.
        /// </summary>
        private void ReadBookingFields(MSeniorBooking target, RecordSource source)
        {
            try
            {
                foreach (App.Content.ContentItem entry in source.GetFields())
                {
                    string text = entry.GetContent();
                    if (text != null)
                    {
                        switch (StringHasher.ComputeStringHash(text))
                        {
                            case 33221735u:
                                if (!(text == StringTable.StringTable.Get(142058))) continue;
                                target.PhoneLibRelations = entry.Data;
                                continue;
                            case 223034516u:
                                if (!(text == StringTable.StringTable.Get(136814))) continue;
                                {
                                    EOnlineStatus eOnlineStatus;
                                    if (!enumParser.TryGetOnlineStatus(EDataType.SeniorBooking, entry.Data, out eOnlineStatus))
                                        continue;
                                    target.OnlineStatus = eOnlineStatus;
                                    continue;
                                }
                            case 1093747001u:
                                if (!(text == StringTable.StringTable.Get(136954))) continue;
                                target.Reason = entry.Data;
                                continue;
                            case 1157218093u:
                                if (!(text == StringTable.StringTable.Get(141452))) continue;
                                {
                                    EPause ePause;
                                    // A rejected pause value is dropped without error.
                                    if (!enumParser.ParsePause(entry.Data, out ePause))
                                        continue;
                                    target.Pause = ePause;
                                    continue;
                                }
                            case 1401807328u:
                                if (!(text == StringTable.StringTable.Get(141986))) continue;
                                target.AppLibRelations = entry.Data;
                                continue;
                            case 1458105184u:
                                if (!(text == StringTable.StringTable.Get(117908))) continue;
                                target.ID = MyConvert.ToLong(entry.Data);
                                continue;
                            case 1973863770u:
                                if (!(text == StringTable.StringTable.Get(141914))) continue;
                                target.ImageLibRelations = entry.Data;
                                continue;
                            case 2185677183u:
                                if (!(text == StringTable.StringTable.Get(117934))) continue;
                                // If the plan or group field is absent, the default ID stays in
                                // place and is what the caller looks up in the caches.
                                target.PlanID = MyConvert.ToLong(entry.Data);
                                continue;
                            case 2758340705u:
                                if (!(text == StringTable.StringTable.Get(117916))) continue;
                                target.GroupID = MyConvert.ToLong(entry.Data);
                                continue;
                            case 3790663533u:
                                if (!(text == StringTable.StringTable.Get(141842))) continue;
                                // A null or empty JSON value, or one that deserializes to null,
                                // leaves all template-derived properties untouched.
                                if (string.IsNullOrEmpty(entry.Data)) continue;
                                Template_SeniorBooking template = MyJson.Deserialize<Template_SeniorBooking>(entry.Data);
                                if (template == null) continue;
                                target.DescText = template.desc_text;
                                target.PicImg = template.pic_img;
                                target.ShowUrl = template.show_url;
                                target.TargetUrl = template.target_url;
                                target.Title = template.title;
                                // The booking template adds a price for each of its three
                                // sub-paths, mapped alongside the numbered heading and URL
                                // properties.
                                target.SubpathH11 = template.subpath_h1_1;
                                target.SubpathH12 = template.subpath_h1_2;
                                target.SubpathH13 = template.subpath_h1_3;
                                target.SubpathPrice1 = template.subpath_price_1;
                                target.SubpathPrice2 = template.subpath_price_2;
                                target.SubpathPrice3 = template.subpath_price_3;
                                target.SubpathUrl1 = template.subpath_url_1;
                                target.SubpathUrl2 = template.subpath_url_2;
                                target.SubpathUrl3 = template.subpath_url_3;
                                continue;
                            default:
                                continue;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failure here is logged and passed on, so the partly filled booking is not
                // imported.
                AppLog.GetLogParent().Print.Error(e);
                throw;
            }
        }
        /// <summary>
        /// Same shape as the booking import. A detail is inserted only when both its plan and group
        /// resolve in the caches, and any exception becomes false.
        /// </summary>
        private bool ImportSeniorDetail(RecordSource source, DbConnection connection)
        {
            try
            {
                MSeniorDetail detail = new MSeniorDetail();
                // Defaults come from SetAddDefaultBase, as for bookings, before the source fields
                // overwrite them.
                BSeniorDetail.SetAddDefaultBase(this.command.Key, detail);
                ReadDetailFields(detail, source);
                // If the source has no group field, GroupID keeps whatever SetAddDefaultBase left.
                // The detail is then inserted only if groupCache holds that value; otherwise it is
                // skipped and true is returned.
                if (!this.planCache.ContainsKey(detail.PlanID)) return true;
                if (!this.groupCache.ContainsKey(detail.GroupID)) return true;
                detail.PlanUUID = this.planCache[detail.PlanID].UUID;
                detail.GroupUUID = this.groupCache[detail.GroupID].UUID;
                detail.Tag = ETagType.Add;
                BSeniorDetail.UpdateRepeat(detail);
                BSeniorDetail.UpdateBak(detail);
                DbCommand command = null;
                // The detail insert command is cached under its own key and bound to the
                // connection first passed for details.
                if (this.insertCommands.ContainsKey(EDataType.SeniorDetail))
                {
                    command = this.insertCommands[EDataType.SeniorDetail];
                }
                else
                {
                    command = DalFactory.EditorDB.SeniorDetail.GetInsertCommand(connection);
                    this.insertCommands[EDataType.SeniorDetail] = command;
                }
                DalFactory.EditorDB.SeniorDetail.SetParameter(command, detail);
                DalFactory.EditorDB.SeniorDetail.ExecuteNonQuery(command);
                // Reached only after a successful insert; skipped details never report progress.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorDetail);
                return true;
            }
            catch (Exception e)
            {
                // Logging here means an exception from ReadDetailFields is written to the log
                // twice, once in each method.
                AppLog.GetLogParent().Print.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Reads the same named fields as the other two readers and differs only in the parser's
        /// data type and the JSON template it maps.
        /// </summary>
        private void ReadDetailFields(MSeniorDetail target, RecordSource source)
        {
            try
            {
                foreach (App.Content.ContentItem entry in source.GetFields())
                {
                    string text = entry.GetContent();
                    if (text != null)
                    {
                        switch (StringHasher.ComputeStringHash(text))
                        {
                            case 33221735u:
                                if (!(text == StringTable.StringTable.Get(142058))) continue;
                                target.PhoneLibRelations = entry.Data;
                                continue;
                            case 223034516u:
                                if (!(text == StringTable.StringTable.Get(136814))) continue;
                                {
                                    EOnlineStatus eOnlineStatus;
                                    // An unrecognised status string leaves OnlineStatus at its
                                    // default.
                                    if (!enumParser.TryGetOnlineStatus(EDataType.SeniorDetail, entry.Data, out eOnlineStatus))
                                        continue;
                                    target.OnlineStatus = eOnlineStatus;
                                    continue;
                                }
                            case 1093747001u:
                                if (!(text == StringTable.StringTable.Get(136954))) continue;
                                target.Reason = entry.Data;
                                continue;
                            case 1157218093u:
                                if (!(text == StringTable.StringTable.Get(141452))) continue;
                                {
                                    EPause ePause;
                                    // If the pause text does not parse, Pause keeps its earlier
                                    // value.
                                    if (!enumParser.ParsePause(entry.Data, out ePause))
                                        continue;
                                    target.Pause = ePause;
                                    continue;
                                }
                            case 1401807328u:
                                if (!(text == StringTable.StringTable.Get(141986))) continue;
                                target.AppLibRelations = entry.Data;
                                continue;
                            case 1458105184u:
                                if (!(text == StringTable.StringTable.Get(117908))) continue;
                                target.ID = MyConvert.ToLong(entry.Data);
                                continue;
                            case 1973863770u:
                                if (!(text == StringTable.StringTable.Get(141914))) continue;
                                target.ImageLibRelations = entry.Data;
                                continue;
                            case 2185677183u:
                                if (!(text == StringTable.StringTable.Get(117934))) continue;
                                target.PlanID = MyConvert.ToLong(entry.Data);
                                continue;
                            case 2758340705u:
                                if (!(text == StringTable.StringTable.Get(117916))) continue;
                                target.GroupID = MyConvert.ToLong(entry.Data);
                                continue;
                            case 3790663533u:
                                if (!(text == StringTable.StringTable.Get(141842))) continue;
                                // Missing or empty JSON, or JSON that yields no object, is skipped
                                // rather than treated as an error.
                                if (string.IsNullOrEmpty(entry.Data)) continue;
                                Template_SeniorDetail template = MyJson.Deserialize<Template_SeniorDetail>(entry.Data);
                                if (template == null) continue;
                                target.DescText = template.desc_text;
                                target.PicImg = template.pic_img;
                                target.ShowUrl = template.show_url;
                                target.SubpathH11 = template.subpath_h1_1;
                                target.SubpathH12 = template.subpath_h1_2;
                                target.SubpathH13 = template.subpath_h1_3;
                                // Unlike bookings, a detail keeps a description for each of its
                                // three headings and one shared SubpathUrl, and has no prices.
                                target.SubpathH1Des1 = template.subpath_h1_des_1;
                                target.SubpathH1Des2 = template.subpath_h1_des_2;
                                target.SubpathH1Des3 = template.subpath_h1_des_3;
                                target.SubpathUrl = template.subpath_url;
                                target.TargetUrl = template.target_url;
                                target.Title = template.title;
                                continue;
                            default:
                                continue;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and passed on, so the caller does not import a partial read.
                AppLog.GetLogParent().Print.Error(e);
                // The rethrow sends the exception to ImportSeniorDetail, which returns false
                // instead of inserting the partly read detail.
                throw;
            }
        }
    }
}
