/*
 * Builds the editing panel for a three-tile iOS app creative and turns it into an MSeniorIosMulti.
 * InitControl hands the key and owner to the title box and the two URL items. For each tile it
 * also sets up a manual-entry control and an automatic app control, telling each manual control
 * which picture slot it fills. Each tile has a manual tab and an auto tab, and GetDataModel reads
 * from whichever one is selected. Manual tiles copy the name, download URL and image. Auto tiles
 * take these from the chosen app and add an AppLibRelation carrying the tile number, and all
 * relations are serialized together as JSON.
 */
using Editor.Application.Operate.TemplateControls.Common;
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Privonex.shenmaapi.Model;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.Operate.TemplateControls
{
    /// <summary>
    /// SeniorIosMultiAdd.xaml 的交互逻辑
    /// </summary>
    public partial class SeniorIosMultiAdd : UserControl
    {
        public SeniorIosMultiAdd()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Replaced by InitControl; the title box delegate reads it each time it is invoked, so it
        /// sees the latest key.
        /// </summary>
        public DBKey mKey = new DBKey();
        public Window mOwner;

        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aOwner"></param>
        public void InitControl(DBKey aKey, Window aOwner)
        {
            mKey = aKey;
            mOwner = aOwner;

            TextBox_Title.GetDBKey = () => { return mKey; };
            TextBox_Title.GetOwner = () => { return mOwner; };

            UrlItem_ShowUrl.InitControl(aKey, aOwner);
            HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);

            // Each manual control gets the picture slot of its own tile, pic1_img to pic3_img,
            // while the auto controls need only the key.
            SeniorIosMultiManual1.InitControl(aKey,aOwner, ETempPicName.pic1_img);
            IosAuto1.InitControl(aKey);

            SeniorIosMultiManual2.InitControl(aKey, aOwner, ETempPicName.pic2_img);
            IosAuto2.InitControl(aKey);

            SeniorIosMultiManual3.InitControl(aKey, aOwner, ETempPicName.pic3_img);
            IosAuto3.InitControl(aKey);
        }

        /// <summary>
        /// 获取控件数据
        /// </summary>
        /// <returns></returns> 
        public MSeniorIosMulti GetDataModel()
        {
            // Any exception is logged and the method returns null instead of a partly filled
            // model, so callers must check for null.
            try
            {
                MSeniorIosMulti result = new MSeniorIosMulti();
                // Collects one relation per auto tile that yields an app; manual tiles add none,
                // so the list holds zero to three entries.
                List<AppLibRelation> appLibRelations = new List<AppLibRelation>();

                //基础
                result.Title = TextBox_Title.GetTextTrim();
                result.ShowUrl = UrlItem_ShowUrl.GetUrl();
                result.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();

                //图块1
                if (TabItemManual1.IsSelected)
                {
                    MSeniorIosMultiManual manual1 = SeniorIosMultiManual1.GetDataModel();
                    // A null manual model leaves this tile's name, download URL and image unset.
                    if (manual1 != null)
                    {
                        result.Appname1H1 = manual1.AppName;
                        result.IosdownloadUrl1 = manual1.DownloadUrl;
                        result.Pic1Img = manual1.ImagePath;
                    }
                }
                if (TabItemAuto1.IsSelected)
                {
                    MIosAuto auto1 = IosAuto1.GetDataModel();
                    // An auto tile with no model or no chosen app leaves the tile fields unset and
                    // adds no relation.
                    if (auto1 != null && auto1.App != null)
                    {
                        result.Appname1H1 = auto1.App.appName;
                        result.IosdownloadUrl1 = auto1.App.downloadUrl;
                        result.Pic1Img = auto1.App.appLogo;
                        AppLibRelation appLibRelation = new AppLibRelation();
                        appLibRelation.appId = auto1.App.appId;
                        // The source id comes from the auto control's model rather than from the
                        // app record.
                        appLibRelation.iosSourceId = auto1.AppSourceID;
                        // The index records which tile the app fills, so tiles 1, 2 and 3 write
                        // indexes 1, 2 and 3.
                        appLibRelation.index = 1;
                        appLibRelations.Add(appLibRelation);
                    } 
                }

                //图块2
                if (TabItemManual2.IsSelected)
                {
                    MSeniorIosMultiManual manual2 = SeniorIosMultiManual2.GetDataModel();
                    if (manual2 != null)
                    {
                        result.Appname2H1 = manual2.AppName;
                        result.IosdownloadUrl2 = manual2.DownloadUrl;
                        result.Pic2Img = manual2.ImagePath;
                    }
                }
                if (TabItemAuto2.IsSelected)
                {
                    MIosAuto auto2 = IosAuto2.GetDataModel();
                    if (auto2 != null && auto2.App != null)
                    {
                        result.Appname2H1 = auto2.App.appName;
                        result.IosdownloadUrl2 = auto2.App.downloadUrl;
                        result.Pic2Img = auto2.App.appLogo;
                        AppLibRelation appLibRelation = new AppLibRelation();
                        appLibRelation.appId = auto2.App.appId;
                        appLibRelation.iosSourceId = auto2.AppSourceID;
                        appLibRelation.index = 2;
                        appLibRelations.Add(appLibRelation);
                    }
                }

                //图块3
                if (TabItemManual3.IsSelected)
                {
                    MSeniorIosMultiManual manual3 = SeniorIosMultiManual3.GetDataModel();
                    if (manual3 != null)
                    {
                        result.Appname3H1 = manual3.AppName;
                        result.IosdownloadUrl3 = manual3.DownloadUrl;
                        result.Pic3Img = manual3.ImagePath;
                    }
                }
                // Tile 3 repeats the same manual-then-auto pattern, filling the third name, URL
                // and image fields with index 3.
                if (TabItemAuto3.IsSelected)
                {
                    MIosAuto auto3 = IosAuto3.GetDataModel();
                    if (auto3 != null && auto3.App != null)
                    {
                        result.Appname3H1 = auto3.App.appName;
                        result.IosdownloadUrl3 = auto3.App.downloadUrl;
                        result.Pic3Img = auto3.App.appLogo;

                        AppLibRelation appLibRelation = new AppLibRelation();
                        appLibRelation.appId = auto3.App.appId;
                        appLibRelation.iosSourceId = auto3.AppSourceID;
                        appLibRelation.index = 3;
                        appLibRelations.Add(appLibRelation);
                    }
                }

                // Serialized even when the list is empty; for example, tile 1 manual and tiles 2
                // and 3 auto with apps chosen gives two relations, indexes 2 and 3, in tile order.
                result.AppLibRelations = JsonHelper.SerializeObject(appLibRelations);
                return result;
            }
            catch (Exception ex)
            {
                Log.Print.Error("获取控件数据异常", ex);
                return null;
            }
        }
    }
}
