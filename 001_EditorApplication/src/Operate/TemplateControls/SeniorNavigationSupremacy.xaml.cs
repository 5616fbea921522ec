/*
 * A WPF user control collects the inputs of one template: text boxes, URL items and image items.
 * InitControl gives every child the record key and the owner window, either as getters that read
 * this control's fields at call time or, for the four URL items, as values passed once.
 * GetDataModel then reads each child into a new MSeniorNavigationSupremacy, trimming text, and
 * returns null if any read throws. The getters are assigned only in InitControl.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using static Pro.Custom.Log.MyLog;

namespace Editor.Application.Operate.TemplateControls;

/// <summary>
/// SeniorNavigationSupremacy.xaml 的交互逻辑
/// </summary>
public partial class SeniorNavigationSupremacy : UserControl
{
    /// <summary>
    /// Replaced by InitControl. The text and image getters read this field on each call, so a later
    /// change reaches them, while the URL items keep the key passed to InitControl.
    /// </summary>
    public Editor.Domain.Common.DBKey mKey;
    public Window mOwner;

    public SeniorNavigationSupremacy() {
        InitializeComponent();
        // Gives mKey a non-null value before InitControl runs.
        mKey = new Editor.Domain.Common.DBKey();
    }

    public void InitControl(Editor.Domain.Common.DBKey aKey, Window aOwner) {
        mKey = aKey;
        mOwner = aOwner;

        // Each lambda captures this control, not aKey, so it returns whatever mKey holds when the
        // child asks.
        TextBox_Title.GetDBKey = () => { return mKey; };
        TextBox_DescText.GetDBKey = () => { return mKey; };
        TextBox_Pic1Title.GetDBKey = () => { return mKey; };
        TextBox_Pic2Title.GetDBKey = () => { return mKey; };
        TextBox_Pic3Title.GetDBKey = () => { return mKey; };

        TextBox_H11.GetDBKey = () => { return mKey; };
        TextBox_H12.GetDBKey = () => { return mKey; };
        TextBox_H13.GetDBKey = () => { return mKey; };
        TextBox_H14.GetDBKey = () => { return mKey; };

        TextBox_H21.GetDBKey = () => { return mKey; };
        TextBox_H22.GetDBKey = () => { return mKey; };
        TextBox_H23.GetDBKey = () => { return mKey; };
        TextBox_H24.GetDBKey = () => { return mKey; };

        TextBox_More.GetDBKey = () => { return mKey; };

        // Image items get only a key getter; no owner getter is set on them.
        ImageItem_Pic1Img.GetDBKey = () => { return mKey; };
        ImageItem_Pic2Img.GetDBKey = () => { return mKey; };
        ImageItem_Pic3Img.GetDBKey = () => { return mKey; };
        ImageItem_Pic4Img.GetDBKey = () => { return mKey; };

        TextBox_Title.GetOwner = () => { return mOwner; };
        TextBox_DescText.GetOwner = () => { return mOwner; };
        TextBox_Pic1Title.GetOwner = () => { return mOwner; };
        TextBox_Pic2Title.GetOwner = () => { return mOwner; };
        TextBox_Pic3Title.GetOwner = () => { return mOwner; };

        TextBox_H11.GetOwner = () => { return mOwner; };
        TextBox_H12.GetOwner = () => { return mOwner; };
        TextBox_H13.GetOwner = () => { return mOwner; };
        TextBox_H14.GetOwner = () => { return mOwner; };

        TextBox_H21.GetOwner = () => { return mOwner; };
        TextBox_H22.GetOwner = () => { return mOwner; };
        TextBox_H23.GetOwner = () => { return mOwner; };
        TextBox_H24.GetOwner = () => { return mOwner; };

        TextBox_More.GetOwner = () => { return mOwner; };


        // These items get the key and owner as plain values, so reassigning mKey or mOwner
        // afterwards does not reach them.
        UrlItem_ShowUrl.InitControl(aKey, aOwner);
        HttpUrlItem_VisitUrl.InitControl(aKey, aOwner);
        TextBox_Url1.InitControl(aKey, aOwner);
        TextBox_Url2.InitControl(aKey, aOwner);
    }

    /// <summary>
    /// Builds a fresh model on every call from the children's current contents. Callers must handle
    /// a null result.
    /// </summary>
    public Editor.Domain.EditorDB.MSeniorNavigationSupremacy GetDataModel() {
        try {
            Editor.Domain.EditorDB.MSeniorNavigationSupremacy tempModel = new Editor.Domain.EditorDB.MSeniorNavigationSupremacy();

            tempModel.Title = TextBox_Title.GetTextTrim();

            tempModel.DescText = TextBox_DescText.GetTextTrim();

            tempModel.ShowUrl = UrlItem_ShowUrl.GetUrl();

            tempModel.TargetUrl = HttpUrlItem_VisitUrl.GetUrl();

            tempModel.PicImg1Title = TextBox_Pic1Title.GetTextTrim();
            tempModel.PicImg2Title = TextBox_Pic2Title.GetTextTrim();
            tempModel.PicImg3Title = TextBox_Pic3Title.GetTextTrim();

            tempModel.H11 = TextBox_H11.GetTextTrim();
            tempModel.H12 = TextBox_H12.GetTextTrim();
            tempModel.H13 = TextBox_H13.GetTextTrim();
            tempModel.H14 = TextBox_H14.GetTextTrim();

            tempModel.TargetUrl1 = TextBox_Url1.GetUrl();


            tempModel.H21 = TextBox_H21.GetTextTrim();
            tempModel.H22 = TextBox_H22.GetTextTrim();
            tempModel.H23 = TextBox_H23.GetTextTrim();
            tempModel.H24 = TextBox_H24.GetTextTrim();

            tempModel.TargetUrl2 = TextBox_Url2.GetUrl();

            tempModel.More = TextBox_More.GetTextTrim();

            tempModel.Pic1Img = ImageItem_Pic1Img.GetImagePath();
            tempModel.Pic2Img = ImageItem_Pic2Img.GetImagePath();
            tempModel.Pic3Img = ImageItem_Pic3Img.GetImagePath();
            tempModel.Pic4Img = ImageItem_Pic4Img.GetImagePath();

            return tempModel;
        } catch (Exception ex) {
            // Any failure in a child read is logged and swallowed, so a partly filled model is
            // never returned; the caller gets null instead.
            Log.Print.Error("SeniorNavigationSupremacy:GetDataModel出错", ex);
            return null;
        }

    }
}
