/*
 * Fills and stores senior template records of three kinds (golden, Android multi and booth), read
 * from a RecordSource. Each Apply…Fields method walks the source's fields, matches each one by its
 * exact key, and copies the value onto the model, or the values parsed out of the template JSON.
 * SaveSeniorAndroidMulti and SaveSeniorBooth set defaults and then apply the fields. They then
 * look the plan and group IDs up in planCache and groupCache to attach their UUIDs, run the
 * business-layer repeat and backup updates, and insert the row through an insert command cached
 * per data type in insertCommands. Records whose plan or group is not cached are skipped but still
 * reported as success, and any failure is logged and turns into a false result.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data.Common;
using System.Data.SQLite;
using System.Collections.Concurrent;

using Pro.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Common;
using Editor.Domain.Template;
using Editor.Domain.Template.Model;
using Editor.BLL.EditorDB;
using Editor.BLL.Factory;
using AppLogging;
using Privonex.MainSDK.V2;

using Privonex.Loginapi;


namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateImporter
    {
        /// <summary>
        /// Copies a source record's fields onto a golden model, which is accessed as
        /// JW_SeniorGolden throughout. Keys are compared exactly and case-sensitively, and keys not
        /// listed here are ignored. If a key appears twice, the later value wins. A field whose
        /// value cannot be used, such as empty template JSON or an unparsable pause, is skipped, so
        /// the model keeps the value it had before.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplySeniorGoldenFields(MSeniorGolden aModel, RecordSource aSource)
        {
            try
            {
                foreach (App.Content.ContentItem Val in aSource.GetFields())
                {
                    // ID, group_id and the plan key go through MyConvert.ToLong. The save step
                    // later looks up the group and plan IDs in its caches.
                    if (Val.GetContent() == "ID")
                    {
                        ((JW_SeniorGolden)aModel).ID = Pro.Common.MyConvert.ToLong(Val.Data);
                    }
                    else if (Val.GetContent() == "group_id")
                    {
                        ((JW_SeniorGolden)aModel).GroupID = MyConvert.ToLong(Val.Data);
                    }
                    else if (Val.GetContent() == StringTable.StringTable.DPeb7QN7b9O(117934))
                    {
                        ((JW_SeniorGolden)aModel).PlanID = MyConvert.ToLong(Val.Data);
                    }

                    //////// 原始数据类型

                    else if (Val.GetContent() == "app_lib_relations")
                    {
                        ((JW_SeniorGolden)aModel).AppLibRelations = Val.Data;
                    }
                    else if (Val.GetContent() == "image_lib_relations")
                    {
                        ((JW_SeniorGolden)aModel).ImageLibRelations = Val.Data;
                    }
                    else if (Val.GetContent() == "phone_lib_relations")
                    {
                        ((JW_SeniorGolden)aModel).PhoneLibRelations = Val.Data;
                    }

                    else if (Val.GetContent() == "template_data_json")
                    {
                        // Null or empty JSON leaves every template-derived property untouched
                        // rather than clearing it.
                        if (string.IsNullOrEmpty(Val.Data))
                        {
                            continue;
                        }
                        // The JSON is mapped property by property below, with no null check,
                        // unlike the package fields of the Android multi model.
                        Template_SeniorGolden tModel = MyJson.Deserialize<Template_SeniorGolden>(Val.Data);
                        // A null result from deserialization is treated the same as empty input.
                        if (tModel == null)
                        {
                            continue;
                        }
                        ((JW_SeniorGolden)aModel).DescText = tModel.desc_text;
                        ((JW_SeniorGolden)aModel).H11 = tModel.h1_1;
                        ((JW_SeniorGolden)aModel).H12 = tModel.h1_2;
                        ((JW_SeniorGolden)aModel).H13 = tModel.h1_3;
                        ((JW_SeniorGolden)aModel).PicImg = tModel.pic_img;
                        ((JW_SeniorGolden)aModel).ShowUrl = tModel.show_url;
                        ((JW_SeniorGolden)aModel).SubpathText11 = tModel.subpath_text_1_1;
                        ((JW_SeniorGolden)aModel).SubpathText12 = tModel.subpath_text_1_2;
                        ((JW_SeniorGolden)aModel).SubpathText13 = tModel.subpath_text_1_3;
                        ((JW_SeniorGolden)aModel).SubpathText21 = tModel.subpath_text_2_1;
                        ((JW_SeniorGolden)aModel).SubpathText22 = tModel.subpath_text_2_2;
                        ((JW_SeniorGolden)aModel).SubpathText23 = tModel.subpath_text_2_3;
                        ((JW_SeniorGolden)aModel).SubpathText31 = tModel.subpath_text_3_1;
                        ((JW_SeniorGolden)aModel).SubpathText32 = tModel.subpath_text_3_2;
                        ((JW_SeniorGolden)aModel).SubpathText33 = tModel.subpath_text_3_3;
                        ((JW_SeniorGolden)aModel).SubpathUrl11 = tModel.subpath_url_1_1;
                        ((JW_SeniorGolden)aModel).SubpathUrl12 = tModel.subpath_url_1_2;
                        ((JW_SeniorGolden)aModel).SubpathUrl13 = tModel.subpath_url_1_3;
                        ((JW_SeniorGolden)aModel).SubpathUrl21 = tModel.subpath_url_2_1;
                        ((JW_SeniorGolden)aModel).SubpathUrl22 = tModel.subpath_url_2_2;
                        ((JW_SeniorGolden)aModel).SubpathUrl23 = tModel.subpath_url_2_3;
                        ((JW_SeniorGolden)aModel).SubpathUrl31 = tModel.subpath_url_3_1;
                        ((JW_SeniorGolden)aModel).SubpathUrl32 = tModel.subpath_url_3_2;
                        ((JW_SeniorGolden)aModel).SubpathUrl33 = tModel.subpath_url_3_3;
                        ((JW_SeniorGolden)aModel).TargetUrl = tModel.target_url;
                        ((JW_SeniorGolden)aModel).Title = tModel.title;
                    }

                    else if (Val.GetContent() == "pause")
                    {

                        EPause tPause;
                        // ParsePause reports failure through its return value. On failure the
                        // pause keeps its earlier value instead of being reset.
                        if (!enumParser.ParsePause(Val.Data, out tPause))
                        {
                            continue;
                        }
                        ((JW_SeniorGolden)aModel).Pause = tPause;

                    }
                    else if (Val.GetContent() == "online_status")
                    {
                        EOnlineStatus tOnlineStatus;
                        // The online status parser is given the data type, here SeniorGolden,
                        // together with the raw text, and a failed parse leaves the status
                        // unchanged.
                        if (!enumParser.TryGetOnlineStatus(EDataType.SeniorGolden, Val.Data, out tOnlineStatus))
                        {
                            continue;
                        }
                        ((JW_SeniorGolden)aModel).OnlineStatus = tOnlineStatus;
                    }
                    else if (Val.GetContent() == "reason")
                    {
                        ((JW_SeniorGolden)aModel).Reason = Val.Data;
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged and passed on, so the caller does not save the partly filled
                // model.
                AppLog.GetLogParent().Print.Error(ex);
                // throw; keeps the original stack trace while passing the exception on to the
                // caller.
                throw;
            }
        }


        /// <summary>
        /// Builds one Android multi row from the source and inserts it. It returns true when the
        /// row is inserted and also when it is skipped for an unknown plan or group. It returns
        /// false only when an exception is caught, including one passed on by
        /// ApplySeniorAndroidMultiFields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Boolean SaveSeniorAndroidMulti(RecordSource aSource, DbConnection aConnection)
        {
            try
            {
                // A fresh model is created for each record, so no values carry over from the
                // previous row.
                MSeniorAndroidMulti tSeniorModel = new MSeniorAndroidMulti();
                // Defaults are set before the fields are applied, so any key absent from the
                // source keeps its default value.
                BSeniorAndroidMulti.SetAddDefaultBase(this.command.Key, tSeniorModel);
                ApplySeniorAndroidMultiFields(tSeniorModel, aSource);
                // Example: a record with plan id 5 and group_id 12 is saved only if planCache
                // holds 5 and groupCache holds 12. If either is missing, the method returns true
                // without writing anything, so skipped rows do not count as failures.
                if (this.planCache.ContainsKey(tSeniorModel.PlanID) == false)
                {
                    return true;
                }
                if (this.groupCache.ContainsKey(tSeniorModel.GroupID) == false)
                {
                    return true;
                }
                // The cached entries supply the UUIDs, and the numeric IDs read from the source
                // stay on the model as well.
                tSeniorModel.PlanUUID = this.planCache[tSeniorModel.PlanID].UUID;
                tSeniorModel.GroupUUID = this.groupCache[tSeniorModel.GroupID].UUID;
                // Tag is set to Default for every imported row, whatever the defaults put there.
                tSeniorModel.Tag = ETagType.Default;

                ////// 数据操作
                BSeniorAndroidMulti.UpdateRepeat(tSeniorModel);

                ////// 备份数据库
                BSeniorAndroidMulti.UpdateBak(tSeniorModel);

                ////// 数据库
                DbCommand tCmd = null;
                // One insert command per data type is created on first use and kept in
                // insertCommands, and later rows reuse it and only change its parameters. The
                // command is built on the connection passed in that first call, and later calls
                // use it whatever connection they pass.
                if (insertCommands.ContainsKey(EDataType.SeniorAndroidMulti) == true)
                {
                    tCmd = insertCommands[EDataType.SeniorAndroidMulti];
                }
                else
                {
                    tCmd = DalFactory.EditorDB.SeniorAndroidMulti.GetInsertCommand(aConnection);
                    insertCommands[EDataType.SeniorAndroidMulti] = tCmd;
                }

                // Parameters must be set from the current model before ExecuteNonQuery, because
                // the shared command still carries the previous row's values.
                DalFactory.EditorDB.SeniorAndroidMulti.SetParameter(tCmd, tSeniorModel);
                DalFactory.EditorDB.SeniorAndroidMulti.ExecuteNonQuery(tCmd);


                // processedCount and totalCount are passed as they stand, and this method changes
                // neither of them.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorAndroidMulti);
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, whether from field parsing, the business layer or the insert, is
                // logged and reported to the caller only as false.
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }




        /// <summary>
        /// Copies source fields onto an Android multi model, using the same key matching and skip
        /// rules as the golden copier but with no cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplySeniorAndroidMultiFields(MSeniorAndroidMulti aModel, RecordSource aSource)
        {
            try
            {
                foreach (App.Content.ContentItem Val in aSource.GetFields())
                {
                    if (Val.GetContent() == "ID")
                    {
                        aModel.ID = Pro.Common.MyConvert.ToLong(Val.Data);
                    }
                    else if (Val.GetContent() == "group_id")
                    {
                        aModel.GroupID = MyConvert.ToLong(Val.Data);
                    }
                    else if (Val.GetContent() == StringTable.StringTable.DPeb7QN7b9O(117934))
                    {
                        aModel.PlanID = MyConvert.ToLong(Val.Data);
                    }

                    //////// 原始数据类型

                    else if (Val.GetContent() == "app_lib_relations")
                    {
                        aModel.AppLibRelations = Val.Data;
                    }
                    else if (Val.GetContent() == "image_lib_relations")
                    {
                        aModel.ImageLibRelations = Val.Data;
                    }
                    else if (Val.GetContent() == "phone_lib_relations")
                    {
                        aModel.PhoneLibRelations = Val.Data;
                    }

                    else if (Val.GetContent() == "template_data_json")
                    {
                        // As with the golden model, null or empty JSON leaves all template-derived
                        // properties at their defaults.
                        if (string.IsNullOrEmpty(Val.Data))
                        {
                            continue;
                        }
                        // A null deserialization result is skipped in the same way as empty text.
                        Template_SeniorAndroidMulti tModel = MyJson.Deserialize<Template_SeniorAndroidMulti>(Val.Data);
                        if (tModel == null)
                        {
                            continue;
                        }
                        // The JSON holds three numbered app slots, each with a download URL, app
                        // name, package name, package version and picture.
                        aModel.AndroiddownloadUrl1 = tModel.androiddownload_url_1;
                        aModel.AndroiddownloadUrl2 = tModel.androiddownload_url_2;
                        aModel.AndroiddownloadUrl3 = tModel.androiddownload_url_3;

                        aModel.Appname1H1 = tModel.appname1_h1;
                        aModel.Appname2H1 = tModel.appname2_h1;
                        aModel.Appname3H1 = tModel.appname3_h1;

                        // Package names and versions are turned from null into empty strings,
                        // while the other JSON values, such as app names and URLs, are copied even
                        // when null.
                        aModel.PackageName1H1 = tModel.package_name1_h1==null?string.Empty: tModel.package_name1_h1;
                        aModel.PackageName2H1 = tModel.package_name2_h1 == null ? string.Empty : tModel.package_name2_h1;
                        aModel.PackageName3H1 = tModel.package_name3_h1 == null ? string.Empty : tModel.package_name3_h1;

                        aModel.PackageVersion1H1 = tModel.package_version1_h1 == null ? string.Empty : tModel.package_version1_h1;
                        aModel.PackageVersion2H1 = tModel.package_version2_h1 == null ? string.Empty : tModel.package_version2_h1;
                        aModel.PackageVersion3H1 = tModel.package_version3_h1 == null ? string.Empty : tModel.package_version3_h1;

                        aModel.Pic1Img = tModel.pic1_img;
                        aModel.Pic2Img = tModel.pic2_img;
                        aModel.Pic3Img = tModel.pic3_img;

                        aModel.ShowUrl = tModel.show_url;

                        aModel.TargetUrl = tModel.target_url;

                        aModel.Title = tModel.title;

                    }

                    else if (Val.GetContent() == "pause")
                    {

                        EPause tPause;
                        // If the pause text cannot be parsed, the default pause set earlier stays
                        // in place.
                        if (!enumParser.ParsePause(Val.Data, out tPause))
                        {
                            continue;
                        }
                        aModel.Pause = tPause;

                    }
                    else if (Val.GetContent() == "online_status")
                    {
                        EOnlineStatus tOnlineStatus;
                        // Online status is parsed for SeniorAndroidMulti here, and a failed parse
                        // leaves the default in place.
                        if (!enumParser.TryGetOnlineStatus(EDataType.SeniorAndroidMulti, Val.Data, out tOnlineStatus))
                        {
                            continue;
                        }
                        aModel.OnlineStatus = tOnlineStatus;
                    }
                    else if (Val.GetContent() == "reason")
                    {
                        aModel.Reason = Val.Data;
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors are logged and passed on here too, so a partly filled model is not
                // saved.
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }

        /// <summary>
        /// Follows the same flow as SaveSeniorAndroidMulti for booth rows, taking defaults from
        /// BSeniorBooth.SetAddDefault and keeping its own cached insert command under
        /// EDataType.SeniorBooth.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Boolean SaveSeniorBooth(RecordSource aSource, DbConnection aConnection)
        {
            try
            {
                // A new booth model is created for each record, so each row starts from its own
                // defaults.
                MSeniorBooth tSeniorModel = new MSeniorBooth();
                // Defaults come first, so keys missing from the record leave these values in
                // place.
                BSeniorBooth.SetAddDefault(this.command.Key, tSeniorModel);
                ApplySeniorBoothFields(tSeniorModel, aSource);
                // Rows whose plan or group ID has no cached entry are skipped and still reported
                // as true.
                if (this.planCache.ContainsKey(tSeniorModel.PlanID) == false)
                {
                    return true;
                }
                if (this.groupCache.ContainsKey(tSeniorModel.GroupID) == false)
                {
                    return true;
                }
                tSeniorModel.PlanUUID = this.planCache[tSeniorModel.PlanID].UUID;
                tSeniorModel.GroupUUID = this.groupCache[tSeniorModel.GroupID].UUID;
                tSeniorModel.Tag = ETagType.Default;

                ////// 数据操作
                BSeniorBooth.UpdateRepeat(tSeniorModel);

                ////// 备份数据库
                BSeniorBooth.UpdateBak(tSeniorModel);

                ////// 数据库
                DbCommand tCmd = null;
                // The booth insert command is kept under its own key, separate from the Android
                // multi one, so each type reuses a command matching its own columns.
                if (insertCommands.ContainsKey(EDataType.SeniorBooth) == true)
                {
                    tCmd = insertCommands[EDataType.SeniorBooth];
                }
                else
                {
                    tCmd = DalFactory.EditorDB.SeniorBooth.GetInsertCommand(aConnection);
                    insertCommands[EDataType.SeniorBooth] = tCmd;
                }

                DalFactory.EditorDB.SeniorBooth.SetParameter(tCmd, tSeniorModel);
                DalFactory.EditorDB.SeniorBooth.ExecuteNonQuery(tCmd);


                // Progress is reported only after a successful insert, and skipped rows return
                // before reaching this call.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorBooth);
                return true;
            }
            catch (Exception ex)
            {
                // Errors from the field copier, the business layer or the insert all end here and
                // turn into false.
                AppLog.GetLogParent().Print.Error(ex);
                return false;
            }
        }




        /// <summary>
        /// Booth version of the field copier, with the same keys and skip rules and a
        /// booth-specific set of template JSON properties.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplySeniorBoothFields(MSeniorBooth aModel, RecordSource aSource)
        {
            try
            {
                foreach (App.Content.ContentItem Val in aSource.GetFields())
                {
                    if (Val.GetContent() == "ID")
                    {
                        aModel.ID = Pro.Common.MyConvert.ToLong(Val.Data);
                    }
                    else if (Val.GetContent() == "group_id")
                    {
                        aModel.GroupID = MyConvert.ToLong(Val.Data);
                    }
                    else if (Val.GetContent() == StringTable.StringTable.DPeb7QN7b9O(117934))
                    {
                        aModel.PlanID = MyConvert.ToLong(Val.Data);
                    }

                    //////// 原始数据类型

                    else if (Val.GetContent() == "app_lib_relations")
                    {
                        aModel.AppLibRelations = Val.Data;
                    }
                    else if (Val.GetContent() == "image_lib_relations")
                    {
                        aModel.ImageLibRelations = Val.Data;
                    }
                    else if (Val.GetContent() == "phone_lib_relations")
                    {
                        aModel.PhoneLibRelations = Val.Data;
                    }

                    else if (Val.GetContent() == "template_data_json")
                    {
                        // Null or empty JSON text is skipped, leaving the booth's template
                        // properties at their defaults.
                        if (string.IsNullOrEmpty(Val.Data))
                        {
                            continue;
                        }
                        Template_SeniorBooth tModel = MyJson.Deserialize<Template_SeniorBooth>(Val.Data);
                        if (tModel == null)
                        {
                            continue;
                        }

                        // Unlike the Android multi copier, no null values are replaced here, and
                        // every JSON property is copied as deserialized.
                        aModel.Pic1Img = tModel.pic1_img;
                        aModel.Pic2Img = tModel.pic2_img;
                        aModel.Pic3Img = tModel.pic3_img;
                        aModel.ShowUrl = tModel.show_url;
                        aModel.SubpathText1 = tModel.subpath_text_1;
                        aModel.SubpathText2 = tModel.subpath_text_2;
                        aModel.SubpathText3 = tModel.subpath_text_3;
                        aModel.SubpathUrl1 = tModel.subpath_url_1;
                        aModel.SubpathUrl2 = tModel.subpath_url_2;
                        aModel.SubpathUrl3 = tModel.subpath_url_3;
                        aModel.TargetUrl = tModel.target_url;
                        aModel.Title = tModel.title;

                        // The three subpath headings come from JSON properties whose names begin
                        // with an underscore.
                        aModel.SubpathH11 = tModel._subpath_h1;
                        aModel.SubpathH12 = tModel._subpath_h2;
                        aModel.SubpathH13 = tModel._subpath_h3;

                    }

                    else if (Val.GetContent() == "pause")
                    {

                        EPause tPause;
                        // A pause value that cannot be parsed is skipped, keeping the default.
                        if (!enumParser.ParsePause(Val.Data, out tPause))
                        {
                            continue;
                        }
                        aModel.Pause = tPause;

                    }
                    else if (Val.GetContent() == "online_status")
                    {
                        EOnlineStatus tOnlineStatus;
                        // Online status is parsed for SeniorBooth here, and a failed parse keeps
                        // the earlier value.
                        if (!enumParser.TryGetOnlineStatus(EDataType.SeniorBooth, Val.Data, out tOnlineStatus))
                        {
                            continue;
                        }
                        aModel.OnlineStatus = tOnlineStatus;
                    }
                    else if (Val.GetContent() == "reason")
                    {
                        aModel.Reason = Val.Data;
                    }

                }
            }
            catch (Exception ex)
            {
                // A failure part way through is logged and passed on, so the model is not saved.
                AppLog.GetLogParent().Print.Error(ex);
                throw;
            }
        }

    }
}
