/*
 * Fills a SeniorIosMultiSupremacy domain model from a record source, loads two optional configured
 * files, and empties a set of editor database tables. ApplyRecords walks the source's fields once
 * and sends each value to one model property by comparing the field's content key with entries
 * from the string table. One JSON field is deserialized and spread over many display, image and
 * app properties. Two enum fields go through the importer's enum parser and are skipped when
 * parsing fails. CleanupContext shares one connection and the owning importer's cancel flag across
 * its delete methods, and each method checks that flag before it builds and runs one table's
 * delete command.
 */
using System;
using System.Data.Common;
using Pro.Common;
using Editor.DalInterface;
using Factory = Editor.BLL.Factory;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateImporter
    {
        /// <summary>
        /// NoInlining stops the JIT from folding this method into its callers, so it keeps its own
        /// stack frame. ApplyRecords only writes into target and never saves or returns it. Each
        /// field is handled by at most one branch of the if/else chain. A field whose key matches
        /// none of the string-table entries is ignored without any message.
        /// </summary>
        [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
        ]
        private void ApplyRecords(Editor.Domain.EditorDB.MSeniorIosMultiSupremacy target, RecordSource source)
        {
            // Any exception ends the whole loop; the error is logged and passed on, so the caller
            // does not save the partly filled model.
            try
            {
                // Fields are handled in the order GetFields yields them. Each branch replaces the
                // property's value outright, so when two fields share a key the later one wins.
                // For example, two ID fields carrying "5" and then "9" leave target.ID at 9.
                foreach (App.Content.ContentItem record in source.GetFields())
                {
                    // The key comes from the record's content, not from its Data. Data holds the
                    // value that is written into the model.
                    string key = record.GetContent();
                    // A record with no content key cannot match any branch, so it is passed over
                    // before any comparison is made.
                    if (key == null)
                    {
                        continue;
                    }
                    // The comparisons use C# string ==, which is ordinal and case-sensitive. A key
                    // that differs only in letter case therefore falls through every branch and is
                    // dropped.
                    if (key == StringTable.StringTable.Get(117934))
                    {
                        // PlanID, GroupID and ID all go through MyConvert.ToLong on the raw Data
                        // text. Whatever that helper returns for text that isn't a number is what
                        // gets stored.
                        target.PlanID = Pro.Common.MyConvert.ToLong(record.Data);
                    }
                    else if (key == StringTable.StringTable.Get(117916))
                    {
                        target.GroupID = Pro.Common.MyConvert.ToLong(record.Data);
                    }
                    else if (key == StringTable.StringTable.Get(117908))
                    {
                        target.ID = Pro.Common.MyConvert.ToLong(record.Data);
                    }
                    else if (key == StringTable.StringTable.Get(141842))
                    {
                        // A null or empty JSON payload is skipped with continue, which moves on to
                        // the next record. All the display properties filled below keep whatever
                        // values they already had.
                        if (string.IsNullOrEmpty(record.Data)) continue;

                            // The payload is deserialized into the template model. If
                            // deserialization throws, control leaves the loop for the catch block,
                            // and no further fields are applied.
                            Editor.Domain.Template.Model.Template_SeniorIosMultiSupremacy codeData2 = Pro.Common.MyJson.Deserialize<Editor.Domain.Template.Model.Template_SeniorIosMultiSupremacy>(record.Data);
                            // A null result also leaves the model untouched. In that case the
                            // branch ends without assigning anything.
                            if (codeData2 != null)
                            {
                                // The assignments below are unconditional once the object exists.
                                // A member that is null in the parsed object overwrites any
                                // earlier value in target with null.
                                target.ShowUrl = codeData2.show_url;
                                target.TargetUrl = codeData2.target_url;
                                target.Title = codeData2.title;
                                target.DescText = codeData2.desc_text;

                                // Each of the three app slots is filled from matching numbered
                                // members: a description here, then a name, an image and a
                                // download link further down. The JSON member ending in "download"
                                // lands in the property ending in DownloadUrl.
                                target.App1Desc = codeData2.app1desc;
                                target.App2Desc = codeData2.app2desc;
                                target.App3Desc = codeData2.app3desc;
                                target.More = codeData2.more;
                                target.PicImg = codeData2.picimg;
                                target.App1Name = codeData2.app1name;
                                target.Pic1Img = codeData2.pic1img;
                                target.App1DownloadUrl = codeData2.app1download;
                                target.App2Name = codeData2.app2name;
                                target.Pic2Img = codeData2.pic2img;
                                target.App2DownloadUrl = codeData2.app2download;
                                target.App3Name = codeData2.app3name;
                                target.Pic3Img = codeData2.pic3img;
                                target.App3DownloadUrl = codeData2.app3download;

                            }
                    }
                    else if (key == StringTable.StringTable.Get(141914))
                    {
                        // This relation text and the two below are stored as the raw Data strings.
                        // They are not parsed or validated here.
                        target.ImageLibRelations = record.Data;
                    }
                    else if (key == StringTable.StringTable.Get(141986))
                    {
                        target.AppLibRelations = record.Data;
                    }
                    else if (key == StringTable.StringTable.Get(142058))
                    {
                        target.PhoneLibRelations = record.Data;
                    }
                    else if (key == StringTable.StringTable.Get(141452))
                    {
                        // ParsePause reports success through its bool result. When it returns
                        // false, continue skips the assignment and Pause keeps its previous value.
                        Editor.Domain.CommEnum.EPause EPause;
                        if (!enumParser.ParsePause(record.Data, out EPause))
                            continue;
                        target.Pause = EPause;
                    }
                    else if (key == StringTable.StringTable.Get(136814))
                    {
                        Editor.Domain.CommEnum.EOnlineStatus EOnlineStatus;
                        // The online-status parser is told the data type SeniorIosMultiSupremacy,
                        // so the same text can be read against that type's rules. On failure
                        // OnlineStatus is left unchanged.
                        if (!enumParser.TryGetOnlineStatus(Editor.Domain.CommEnum.EDataType.SeniorIosMultiSupremacy,
                            record.Data, out EOnlineStatus))
                            continue;
                        target.OnlineStatus = EOnlineStatus;
                    }
                    else if (key == StringTable.StringTable.Get(136954))
                    {
                        // Reason is copied verbatim. An empty Data string is stored as empty here,
                        // unlike the JSON branch, which skips empty input.
                        target.Reason = record.Data;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is written to the application log before it leaves the method. The
                // error is recorded even if the caller handles it quietly.
                AppLogging.AppLog.GetLogParent().Print.Error(ex);
                // A bare throw rethrows the same exception object with its original stack trace.
                // Writing throw ex would have reset that trace.
                throw;
            }
        }

        /// <summary>
        /// ApplyPrimary and ApplySecondary have the same shape. Each looks for one ConfigKey entry
        /// in fileList and hands the key together with its stored value to LoadFile.
        /// </summary>
        [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
        ]
        private void ApplyPrimary()
        {
            // The lookup is guarded by ContainsKey, so nothing is loaded and no error is raised
            // when no primary entry was registered. The key is looked up twice: once to test it
            // and once to read the value.
            if (fileList.ContainsKey(ConfigKey.Primary))
            {
                LoadFile(ConfigKey.Primary,
                    fileList[ConfigKey.Primary]);
            }
        }

        [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
        ]
        private void ApplySecondary()
        {
            // This branch works like the primary one but for the secondary entry. The two methods
            // don't depend on each other, so either one can run without the other.
            if (fileList.ContainsKey(ConfigKey.Secondary))
            {
                LoadFile(ConfigKey.Secondary,
                    fileList[ConfigKey.Secondary]);
            }
        }

        #region 清理历史

        private sealed partial class CleanupContext
        {

            /// <summary>
            /// Owner gives every delete method access to the importer's command object. Each method
            /// reads the IsCancel flag from it before doing any work.
            /// </summary>
            public SeniorTemplateImporter Owner;

            /// <summary>
            /// This connection is shared by every delete command built in this context. It must be
            /// set before any Delete method is called, because each one passes it straight to
            /// GetDeleteCommand.
            /// </summary>
            public DbConnection aConn;

            /// <summary>
            /// Each Delete method follows the same three steps: return at once if cancelled, ask
            /// the table's DAL object for a delete command on aConn with null as the second
            /// argument, then run that command through the same DAL object.
            /// </summary>
            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeletePlan()
            {
                // Cancellation is checked only at entry. A cancel raised while a delete is running
                // does not stop that delete, but it makes each later Delete call return without
                // touching its table.
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // Building and running the command are two separate steps on the plan DAL. The
                // command is tied to the shared connection rather than one the DAL opens itself.
                DbCommand command = Factory.DalFactory.EditorDB.Plan.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.Plan.ExecuteNonQuery(command);
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteGroup()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // Like DeletePlan, the group delete is built on aConn and run through the Group
                // DAL object.
                DbCommand command = Factory.DalFactory.EditorDB.Group.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.Group.ExecuteNonQuery(command);
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteKeyword()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // The keyword table is cleared the same way: the Keyword DAL's command on the
                // shared connection, run through that same DAL.
                DbCommand command = Factory.DalFactory.EditorDB.Keyword.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.Keyword.ExecuteNonQuery(command);
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteIdea()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // The idea table's delete is skipped entirely once IsCancel is set.
                DbCommand command = Factory.DalFactory.EditorDB.Idea.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.Idea.ExecuteNonQuery(command);
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteAndroid()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // The Android table is cleared through its own DAL object. The Senior Android
                // tables further down each have their own method.
                DbCommand command = Factory.DalFactory.EditorDB.Android.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.Android.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteIos()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // The iOS delete uses the Ios DAL. SeniorIos and SeniorIosMulti are cleared by
                // separate methods later in this class.
                DbCommand command = Factory.DalFactory.EditorDB.Ios.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.Ios.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeletePhone()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // The phone table's delete runs through the Phone DAL on the shared connection.
                DbCommand command = Factory.DalFactory.EditorDB.Phone.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.Phone.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSublink()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // Sublink rows are removed through the Sublink DAL's delete command.
                DbCommand command = Factory.DalFactory.EditorDB.Sublink.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.Sublink.ExecuteNonQuery(command);
               
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteHighlight()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // The highlight delete follows the same check, build and run pattern.
                DbCommand command = Factory.DalFactory.EditorDB.Highlight.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.Highlight.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorCss()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // From here on, each method targets one Senior* DAL object. Each is its own call,
                // so a caller can run any subset in any order.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorCss.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorCss.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorAndroid()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // The SeniorAndroid delete is independent of SeniorAndroidMulti and
                // SeniorAndroidDetail, which have their own methods below.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorAndroid.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorAndroid.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorImgLink()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorImgLink rows are removed with that DAL's command on aConn.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorImgLink.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorImgLink.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorGolden()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorGolden is cleared the same way, and it returns early when cancelled.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorGolden.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorGolden.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorAndroidMulti()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorAndroidMulti is cleared separately from the plain SeniorAndroid table.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorAndroidMulti.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorAndroidMulti.ExecuteNonQuery(command);
               
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorBooth()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorBooth's delete command is built and run through its own DAL.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorBooth.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorBooth.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorBanner()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorBanner follows the same pattern on the shared connection.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorBanner.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorBanner.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorBooking()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorBooking rows are deleted through the SeniorBooking DAL.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorBooking.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorBooking.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorDetail()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorDetail is a separate table from the Android and iOS detail tables cleared
                // further down.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorDetail.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorDetail.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorIos()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorIos is cleared here. The multi variant is handled by the next method.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorIos.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorIos.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorIosMulti()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorIosMulti appears to be the store for the kind of model ApplyRecords fills.
                // This method only deletes rows and never reads them.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorIosMulti.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorIosMulti.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorHunter()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorHunter's delete runs through that DAL after the cancel check.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorHunter.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorHunter.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorIndustryAdvancedStyle()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorIndustryAdvancedStyle is cleared with its own DAL's delete command.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorIndustryAdvancedStyle.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorIndustryAdvancedStyle.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorPanorama()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorPanorama rows are removed on aConn.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorPanorama.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorPanorama.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorHolography()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorHolography follows the same check, build and run sequence.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorHolography.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorHolography.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorCard()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorCard is cleared through the SeniorCard DAL.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorCard.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorCard.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorHotspotGuide()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorHotspotGuide's delete command is built and executed in the usual two
                // steps.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorHotspotGuide.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorHotspotGuide.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorGoodsWindow()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorGoodsWindow is cleared separately from the two goods-card tables at the
                // end.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorGoodsWindow.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorGoodsWindow.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorArticleDetail()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorArticleDetail rows are deleted through their own DAL object.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorArticleDetail.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorArticleDetail.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorAndroidDetail()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorAndroidDetail is cleared apart from SeniorAndroid and SeniorAndroidMulti.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorAndroidDetail.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorAndroidDetail.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorIosDetail()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorIosDetail has its own method, separate from the other iOS tables.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorIosDetail.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorIosDetail.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorHeaderAtlas()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorHeaderAtlas is cleared with that DAL's command on the shared connection.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorHeaderAtlas.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorHeaderAtlas.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorGoodsCardSubChain()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // SeniorGoodsCardSubChain and SeniorGoodsCardSlogan are two separate tables, each
                // cleared by its own method.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorGoodsCardSubChain.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorGoodsCardSubChain.ExecuteNonQuery(command);
                
            }

            [
        System.Runtime.CompilerServices.
        MethodImpl(
        System.Runtime.CompilerServices.
        MethodImplOptions.
        NoInlining)
            ]
            internal void DeleteSeniorGoodsCardSlogan()
            {
                if (Owner.command.IsCancel)
                {
                    return;
                }

                // The slogan table's delete is the last method in the class. As with all the
                // others, any exception from building or running the command propagates to the
                // caller unhandled.
                DbCommand command = Factory.DalFactory.EditorDB.SeniorGoodsCardSlogan.GetDeleteCommand(aConn, null);
                Factory.DalFactory.EditorDB.SeniorGoodsCardSlogan.ExecuteNonQuery(command);
                
                #endregion
            }
        }
    }
}
