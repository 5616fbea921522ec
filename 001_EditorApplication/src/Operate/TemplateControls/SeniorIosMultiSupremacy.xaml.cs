/*
 * Collects a three-app iOS ad template from a WPF form into an MSeniorIosMultiSupremacy model.
 * InitControl must run first: it stores the key and owner window, gives the text boxes and image
 * item getters for them, and sets up each app slot's manual and auto sub-controls. For each slot,
 * GetDataModel takes the name, download URL and picture from whichever tab is selected. Each
 * auto-matched app also adds a relation record carrying its slot number, and the records are
 * serialized into one string on the model. If any step throws, the error is logged and null is
 * returned.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Editor.Application.Operate.TemplateControls.Common;
using Editor.Domain.Common;
using Editor.Domain.EditorDB;
using Privonex.shenmaapi.Model;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorIosMultiSupremacy.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorIosMultiSupremacy : UserControl
    {
        /// <summary>
        /// Replaced in InitControl; the getter lambdas read this field at call time, not when they
        /// are assigned.
        /// </summary>
        public DBKey mKey = new DBKey();
        public Window mOwner;
        public SeniorIosMultiSupremacy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加载页面控件时初始化控件的值
        /// </summary>
        /// <param name="aKey">广告位置主key</param>
        /// <param name="aOwner">本窗口的Owner</param>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            mKey = aKey;
            mOwner = aOwner;
            TextBox_Title.GetDBKey = () => mKey;
            TextBox_DescText.GetDBKey = () => mKey;
            TextBox_App1Desc.GetDBKey = () => mKey;
            TextBox_App2Desc.GetDBKey = () => mKey;
            TextBox_App3Desc.GetDBKey = () => mKey;
            TextBox_More.GetDBKey = () => mKey;
            ImageItem_PicImg.GetDBKey = () => mKey;
            // Each manual control is told which picture slot it fills (pic1_img to pic3_img),
            // while auto controls receive only the key.
            SeniorIosManual1.InitControl(aKey, aOwner, Domain.CommEnum.ETempPicName.pic1_img);
            IosAuto1.InitControl(aKey);
            SeniorIosManual2.InitControl(aKey, aOwner, Domain.CommEnum.ETempPicName.pic2_img);
            IosAuto2.InitControl(aKey);
            SeniorIosManual3.InitControl(aKey, aOwner, Domain.CommEnum.ETempPicName.pic3_img);
            IosAuto3.InitControl(aKey);
            TextBox_Title.GetOwner = () => mOwner;
            TextBox_DescText.GetOwner = () => mOwner;
            TextBox_App1Desc.GetOwner = () => mOwner;
            TextBox_App2Desc.GetOwner = () => mOwner;
            TextBox_App3Desc.GetOwner = () => mOwner;
            TextBox_More.GetOwner = () => mOwner;
            UrlItem_ShowUrl.InitControl(aKey, aOwner);
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
        }

        /// <summary>
        /// 获取页面表单上的数据
        /// </summary>
        public MSeniorIosMultiSupremacy GetDataModel()
        {
            try
            {
                MSeniorIosMultiSupremacy mModel = new MSeniorIosMultiSupremacy();
                // Filled only from auto-matched slots; manual entries add no relation.
                List<AppLibRelation> mRelation = new List<AppLibRelation>();
                // 头部两个区域
                mModel.Title = TextBox_Title.GetTextTrim();
                mModel.DescText = TextBox_DescText.GetTextTrim();
                mModel.ShowUrl = UrlItem_ShowUrl.GetUrl();
                mModel.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();
                mModel.App1Desc = TextBox_App1Desc.GetTextTrim();
                mModel.App2Desc = TextBox_App2Desc.GetTextTrim();
                mModel.App3Desc = TextBox_App3Desc.GetTextTrim();
                mModel.More = TextBox_More.GetTextTrim();
                mModel.PicImg = ImageItem_PicImg.GetImagePath();
                //第1个App
                //手动新增
                if (TabItemManual1.IsSelected)
                {
                    MSeniorIosMultiManual mIosManual = SeniorIosManual1.GetDataModel();
                    if (mIosManual != null)
                    {
                        mModel.App1Name = mIosManual.AppName;
                        mModel.App1DownloadUrl = mIosManual.DownloadUrl;
                        mModel.Pic1Img = mIosManual.ImagePath;
                    }
                }
                //自动匹配的
                if (TabItemAuto1.IsSelected)
                {
                    MIosAuto mModelAuto = IosAuto1.GetSelectData();
                    if (mModelAuto != null && mModelAuto.App != null)
                    {
                        mModel.App1Name = mModelAuto.App.appName;
                        mModel.App1DownloadUrl = mModelAuto.App.downloadUrl;
                        mModel.Pic1Img = mModelAuto.App.appLogo;
                        AppLibRelation mRel1 = new AppLibRelation();
                        mRel1.appId = mModelAuto.App.appId;
                        // The same appId is written to both appId and iosSourceId.
                        mRel1.iosSourceId = mModelAuto.App.appId;
                        // The index records the app's slot number (1 to 3), not its position in
                        // the list. With only slots 1 and 3 auto-matched, the list holds two
                        // records with indexes 1 and 3.
                        mRel1.index = 1;
                        mRelation.Add(mRel1);
                    }
                }
                //第2个App
                //手动新增
                if (TabItemManual2.IsSelected)
                {
                    MSeniorIosMultiManual mIosManual = SeniorIosManual2.GetDataModel();
                    if (mIosManual != null)
                    {
                        mModel.App2Name = mIosManual.AppName;
                        mModel.App2DownloadUrl = mIosManual.DownloadUrl;
                        mModel.Pic2Img = mIosManual.ImagePath;
                    }
                }
                //自动匹配的
                if (TabItemAuto2.IsSelected)
                {
                    MIosAuto mModelAuto = IosAuto2.GetSelectData();
                    if (mModelAuto != null && mModelAuto.App != null)
                    {
                        mModel.App2Name = mModelAuto.App.appName;
                        mModel.App2DownloadUrl = mModelAuto.App.downloadUrl;
                        mModel.Pic2Img = mModelAuto.App.appLogo;
                        AppLibRelation mRel1 = new AppLibRelation();
                        mRel1.appId = mModelAuto.App.appId;
                        mRel1.iosSourceId = mModelAuto.App.appId;
                        // Slot number 2.
                        mRel1.index = 2;
                        mRelation.Add(mRel1);
                    }
                }
                //第3个App
                //手动新增
                if (TabItemManual3.IsSelected)
                {
                    MSeniorIosMultiManual mIosManual = SeniorIosManual3.GetDataModel();
                    if (mIosManual != null)
                    {
                        mModel.App3Name = mIosManual.AppName;
                        mModel.App3DownloadUrl = mIosManual.DownloadUrl;
                        mModel.Pic3Img = mIosManual.ImagePath;
                    }
                }
                //自动匹配的
                if (TabItemAuto3.IsSelected)
                {
                    MIosAuto mModelAuto = IosAuto3.GetSelectData();
                    if (mModelAuto != null && mModelAuto.App != null)
                    {
                        mModel.App3Name = mModelAuto.App.appName;
                        mModel.App3DownloadUrl = mModelAuto.App.downloadUrl;
                        mModel.Pic3Img = mModelAuto.App.appLogo;
                        AppLibRelation mRel1 = new AppLibRelation();
                        mRel1.appId = mModelAuto.App.appId;
                        mRel1.iosSourceId = mModelAuto.App.appId;
                        // Slot number 3.
                        mRel1.index = 3;
                        mRelation.Add(mRel1);
                    }
                }
                // Serialization runs even when no slot is auto-matched, so the model gets the
                // serialized form of an empty list rather than a null.
                mModel.AppLibRelations = JsonHelper.SerializeObject(mRelation);
                return mModel;
            }
            catch (Exception ex)
            {
                // Any failure in a sub-control or in serialization ends here, and the caller
                // receives null instead of a partial model.
                Pro.Custom.Log.MyLog.Log.Print.Error("GetDataModel error", ex);
                return null;
            }
        }
    }
}
