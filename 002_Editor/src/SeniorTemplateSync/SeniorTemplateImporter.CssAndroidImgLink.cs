/*
 * Builds senior-style creative records (Css, Android, ImgLink and Golden) from imported field
 * lists and inserts them into the editor database. Each Fill method walks the fields of a
 * RecordSource and matches each field's content key against ModelParamName values. It then copies
 * or parses the text into the model, and the Template_Create field carries a JSON body that is
 * spread over several properties. Each Save method creates a model, applies add-time defaults tied
 * to this.command.Key, fills it, resolves plan and group UUIDs from planCache and groupCache, and
 * runs a per-type insert command kept in insertCommands. Fill methods log and rethrow, while Save
 * methods log and return false, so a bad record ends as a false result rather than an exception.
 */
using System;
using System.Data.Common;

using Editor.DalInterface.Basic;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;

using Pro.Common;

using AppLogging;
using Editor.BLL.EditorDB;
using DalFactory = Editor.BLL.Factory.DalFactory;
using Editor.Domain.Template.Model;

namespace SeniorTemplateSync
{
    internal partial class SeniorTemplateImporter
    {
        // 取子节点数据
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillSeniorCss(MSeniorCss pData, RecordSource pDirData)
        {
            // A failure on any field is logged and passed on, so the caller does not go on with
            // an entry that is only partly filled.
            try
            {
                // Fields are applied in the order GetFields returns them. If a key appears twice,
                // the later value overwrites the earlier one, and a key with no matching case is
                // ignored.
                foreach (App.Content.ContentItem colVal in pDirData.GetFields())
                {
                    switch (colVal.GetContent())
                    {
                        case ModelParamName.PlanID:
                            pData.PlanID = MyConvert.ToLong(colVal.Data); break;
                        case ModelParamName.GroupID:
                            pData.GroupID = MyConvert.ToLong(colVal.Data); break;
                        case ModelParamName.ID:
                            pData.ID = MyConvert.ToLong(colVal.Data); break;
                        case ModelParamName.Template_Create:
                            // An empty or null JSON body leaves every template property as it was,
                            // so values set before this method runs are kept.
                            if (string.IsNullOrEmpty(colVal.Data))
                                break;
                            // One JSON object fills seven properties. A null result from
                            // Deserialize is skipped the same way as an empty string.
                            Template_SeniorCss css = MyJson.Deserialize<Template_SeniorCss>(colVal.Data);
                            if (css == null)
                                break;
                            pData.Desc1Text = css.desc1_text;
                            pData.Desc2Text = css.desc2_text;
                            pData.Desc3Text = css.desc3_text;
                            pData.PicImg = css.pic_img;
                            pData.ShowUrl = css.show_url;
                            pData.TargetUrl = css.target_url;
                            pData.Title = css.title;
                            break;
                        case ModelParamName.ImageLibRelations:
                            pData.ImageLibRelations = colVal.Data; break;
                        case ModelParamName.AppLibRelations:
                            pData.AppLibRelations = colVal.Data; break;
                        case ModelParamName.PhoneLibRelations:
                            pData.PhoneLibRelations = colVal.Data; break;
                        case ModelParamName.Pause:
                            EPause pause;
                            // Pause changes only when parsing succeeds. On failure the earlier
                            // value stays, so unreadable text does not reset it.
                            if (!enumParser.ParsePause(colVal.Data, out pause))
                                break;
                            pData.Pause = pause;
                            break;
                        case ModelParamName.OnlineStatus:
                            EOnlineStatus online_status;
                            // EDataType.SeniorCss is passed in so the status text is read for this
                            // data type. On failure the property is left unchanged.
                            if (!enumParser.TryGetOnlineStatus(EDataType.SeniorCss, colVal.Data, out online_status))
                                break;
                            pData.OnlineStatus = online_status;
                            break;
                        case ModelParamName.Reason:
                            pData.Reason = colVal.Data; break;
                    }
                }
            }
            catch (Exception x)
            {
                AppLog.GetLogParent().Print.Error(x);
                throw;
            }
        }

        // 取子节点数据
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillSeniorAndroid(MSeniorAndroid pData, RecordSource pDirData)
        {
            try
            {
                // Same field-matching loop as FillSeniorCss, writing to the Android model. Keys
                // with no case here are ignored.
                foreach (App.Content.ContentItem colVal in pDirData.GetFields())
                {
                    switch (colVal.GetContent())
                    {
                        case ModelParamName.PlanID:
                            // The PlanID and GroupID filled here are the keys SaveSeniorAndroid2
                            // later looks up in planCache and groupCache.
                            pData.PlanID = MyConvert.ToLong(colVal.Data); break;
                        case ModelParamName.GroupID:
                            pData.GroupID = MyConvert.ToLong(colVal.Data); break;
                        case ModelParamName.ID:
                            pData.ID = MyConvert.ToLong(colVal.Data); break;
                        case ModelParamName.Template_Create:
                            if (string.IsNullOrEmpty(colVal.Data))
                                break;
                            Template_SeniorAndroid android = MyJson.Deserialize<Template_SeniorAndroid>(colVal.Data);
                            if (android == null)
                                break;
                            pData.AndroiddownloadUrl = android.androiddownload_url;
                            pData.AppdescText = android.appdesc_text;
                            pData.AppnameH1 = android.appname_h1;
                            // Package name and version turn null into an empty string. The other
                            // template properties keep whatever null the JSON gives them.
                            pData.PackageNameH1 = android.package_name_h1 ?? string.Empty;
                            pData.PackageVersionH1 = android.package_version_h1 ?? string.Empty;
                            pData.PicImg = android.pic_img;
                            pData.ShowUrl = android.show_url;
                            pData.TargetUrl = android.target_url;
                            pData.Title = android.title;
                            break;
                        case ModelParamName.ImageLibRelations:
                            pData.ImageLibRelations = colVal.Data; break;
                        case ModelParamName.AppLibRelations:
                            pData.AppLibRelations = colVal.Data; break;
                        case ModelParamName.PhoneLibRelations:
                            pData.PhoneLibRelations = colVal.Data; break;
                        case ModelParamName.Pause:
                            EPause pause;
                            if (!enumParser.ParsePause(colVal.Data, out pause))
                                break;
                            pData.Pause = pause;
                            break;
                        case ModelParamName.OnlineStatus:
                            EOnlineStatus online_status;
                            // SeniorAndroid is passed here so the online status is read for this
                            // data type rather than for Css.
                            if (!enumParser.TryGetOnlineStatus(EDataType.SeniorAndroid, colVal.Data, out online_status))
                                break;
                            pData.OnlineStatus = online_status;
                            break;
                        case ModelParamName.Reason:
                            pData.Reason = colVal.Data; break;
                    }
                }
            }
            catch (Exception x)
            {
                // Rethrowing lets SaveSeniorAndroid2 catch the same error, log it a second time,
                // and return false.
                AppLog.GetLogParent().Print.Error(x);
                throw;
            }
        }

        // 从子节点新增
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveSeniorAndroid2(RecordSource pDirData, DbConnection db)
        {
            try
            {
                // Defaults are applied before the fields, so any field present in the record
                // overrides them. Filling must come before the cache checks because PlanID and
                // GroupID come from the fields.
                MSeniorAndroid pData = new MSeniorAndroid();
                BSeniorAndroid.SetAddDefault(this.command.Key, pData);
                this.FillSeniorAndroid(pData, pDirData);
                // A record whose plan or group is not cached is skipped with no insert and no
                // progress call, yet still returns true. For example, a record with PlanID 12
                // returns true at once when planCache has no key 12.
                if (!this.planCache.ContainsKey(pData.PlanID))
                    return true;
                if (!this.groupCache.ContainsKey(pData.GroupID))
                    return true;
                // Cache values are cast to MPlan and MGroup. A value of another type throws, and
                // the catch below turns that into false.
                pData.PlanUUID = ((MPlan)this.planCache[pData.PlanID]).UUID;
                pData.GroupUUID = ((MGroup)this.groupCache[pData.GroupID]).UUID;

                // 新增备用属性值
                pData.Tag = ETagType.Default;
                // These run after every field, Tag included, has its final value, and before any
                // parameter is bound.
                BSeniorAndroid.UpdateRepeat(pData);
                BSeniorAndroid.UpdateBak(pData);

                DbCommand pCommand = null;
                // One insert command per data type is built on first use and stored in
                // insertCommands. Later calls reuse it, so the db passed on those calls is not
                // used to build a new command.
                if (insertCommands.ContainsKey(EDataType.SeniorAndroid))
                {
                    pCommand = insertCommands[EDataType.SeniorAndroid];
                }
                else
                {
                    pCommand = DalFactory.EditorDB.SeniorAndroid.GetInsertCommand(db);
                    insertCommands[EDataType.SeniorAndroid] = pCommand;
                }

                // Binding happens on every call because the same command object is shared by all
                // records of this type.
                DalFactory.EditorDB.SeniorAndroid.SetParameter(pCommand, pData);
                DalFactory.EditorDB.SeniorAndroid.ExecuteNonQuery(pCommand);
                // this.processedCount and this.totalCount are passed exactly as they are. This method
                // never changes them, so any counting happens elsewhere.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorAndroid);
                return true;
            }
            catch (Exception x)
            {
                // Any failure, including one rethrown from FillSeniorAndroid, a bad cast or a
                // failed insert, is logged and turned into a false result instead of an exception.
                AppLog.GetLogParent().Print.Error(x);
                return false;
            }
        }

        // 取子节点数据
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillSeniorImgLink(MSeniorImgLink pData, RecordSource pDirData)
        {
            try
            {
                // Same loop as the other Fill methods. Unknown keys are ignored, and a repeated
                // key leaves its last value.
                foreach (App.Content.ContentItem colVal in pDirData.GetFields())
                {
                    switch (colVal.GetContent())
                    {
                        case ModelParamName.PlanID:
                            pData.PlanID = MyConvert.ToLong(colVal.Data); break;
                        case ModelParamName.GroupID:
                            pData.GroupID = MyConvert.ToLong(colVal.Data); break;
                        case ModelParamName.ID:
                            pData.ID = MyConvert.ToLong(colVal.Data); break;
                        case ModelParamName.Template_Create:
                            if (string.IsNullOrEmpty(colVal.Data))
                                break;
                            // The ImgLink template fills nine properties, including two pairs of
                            // subpath text and url. Numbered JSON fields map to the properties
                            // with the same number.
                            Template_SeniorImgLink imgLink = MyJson.Deserialize<Template_SeniorImgLink>(colVal.Data);
                            if (imgLink == null)
                                break;
                            pData.Title = imgLink.title;
                            pData.DescText = imgLink.desc_text;
                            pData.PicImg = imgLink.pic_img;
                            pData.ShowUrl = imgLink.show_url;
                            pData.TargetUrl = imgLink.target_url;
                            pData.SubpathText1 = imgLink.subpath_text_1;
                            pData.SubpathText2 = imgLink.subpath_text_2;
                            pData.SubpathUrl1 = imgLink.subpath_url_1;
                            pData.SubpathUrl2 = imgLink.subpath_url_2;
                            break;
                        case ModelParamName.ImageLibRelations:
                            pData.ImageLibRelations = colVal.Data; break;
                        case ModelParamName.AppLibRelations:
                            pData.AppLibRelations = colVal.Data; break;
                        case ModelParamName.PhoneLibRelations:
                            pData.PhoneLibRelations = colVal.Data; break;
                        case ModelParamName.Pause:
                            EPause pause;
                            if (!enumParser.ParsePause(colVal.Data, out pause))
                                break;
                            pData.Pause = pause;
                            break;
                        case ModelParamName.OnlineStatus:
                            EOnlineStatus online_status;
                            // SeniorImgLink is passed so the status text is read for this data
                            // type.
                            if (!enumParser.TryGetOnlineStatus(EDataType.SeniorImgLink, colVal.Data, out online_status))
                                break;
                            pData.OnlineStatus = online_status;
                            break;
                        case ModelParamName.Reason:
                            pData.Reason = colVal.Data; break;
                    }
                }
            }
            catch (Exception x)
            {
                AppLog.GetLogParent().Print.Error(x);
                throw;
            }
        }

        // 从子节点新增
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveSeniorImgLink(RecordSource pDirData, DbConnection db)
        {
            try
            {
                // Same sequence as SaveSeniorAndroid2: defaults, fill, cache checks, UUIDs, repeat
                // and backup updates, cached insert, then progress.
                MSeniorImgLink pData = new MSeniorImgLink();
                BSeniorImgLink.SetAddDefault(this.command.Key, pData);
                this.FillSeniorImgLink(pData, pDirData);
                // A missing plan or group ends the record here with true and nothing inserted.
                if (!this.planCache.ContainsKey(pData.PlanID))
                    return true;
                if (!this.groupCache.ContainsKey(pData.GroupID))
                    return true;
                pData.PlanUUID = ((MPlan)this.planCache[pData.PlanID]).UUID;
                pData.GroupUUID = ((MGroup)this.groupCache[pData.GroupID]).UUID;

                // 新增备用属性值
                pData.Tag = ETagType.Default;
                BSeniorImgLink.UpdateRepeat(pData);
                BSeniorImgLink.UpdateBak(pData);

                // The cache key is EDataType.SeniorImgLink, so this insert never shares a command
                // with the Android or Golden inserts.
                DbCommand pCommand = null;
                if (insertCommands.ContainsKey(EDataType.SeniorImgLink))
                {
                    pCommand = insertCommands[EDataType.SeniorImgLink];
                }
                else
                {
                    pCommand = DalFactory.EditorDB.SeniorImgLink.GetInsertCommand(db);
                    insertCommands[EDataType.SeniorImgLink] = pCommand;
                }

                DalFactory.EditorDB.SeniorImgLink.SetParameter(pCommand, pData);
                DalFactory.EditorDB.SeniorImgLink.ExecuteNonQuery(pCommand);
                // Progress is reported only after the insert has run without throwing.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorImgLink);
                return true;
            }
            catch (Exception x)
            {
                AppLog.GetLogParent().Print.Error(x);
                return false;
            }
        }

        // 从子节点新增
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool SaveSeniorGolden(RecordSource pDirData, DbConnection db)
        {
            try
            {
                // Golden uses SetAddDefaultBase and ApplySeniorGoldenFields in place of the
                // SetAddDefault and Fill pair of the other types. The order is the same: defaults
                // first, fields second.
                MSeniorGolden pData = new MSeniorGolden();
                BSeniorGolden.SetAddDefaultBase(this.command.Key, pData);
                this.ApplySeniorGoldenFields(pData, pDirData);
                // As in the other Save methods, an uncached plan or group gives true with no
                // insert.
                if (!this.planCache.ContainsKey(pData.PlanID))
                    return true;
                if (!this.groupCache.ContainsKey(pData.GroupID))
                    return true;
                pData.PlanUUID = ((MPlan)this.planCache[pData.PlanID]).UUID;
                pData.GroupUUID = ((MGroup)this.groupCache[pData.GroupID]).UUID;

                // 新增备用属性值
                pData.Tag = ETagType.Default;
                // Repeat and backup values are updated after Tag is set and before the parameters
                // are bound.
                BSeniorGolden.UpdateRepeat(pData);
                BSeniorGolden.UpdateBak(pData);

                DbCommand pCommand = null;
                // The Golden insert command is built once on first use and reused for every later
                // Golden record.
                if (insertCommands.ContainsKey(EDataType.SeniorGolden))
                {
                    pCommand = insertCommands[EDataType.SeniorGolden];
                }
                else
                {
                    pCommand = DalFactory.EditorDB.SeniorGolden.GetInsertCommand(db);
                    insertCommands[EDataType.SeniorGolden] = pCommand;
                }

                DalFactory.EditorDB.SeniorGolden.SetParameter(pCommand, pData);
                DalFactory.EditorDB.SeniorGolden.ExecuteNonQuery(pCommand);
                // Reached only when the insert succeeded. Skipped records never report progress.
                this.progress(this.processedCount, this.totalCount, EDataType.SeniorGolden);
                return true;
            }
            catch (Exception x)
            {
                // Errors from field filling, the casts or the insert all end here as false.
                AppLog.GetLogParent().Print.Error(x);
                return false;
            }
        }
    }
}
