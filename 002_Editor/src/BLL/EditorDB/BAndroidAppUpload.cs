using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Privonex.shenmaapi;
using Privonex.shenmaapi.Api;
using Privonex.shenmaapi.Model;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.Template.Model;
using Editor.Domain.Common.Upload;
using Jw.Common;
using System.Text.RegularExpressions;
using Editor.BLL.Factory;
namespace Editor.BLL.EditorDB
{
    /// <summary>
    /// The only instance state is the regex used by GetErrorItemIndex, built when the instance is
    /// created.
    /// </summary>
    public class BAndroidAppUpload
    {
        #region 高阶应用
        #region 高阶应用-安卓模板
        #region 创意上传
        /// <summary>
        /// Builds the update for every single-app model and sends them together. A model whose
        /// builder fails is reported with code -3 and left out of the batch, while the other models
        /// still upload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Upload_SeniorAndroid_AddFun(TaskCommand aComm, List<MSeniorAndroid> aModels, EditAppModel aAppModel)
        {
            try
            {
                // A missing, cancelled or already completed command ends the call before any model
                // is read, so nothing is reported.
                if (aComm == null || aComm.IsCancel || aComm.IsComplate) return;
                var allAdds = new List<TemplateUploadUpdate>();
                foreach (var item in aModels)
                {
                    TemplateUploadUpdate aUpdateInfo = GetSeniorAndroidUpdateModel(item, aAppModel);
                    // The builder returns null only when it threw, so this branch marks a model
                    // whose data could not be turned into a creative.
                    if (aUpdateInfo == null)
                    {
                        // Code -3 identifies a build failure; the model's title and UUID let the
                        // user find the creative.
                        aComm.ReportMessage(new UploadWorkErrorItem { Code = -3, DataType = EDataType.SeniorAndroid.GetAttachBinderData(), Desc = DataTool.GetValueChild(), Name = item.Title, Uuid = item.UUID });
                    }
                    else
                    {
                        allAdds.Add(aUpdateInfo);//更新所有创意数据
                    }
                }
                // Called even when every model failed; with an empty list the worker returns
                // before contacting the service.
                UploadSeniorAndroidWork(aComm, EUploadDataType.SeniorAndroid, allAdds, aModels);
            }
            catch (Exception ex)
            {
                // Any exception here, for example a null model list reaching the foreach, is
                // logged with an empty message and the upload ends without a report.
                App.Logging.LogContext.GetLogger().Print.Error("", ex);
            }
        }

        #region
        /// <summary>
        /// Maps one single-app model onto a Creative: ids come from the model, the content JSON
        /// from GetTemplateUpdateJson, the image and phone relations from the backup JSON fields,
        /// and the pause flag from GetPause. The wrapper also carries plan and group ids and UUIDs
        /// so the worker can report each creative by UUID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TemplateUploadUpdate GetSeniorAndroidUpdateModel(MSeniorAndroid aData, EditAppModel mResult)
        {
            try
            {
                TemplateUploadUpdate result = new TemplateUploadUpdate();
                result.CreativeData = new Creative();
                result.CreativeData.adgroupId = aData.GroupID;
                
                result.CreativeData.creativeId = aData.ID;
                // App relations are sent only when the edited JSON differs from its backup;
                // otherwise appLibRelations stays unset on the creative.
                if (aData.AppLibRelations != aData.AppLibRelationsBak)
                {
                    // The edited value compared above is what gets deserialized here.
                    result.CreativeData.appLibRelations = JsonHelper.Deserialize<List<AppLibRelation>>(aData.AppLibRelations);
                }

                // Null when the content builder fails; the creative is still returned and goes
                // into the batch without content.
                result.CreativeData.creativeContent = GetTemplateUpdateJson(aData, mResult);
                // Fixed template id for this kind; UploadSeniorAndroidWork copies it to the whole
                // batch as creativeTemplateId.
                result.CreativeData.creativeTemplateId = 11L;
                // Unlike the app relations, the image and phone relations here are taken from the
                // backup fields, not from edited ones.
                result.CreativeData.imageLibRelations = JsonHelper.Deserialize<List<ImageLibRelation>>(aData.ImageLibRelationsBak);
                result.CreativeData.pause = GetPause(aData.Pause);
                result.CreativeData.phoneLibRelation = JsonHelper.Deserialize<List<PhoneLibRelation>>(aData.PhoneLibRelationsBak);
                // The ids and UUIDs below are used only on this side, to match service results and
                // to report errors.
                result.GroupID = aData.GroupID;
                result.GroupUUID = aData.GroupUUID;
                result.ID = aData.ID;
                result.PlanID = aData.PlanID;
                result.PlanUUID = aData.PlanUUID;
                result.UUID = aData.UUID;
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("生成回传数据时出错", ex);
                // Null tells the caller to report code -3 and drop this model from the batch.
                return null;
            }
        }
        /// <summary>
        /// 设置回传
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetTemplateUpdateJson(MSeniorAndroid aData, EditAppModel mResult)
        {
            // Builds the single-app template object and serializes it; a null model or any
            // exception yields null. Version, developer, privacy and permission links come from
            // mResult, so a null mResult throws and is caught here.
            try
            {
                if (aData != null)
                {
                    var temp_BothAnimationL = new Template_SeniorAndroid();
                    #region 原来的
                    temp_BothAnimationL.pic_img = aData.PicImgBak;	//应用icon
                    temp_BothAnimationL.androiddownload_url = aData.AndroiddownloadUrlBak;	//下载链接
                    temp_BothAnimationL.appname_h1 = aData.AppnameH1;	//应用名称
                    #endregion
                    // These are assigned after the backup values above, so the edited icon and
                    // download link are what get serialized, and the app name comes from the
                    // edited AppnameH1.
                    temp_BothAnimationL.pic_img = aData.PicImg;	//应用icon
                    temp_BothAnimationL.androiddownload_url = aData.AndroiddownloadUrl;	//下载链接
                    temp_BothAnimationL.package_version_h1 = mResult.Version;//版本
                    temp_BothAnimationL.developer_h1 = mResult.Developer;// 开发者信息
                    temp_BothAnimationL.privacy_policy_url = mResult.PrivacyUrl;  //具体隐私政策
                    temp_BothAnimationL.permission_url = mResult.PermissionUrl;  //权限信息
                    return Pro.Common.MyJson.SerializeObjectIgnoreNull(temp_BothAnimationL);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("设置回传", ex);
            }

            // Reached when aData is null or an exception was logged.
            return null;
        }
        #endregion
        #endregion
        #endregion
        #region 高阶应用-安卓详情模板
        #region 创意上传
        /// <summary>
        /// Same flow as Upload_SeniorAndroid_AddFun for detail-page models; errors are tagged
        /// SeniorAndroidDetail and the batch is sent as EUploadDataType.SeniorAndroidDetail.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Upload_SeniorAndroidDetail_AddFun(TaskCommand aComm, List<MSeniorAndroidDetail> aModels, EditAppModel aAppModel)
        {
            try
            {
                // Same guard as the other entry methods: no command, a cancel or completion means
                // nothing is built or sent.
                if (aComm == null || aComm.IsCancel || aComm.IsComplate) return;
                var allAdds = new List<TemplateUploadUpdate>();
                foreach (var item in aModels)
                {
                    TemplateUploadUpdate aUpdateInfo = GetMSeniorAndroidDetailUpdateModel(item, aAppModel);
                    if (aUpdateInfo == null)
                    {
                        aComm.ReportMessage(new UploadWorkErrorItem { Code = -3, DataType = EDataType.SeniorAndroidDetail.GetAttachBinderData(), Desc = DataTool.GetValueChild(), Name = item.Title, Uuid = item.UUID });
                    }
                    else
                    {
                        allAdds.Add(aUpdateInfo);//更新所有创意数据
                    }
                }
                UploadSeniorAndroidWork(aComm, EUploadDataType.SeniorAndroidDetail, allAdds, aModels);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("", ex);
            }
        }
        #region
        /// <summary>
        /// Builds the detail creative like GetSeniorAndroidUpdateModel, but with its own template
        /// id, no app relations, and empty image and phone relation lists instead of deserialized
        /// ones.
        /// </summary>
        private TemplateUploadUpdate GetMSeniorAndroidDetailUpdateModel(MSeniorAndroidDetail data, EditAppModel mResult)
        {
            try
            {
                TemplateUploadUpdate result = new TemplateUploadUpdate();
                result.CreativeData = new Creative();
                result.CreativeData.adgroupId = data.GroupID;
                result.CreativeData.creativeId = data.ID;
                result.CreativeData.creativeContent = GetAndroidDetailUpdateJson(data, mResult);
                result.CreativeData.creativeTemplateId = 131L;
                // Set to empty lists rather than left null.
                result.CreativeData.imageLibRelations = new List<ImageLibRelation>();
                result.CreativeData.pause = GetPause(data.Pause);
                result.CreativeData.phoneLibRelation = new List<PhoneLibRelation>();
                result.GroupID = data.GroupID;
                result.GroupUUID = data.GroupUUID;
                result.ID = data.ID;
                result.PlanID = data.PlanID;
                result.PlanUUID = data.PlanUUID;
                result.UUID = data.UUID;
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("生成回传数据时出错", ex);
                return null;
            }
        }
        /// <summary>
        /// 设置回传
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetAndroidDetailUpdateJson(MSeniorAndroidDetail data, EditAppModel mResult)
        {
            // Fills the detail template only from the backup fields of the model, then adds the
            // app details from mResult. Returns null for a null model or on any exception.
            try
            {
                if (data != null)
                {
                    var temp_BothAnimationL = new Template_SeniorAndroidDetail();
                    #region 原来的
                    //原来的
                    temp_BothAnimationL.title = data.TitleBak;
                    temp_BothAnimationL.pic1_img = data.Pic1ImgBak;
                    temp_BothAnimationL.pic2_img = data.Pic2ImgBak;
                    temp_BothAnimationL.pic3_img = data.Pic3ImgBak;
                    temp_BothAnimationL.pic4_img = data.Pic4ImgBak;
                    temp_BothAnimationL.pic5_img = data.Pic5ImgBak;
                    temp_BothAnimationL.pic6_img = data.Pic6ImgBak;
                    temp_BothAnimationL.appname_h1 = data.AppnameH1Bak;
                    temp_BothAnimationL.appdesc_text = data.AppdescTextBak;
                    temp_BothAnimationL.apptag1_h1 = data.AppTag1Bak;
                    temp_BothAnimationL.apptag2_h1 = data.AppTag2Bak;
                    temp_BothAnimationL.desc_text = data.AppLongDescTextBak;
                    temp_BothAnimationL.pic_img = data.PicImgBak;
                    temp_BothAnimationL.androiddownload_url = data.AndroiddownloadUrlBak;
                    temp_BothAnimationL.show_url = data.ShowUrlBak;
                    temp_BothAnimationL.target_url = data.TargetUrlBak;
                    temp_BothAnimationL.appname_h1 = data.AppnameH1Bak;
                    temp_BothAnimationL.pic_img = data.PicImgBak;
                    temp_BothAnimationL.androiddownload_url = data.AndroiddownloadUrlBak;
                    #endregion
                    // A null mResult throws here; the catch logs it and the method returns null,
                    // so the creative is uploaded without content.
                    temp_BothAnimationL.package_version_h1 = mResult.Version;//版本
                    temp_BothAnimationL.developer_h1 = mResult.Developer;// 开发者信息
                    temp_BothAnimationL.privacy_policy_url = mResult.PrivacyUrl;  //具体隐私政策
                    temp_BothAnimationL.permission_url = mResult.PermissionUrl;  //权限信息
                    return Pro.Common.MyJson.SerializeObjectIgnoreNull(temp_BothAnimationL);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("设置回传", ex);
            }

            return null;
        }


        #endregion
        #endregion
        #endregion
        #region 高阶应用-安卓系列-多个应用
        #region 创意上传-双-APP
        /// <summary>
        /// Multi-app variant: the same EditAppModel list is passed to every model's builder, and
        /// each builder reads entries 0 to 2 of it by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Upload_SeniorAndroidMulti_AddFun(TaskCommand aComm, List<MSeniorAndroidMulti> aModels, List<EditAppModel> aAppModel)
        {
            try
            {
                if (aComm == null || aComm.IsCancel || aComm.IsComplate) return;
                var allAdds = new List<TemplateUploadUpdate>();
                foreach (var item in aModels)
                {
                    // Every model is paired with the same three app entries, so all creatives in
                    // this batch share that app metadata.
                    TemplateUploadUpdate aUpdateInfo = GetSeniorAndroidMultiUpdateModel(item, aAppModel);
                    if (aUpdateInfo == null)
                    {
                        aComm.ReportMessage(new UploadWorkErrorItem { Code = -3, DataType = EDataType.SeniorAndroidMulti.GetAttachBinderData(), Desc = DataTool.GetValueChild(), Name = item.Title, Uuid = item.UUID });
                    }
                    else
                    {
                        allAdds.Add(aUpdateInfo);//更新所有创意数据
                    }
                }
                UploadSeniorAndroidWork(aComm, EUploadDataType.SeniorAndroidMulti, allAdds, aModels);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("", ex);
            }
        }
        #region
        /// <summary>
        /// Relations come from the backup fields as in the single-app builder, with a template id
        /// of its own and content from GetSeniorAndroidMultiUpdateJson.
        /// </summary>
        private TemplateUploadUpdate GetSeniorAndroidMultiUpdateModel(MSeniorAndroidMulti data, List<EditAppModel> mResult)
        {
            try
            {
                TemplateUploadUpdate result = new TemplateUploadUpdate();
                result.CreativeData = new Creative();
                result.CreativeData.adgroupId = data.GroupID;
                result.CreativeData.creativeId = data.ID;
                result.CreativeData.creativeContent = GetSeniorAndroidMultiUpdateJson(data, mResult);
                result.CreativeData.creativeTemplateId = 112L;
                result.CreativeData.imageLibRelations = JsonHelper.Deserialize<List<ImageLibRelation>>(data.ImageLibRelationsBak);
                result.CreativeData.pause = GetPause(data.Pause);
                result.CreativeData.phoneLibRelation = JsonHelper.Deserialize<List<PhoneLibRelation>>(data.PhoneLibRelationsBak);
                result.GroupID = data.GroupID;
                result.GroupUUID = data.GroupUUID;
                result.ID = data.ID;
                result.PlanID = data.PlanID;
                result.PlanUUID = data.PlanUUID;
                result.UUID = data.UUID;
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("生成回传数据时出错", ex);
                return null;
            }
        }
        /// <summary>
        /// 设置回传
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetSeniorAndroidMultiUpdateJson(MSeniorAndroidMulti data, List<EditAppModel> mResult)
        {
            // Pairs the model's three app slots with mResult[0], [1] and [2] in order, so mResult
            // must hold at least three entries. With fewer entries or a null list, the access
            // throws, the exception is logged and null is returned.
            try
            {
                if (data != null)
                {
                    var temp_BothAnimationL = new Template_SeniorAndroidMulti
                    {
                        appname1_h1 = data.Appname1H1,
                        pic1_img = data.Pic1Img,
                        androiddownload_url_1 = data.AndroiddownloadUrl1,


                        package_version1_h1 = mResult[0].Version,
                        developer1_h1 = mResult[0].Developer,
                        privacy_policy_url_1 = mResult[0].PrivacyUrl,
                        permission_url_1 = mResult[0].PermissionUrl,

                        appname2_h1 = data.Appname2H1,
                        pic2_img = data.Pic2Img,
                        androiddownload_url_2 = data.AndroiddownloadUrl2,


                        package_version2_h1 = mResult[1].Version,
                        developer2_h1 = mResult[1].Developer,
                        privacy_policy_url_2 = mResult[1].PrivacyUrl,
                        permission_url_2 = mResult[1].PermissionUrl,


                        appname3_h1 = data.Appname3H1,
                        pic3_img = data.Pic3Img,
                        androiddownload_url_3 = data.AndroiddownloadUrl3,


                        package_version3_h1 = mResult[2].Version,
                        developer3_h1 = mResult[2].Developer,
                        privacy_policy_url_3 = mResult[2].PrivacyUrl,
                        permission_url_3 = mResult[2].PermissionUrl,

                    };
                    return Pro.Common.MyJson.SerializeObjectIgnoreNull(temp_BothAnimationL);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("设置回传", ex);
            }

            return null;
        }
        #endregion
        #endregion
        #region 高阶应用-安卓系列-至尊版-两个App双图模版ID
        #region 创意上传-至尊版-两个App双图模版
        /// <summary>
        /// Same flow for the supremacy three-app models, tagged SeniorAndroidMultiSupremacy when
        /// reported.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Upload_SeniorAndroidMultiSupremacy_AddFun(TaskCommand aComm, List<MSeniorAndroidMultiSupremacy> aModels, List<EditAppModel> aAppModel)
        {
            try
            {
                if (aComm == null || aComm.IsCancel || aComm.IsComplate) return;
                var allAdds = new List<TemplateUploadUpdate>();
                foreach (var item in aModels)
                {
                    TemplateUploadUpdate aUpdateInfo = GetSeniorAndroidMultiSupremacyUpdateModel(item, aAppModel);
                    if (aUpdateInfo == null)
                    {
                        aComm.ReportMessage(new UploadWorkErrorItem { Code = -3, DataType = EDataType.SeniorAndroidMultiSupremacy.GetAttachBinderData(), Desc = DataTool.GetValueChild(), Name = item.Title, Uuid = item.UUID });
                    }
                    else
                    {
                        allAdds.Add(aUpdateInfo);//更新所有创意数据
                    }
                }
                UploadSeniorAndroidWork(aComm, EUploadDataType.SeniorAndroidMultiSupremacy, allAdds, aModels);
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("", ex);
            }
        }
        #region
        /// <summary>
        /// Built like GetSeniorAndroidMultiUpdateModel, with its own template id and content from
        /// GetSeniorAndroidMultiSupremacyUpdateJson.
        /// </summary>
        private TemplateUploadUpdate GetSeniorAndroidMultiSupremacyUpdateModel(MSeniorAndroidMultiSupremacy data, List<EditAppModel> mResult)
        {
            try
            {
                TemplateUploadUpdate result = new TemplateUploadUpdate();
                result.CreativeData = new Creative();
                result.CreativeData.adgroupId = data.GroupID;
                result.CreativeData.creativeId = data.ID;
                result.CreativeData.creativeContent = GetSeniorAndroidMultiSupremacyUpdateJson(data, mResult);
                result.CreativeData.creativeTemplateId = 153L;
                result.CreativeData.imageLibRelations = JsonHelper.Deserialize<List<ImageLibRelation>>(data.ImageLibRelationsBak);
                result.CreativeData.pause = GetPause(data.Pause);
                result.CreativeData.phoneLibRelation = JsonHelper.Deserialize<List<PhoneLibRelation>>(data.PhoneLibRelationsBak);
                result.GroupID = data.GroupID;
                result.GroupUUID = data.GroupUUID;
                result.ID = data.ID;
                result.PlanID = data.PlanID;
                result.PlanUUID = data.PlanUUID;
                result.UUID = data.UUID;
                return result;
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("生成回传数据时出错", ex);
                return null;
            }
        }
        /// <summary>
        /// 设置回传
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetSeniorAndroidMultiSupremacyUpdateJson(MSeniorAndroidMultiSupremacy data, List<EditAppModel> mResult)
        {
            // Like GetSeniorAndroidMultiUpdateJson, this needs at least three EditAppModel entries
            // in slot order; picimg comes from the model's PicImg and has no app index.
            try
            {
                if (data != null)
                {
                    var temp_BothAnimationL = new Template_SeniorAndroidMultiSupremacy
                    {

                        picimg = data.PicImg,
                        app1name = data.App1Name,
                        pic1img = data.Pic1Img,
                        app1download = data.App1DownloadUrl,

                        package_version1_h1 = mResult[0].Version,
                        developer1_h1 = mResult[0].Developer,
                        privacy_policy_url_1 = mResult[0].PrivacyUrl,
                        permission_url_1 = mResult[0].PermissionUrl,

                        app2name = data.App2Name,
                        pic2img = data.Pic2Img,
                        app2download = data.App2DownloadUrl,

                        package_version2_h1 = mResult[1].Version,
                        developer2_h1 = mResult[1].Developer,
                        privacy_policy_url_2 = mResult[1].PrivacyUrl,
                        permission_url_2 = mResult[1].PermissionUrl,

                        app3name = data.App3Name,
                        pic3img = data.Pic3Img,
                        app3download = data.App3DownloadUrl,

                        package_version3_h1 = mResult[2].Version,
                        developer3_h1 = mResult[2].Developer,
                        privacy_policy_url_3 = mResult[2].PrivacyUrl,
                        permission_url_3 = mResult[2].PermissionUrl,

                    };
                    return Pro.Common.MyJson.SerializeObjectIgnoreNull(temp_BothAnimationL);
                }
            }
            catch (Exception ex)
            {
                App.Logging.LogContext.GetLogger().Print.Error("设置回传", ex);
            }

            return null;
        }
        #endregion
        #endregion
        #endregion
        #region 具体操作
        /// <summary>
        /// 添加数据
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal UploadDataResult UploadSeniorAndroidWork<T>(TaskCommand aComm, EUploadDataType aType, List<TemplateUploadUpdate> aAllAdds, List<T> aModels)
        {
            // Sends every built creative in one updateCreative call and sorts the outcome for each
            // creative. Failures whose content yields a batch index are reported with the
            // service's code and description, creatives echoed in the response body count as
            // successes, and any other creative is reported with code -5. The returned
            // UploadDataResult only carries the type it was created with.
            UploadDataResult result = new UploadDataResult(aType);
            string dataType = aType.GetAttachBinderData();
            try
            {
                var aUpdates = new creativesTemplateIdInfo();
                aUpdates.creatives = new List<Creative>();
                // creatives keeps the order of aAllAdds; the failure indexes parsed later point
                // into aAllAdds by that same order.
                foreach (var item in aAllAdds)
                {
                    aUpdates.creatives.Add(item.CreativeData);
                    // The batch takes its template id from the last creative; each caller fills
                    // the list from one builder with a fixed id, so every entry carries the same
                    // value.
                    aUpdates.creativeTemplateId = item.CreativeData.creativeTemplateId;
                }
                //说明根本就没有
                if (aUpdates == null || aUpdates.creatives == null || aUpdates.creatives.Count == 0)
                {
                    // creatives has one entry per element of aAllAdds, so an empty batch ends here
                    // without calling the service.
                    foreach (var item in aAllAdds)
                    {
                        aComm.ReportMessage(new UploadWorkErrorItem { Code = -4, DataType = dataType, Desc = DataTool.GetValueChild(), Name = item.ID.ToString(), Uuid = item.UUID });
                    }
                    return result;
                }

                // UUIDs already reported with a service failure; the final loop skips them so they
                // are not reported again with -5.
                var needUploadUuids = new Dictionary<long, long>();
                // UUIDs of creatives that the response body echoed back by creativeId.
                var successUploadUuids = new Dictionary<long, long>();
                ApiResult<creativesInfo> aRes = new ApiResult<creativesInfo>();
                // The auth header is chosen by the task key converted to a long, and the whole
                // batch goes out in this single call.
                aRes = new TemplateCreativeService(AuthHeaderFactory.GetAuthHeaderByID(Pro.Common.MyConvert.ToLong(aComm.Key.Key))).updateCreative(aUpdates);
                var allDics = new Dictionary<long, TemplateUploadUpdate>();
                // Lookup from creative ID to its update for matching response creatives; if two
                // updates share an ID, the later one replaces the earlier.
                foreach (var item in aAllAdds)
                {
                    allDics[item.ID] = item;
                }
                // Without a body there is nothing to match, so every creative is reported with the
                // first header failure's code and description, and the method returns without
                // looking for successes.
                if (aRes == null || aRes.header == null || aRes.body == null)
                {
                    ApiResFailure aFail = null;
                    if (aRes.header.Failures != null && aRes.header.Failures.Count > 0)
                    {
                        aFail = aRes.header.Failures[0];
                    }
                    foreach (var aWork in aAllAdds)
                    {
                        aComm.ReportMessage(new UploadWorkErrorItem { Code = aFail.code, DataType = dataType, Desc = aFail.description, Name = aWork.ID.ToString(), Uuid = aWork.UUID });
                        needUploadUuids[aWork.UUID] = aWork.UUID;
                    }
                    return result;
                }

                //重复的
                if (aRes.header != null && aRes.header.Failures != null && aRes.header.Failures.Count > 0)
                {
                    // Only the first failure for each batch index is reported; a failure whose
                    // content gives -1 or an index past the end of the batch produces no report.
                    var exitFailureIndex = new Dictionary<int, int>();
                    foreach (var item in aRes.header.Failures)
                    {
                        // Example: a failure whose content yields 2 refers to aAllAdds[2], the
                        // third creative sent.
                        int index = GetErrorItemIndex(item);
                        if (exitFailureIndex.ContainsKey(index) == false)
                        {
                            exitFailureIndex[index] = index;
                            if (index != -1 && aAllAdds.Count > index)
                            {
                                var exitAAddsWork = aAllAdds[index];
                                aComm.ReportMessage(new UploadWorkErrorItem { Code = item.code, DataType = dataType, Desc = item.description, Name = exitAAddsWork.ID.ToString(), Uuid = exitAAddsWork.UUID });
                                needUploadUuids[exitAAddsWork.UUID] = exitAAddsWork.UUID;
                            }
                        }
                    }
                }

                //如果存在body
                if (aRes.body != null && aRes.body.creatives != null && aRes.body.creatives.Count > 0)
                {
                    // creativeId.Value throws if a returned creative has no id; the catch below
                    // then logs it and ends processing.
                    foreach (var aV in aRes.body.creatives)
                    {
                        long aID = aV.creativeId.Value;
                        // Returned ids that are not in the batch are ignored.
                        if (allDics.ContainsKey(aID))
                        {
                            var exitData = allDics[aID];
                            successUploadUuids[exitData.UUID] = exitData.UUID;
                        }
                    }
                }

                // Final pass: creatives confirmed by the body are collected by UUID with their ID;
                // the others get code -5 unless already reported. Example: a batch of three with a
                // failure at index 1 and a body echoing only the first creative reports the third
                // with -5.
                var needGetUpdates = new Dictionary<long, long>();
                foreach (var item in aAllAdds)
                {
                    if (successUploadUuids.ContainsKey(item.UUID))
                    {
                        needGetUpdates[item.UUID] = item.ID;
                    }
                    else
                    {
                        if (!needUploadUuids.ContainsKey(item.UUID))
                        {
                            aComm.ReportMessage(new UploadWorkErrorItem { Code = -5, DataType = dataType, Desc = DataTool.GetValueChild7(), Name = item.ID.ToString(), Uuid = item.UUID });
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one from the service call, is logged, and the reports
                // already sent for this batch stand.
                App.Logging.LogContext.GetLogger().Print.Error(ex);
            }
            return result;
        }
        #endregion
        #endregion
        #region 公共
        /// <summary>
        /// Only EPause.pause gives true; enable and any other value map to false, so an unknown
        /// state uploads the creative unpaused.
        /// </summary>
        protected bool GetPause(EPause aData)
        {
            switch (aData)
            {
                case EPause.enable:
                    return false;
                case EPause.pause:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// 获取错误内容
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetErrorItemIndex(ApiResFailure aBind)
        {
            // Returns the batch index named in a failure's content, or -1 when the failure or its
            // content is null or empty, or when the pattern does not match.
            if (aBind == null || string.IsNullOrEmpty(aBind.content))
            {
                return -1;
            }
            Match m = regex.Match(aBind.content);
            // 如果匹配成功
            if (m.Success)
            {
                // With ExplicitCapture only named groups capture, so the index is read from the
                // group whose name DataTool supplies and converted with MyConvert.ToInt.
                return Pro.Common.MyConvert.ToInt(m.Groups[DataTool.GetValue4()].Value);
            }
            return -1;
        }
        /// <summary>
        /// Built once per instance from a pattern that DataTool supplies. Compiled makes
        /// construction slower and matching faster; IgnoreCase and Singleline let the pattern match
        /// regardless of case and across line breaks in the failure text.
        /// </summary>
        Regex regex = new Regex(DataTool.GetValue3(), RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);


        #endregion
        #endregion
    }
}
