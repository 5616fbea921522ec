using Editor.Domain.CommEnum;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 创意图：PC/移动端 及 自动 预览ModelClass
    /// </summary>
    public class PicIdeaPreviewModel
    {
        /// <summary>
        /// 在线URL:用于点击移动端，打开创意预览窗口
        /// </summary>
        public string OnlineUrl = "";

        /// <summary>
        /// URL        
        /// </summary>
        public string URL = "";

        /// <summary>
        /// 设备类型:PC 移动端
        /// </summary>
        public EDeviceType DeviceType;

        /// <summary>
        /// All string fields in this class start as empty strings, not null, so they can be
        /// concatenated or bound without a null check. DeviceType starts at the enum's zero value
        /// unless set.
        /// </summary>
        public string Desc1 = "";
        public string Desc2 = "";
        public string MobileShowUrl = "";
        public string MobileVisitUrl = "";
        /// <summary>
        /// Post has no initializer, so it holds the type's default until a caller assigns it. Code
        /// that reads it should not assume it was filled alongside the string fields.
        /// </summary>
        public IdeaPreviewPost Post;
        public string ShowUrl = "";
        public string Title = "";
        public string VisitUrl = "";
        public string Url1 = "";
    }

    /// <summary>
    /// 页面端预览数据项
    /// </summary>
    public class GuidesPreviewModle
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title;
        /// <summary>
        /// 描述
        /// </summary>
        public string Desc;
        /// <summary>
        /// 标题URL
        /// </summary>
        public string TitleUrl = "";
        /// <summary>
        /// 标签1
        /// </summary>
        public string TagName1 = "";
        /// <summary>
        /// 标签2
        /// </summary>
        public string TagName2 = "";
        /// <summary>
        /// 标签3
        /// </summary>
        public string TagName3 = "";
        /// <summary>
        /// 链接文字1
        /// </summary>
        public string LinkWords1 = "";
        /// <summary>
        /// 链接文字2
        /// </summary>
        public string LinkWords2 = "";
        /// <summary>
        /// 链接文字3
        /// </summary>
        public string LinkWords3 = "";
        /// <summary>
        /// 链接文字4
        /// </summary>
        public string LinkWords4 = "";
        /// <summary>
        /// 链接文字5
        /// </summary>
        public string LinkWords5 = "";
        /// <summary>
        /// 链接文字6
        /// </summary>
        public string LinkWords6 = "";
        /// <summary>
        /// 链接文字7
        /// </summary>
        public string LinkWords7 = "";
        /// <summary>
        /// 链接文字8
        /// </summary>
        public string LinkWords8 = "";
        /// <summary>
        /// 链接文字9
        /// </summary>
        public string LinkWords9 = "";

        /// <summary>
        /// 子链地址1
        /// </summary>
        public string SubchainUrl1 = "";
        /// <summary>
        /// Each numbered address belongs to the link text with the same number.
        /// </summary>
        public string SubchainUrl2 = "";
        public string SubchainUrl3 = "";
        public string SubchainUrl4 = "";
        public string SubchainUrl5 = "";
        public string SubchainUrl6 = "";
        public string SubchainUrl7 = "";
        public string SubchainUrl8 = "";
        public string SubchainUrl9 = "";

        /// <summary>
        /// This overwrites all texts and addresses with placeholders, so call it before copying
        /// user input in, not after. Title and Desc have no initializer and stay null until this
        /// runs or a caller sets them.
        /// </summary>
        public void SetDefaultValue()
        {
            // These samples spell out the limits the layout expects. The title allows up to 18
            // characters, and the description allows 13 Chinese characters on each of two lines,
            // 26 in all.
            Title = "标题最多18个字符";
            Desc = "描述部分支持13*2个汉字";

            // Every address slot in this model gets the same shared default, so a preview shows
            // identical targets until real addresses replace them.
            TitleUrl = ModelConfig.PreviewModelFirstUrlDefault;

            // Each tag sample states a limit of 5 characters, and each link text sample states a
            // limit of 8.
            TagName1 = "标签款5个字符";
            TagName2 = "标签款5个字符";
            TagName3 = "标签款5个字符";

            LinkWords1 = "链接文字款8字符";
            LinkWords2 = "链接文字款8字符";
            LinkWords3 = "链接文字款8字符";
            LinkWords4 = "链接文字款8字符";
            LinkWords5 = "链接文字款8字符";
            LinkWords6 = "链接文字款8字符";
            LinkWords7 = "链接文字款8字符";
            LinkWords8 = "链接文字款8字符";
            LinkWords9 = "链接文字款8字符";

            //子链URL
            SubchainUrl1 = ModelConfig.PreviewModelFirstUrlDefault;
            // The same default as SubchainUrl1, so all nine sub-links point to one address in a
            // default preview.
            SubchainUrl2 = ModelConfig.PreviewModelFirstUrlDefault;
            SubchainUrl3 = ModelConfig.PreviewModelFirstUrlDefault;
            SubchainUrl4 = ModelConfig.PreviewModelFirstUrlDefault;
            SubchainUrl5 = ModelConfig.PreviewModelFirstUrlDefault;
            SubchainUrl6 = ModelConfig.PreviewModelFirstUrlDefault;
            SubchainUrl7 = ModelConfig.PreviewModelFirstUrlDefault;
            SubchainUrl8 = ModelConfig.PreviewModelFirstUrlDefault;
            SubchainUrl9 = ModelConfig.PreviewModelFirstUrlDefault;
        }
    }

    /// <summary>
    /// 清单预览ModelData
    /// </summary>
    public class ListPreviewModel
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title;

        /// <summary>
        /// 标题URL
        /// </summary>
        public string TitleUrl = "";

        /// <summary>
        /// 商品1文字
        /// </summary>
        public string CommodName1 = "";
        /// <summary>
        /// 商品2文字
        /// </summary>
        public string CommodName2 = "";
        /// <summary>
        /// 商品3文字
        /// </summary>
        public string CommodName3 = "";
        /// <summary>
        /// 商品4文字
        /// </summary>
        public string CommodName4 = "";
        /// <summary>
        /// 商品5文字
        /// </summary>
        public string CommodName5 = "";
        /// <summary>
        /// 商品6文字
        /// </summary>
        public string CommodName6 = "";

        /// <summary>
        /// 商品1描述
        /// </summary>
        public string CommodDesc1 = "";
        /// <summary>
        /// 商品2描述
        /// </summary>
        public string CommodDesc2 = "";
        /// <summary>
        /// 商品3描述
        /// </summary>
        public string CommodDesc3 = "";
        /// <summary>
        /// 商品4描述
        /// </summary>
        public string CommodDesc4 = "";
        /// <summary>
        /// 商品5描述
        /// </summary>
        public string CommodDesc5 = "";
        /// <summary>
        /// 商品6描述
        /// </summary>
        public string CommodDesc6 = "";



        /// <summary>
        /// 描述1
        /// </summary>
        public string Desc1 = "";
        /// <summary>
        /// 描述2
        /// </summary>
        public string Desc2 = "";
        /// <summary>
        /// 描述3
        /// </summary>
        public string Desc3 = "";
        /// <summary>
        /// 描述4
        /// </summary>
        public string Desc4 = "";
        /// <summary>
        /// 描述5
        /// </summary>
        public string Desc5 = "";
        /// <summary>
        /// 描述6
        /// </summary>
        public string Desc6 = "";

        /// <summary>
        /// LinkUrl1
        /// </summary>
        public string LinkUrl1 = "";
        /// <summary>
        /// LinkUrl2
        /// </summary>
        public string LinkUrl2 = "";
        /// <summary>
        /// LinkUrl3
        /// </summary>
        public string LinkUrl3 = "";
        /// <summary>
        /// LinkUrl4
        /// </summary>
        public string LinkUrl4 = "";
        /// <summary>
        /// LinkUrl5
        /// </summary>
        public string LinkUrl5 = "";
        /// <summary>
        /// LinkUrl6
        /// </summary>
        public string LinkUrl6 = "";


        /// <summary>
        /// Tag1 through Tag6 are tag items for the six entries, matched to the other numbered
        /// fields by the same index.
        /// </summary>
        public string Tag1 = "";
        /// <summary>
        /// 标签项2
        /// </summary>
        public string Tag2 = "";
        /// <summary>
        /// 标签项3
        /// </summary>
        public string Tag3 = "";
        /// <summary>
        /// 标签项4
        /// </summary>
        public string Tag4 = "";
        /// <summary>
        /// 标签项5
        /// </summary>
        public string Tag5 = "";
        /// <summary>
        /// 标签项6
        /// </summary>
        public string Tag6 = "";

        /// <summary>
        /// This overwrites every field. The product names and descriptions are cleared to empty
        /// strings, not filled with samples, so calling it on a model that already holds user input
        /// discards that input. Only the title, the tags and the six link addresses get placeholder
        /// content.
        /// </summary>
        public void SetDefaultValue()
        {
            // The same 18 character title limit as the guide layout. Title has no initializer and
            // is null until this line or a caller sets it.
            Title = "标题最多18个字符";
            TitleUrl = ModelConfig.PreviewModelFirstUrlDefault;

            // This resets the names to empty strings, not to samples. The list preview therefore
            // shows no product names by default.
            CommodName1 = "";
            CommodName2 = "";
            CommodName3 = "";
            CommodName4 = "";
            CommodName5 = "";
            CommodName6 = "";

            CommodDesc1 = "";
            CommodDesc2 = "";
            CommodDesc3 = "";
            CommodDesc4 = "";
            CommodDesc5 = "";
            CommodDesc6 = "";
            Desc1 = "";
            Desc2 = "";
            Desc3 = "";
            Desc4 = "";
            Desc5 = "";
            Desc6 = "";

            //子链URL
            LinkUrl1 = ModelConfig.PreviewModelFirstUrlDefault;
            LinkUrl2 = ModelConfig.PreviewModelFirstUrlDefault;
            LinkUrl3 = ModelConfig.PreviewModelFirstUrlDefault;
            LinkUrl4 = ModelConfig.PreviewModelFirstUrlDefault;
            LinkUrl5 = ModelConfig.PreviewModelFirstUrlDefault;
            LinkUrl6 = ModelConfig.PreviewModelFirstUrlDefault;

            // The sample states that tags in this layout allow 10 characters, twice the 5
            // characters of the guide and long-link layouts.
            Tag1 = "标签10个字符";
            Tag2 = "标签10个字符";
            Tag3 = "标签10个字符";
            Tag4 = "标签10个字符";
            Tag5 = "标签10个字符";
            Tag6 = "标签10个字符";
        }
    }

    /// <summary>
    /// 长链预览
    /// </summary>
    public class LongLinkPreviewModel
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title;

        /// <summary>
        /// 标题链接地址
        /// </summary>
        public string TitleURl;

        /// <summary>
        /// 标题描述
        /// </summary>
        public string TitleDesc;
        /// <summary>
        /// 标签1
        /// </summary>
        public string Tag1 = "";
        /// <summary>
        /// 标签2
        /// </summary>
        public string Tag2 = "";

        /// <summary>
        /// 标签3
        /// </summary>
        public string Tag3 = "";

        /// <summary>
        /// 标签4
        /// </summary>
        public string Tag4 = "";

        /// <summary>
        /// 标签5
        /// </summary>
        public string Tag5 = "";

        /// <summary>
        /// 标签6
        /// </summary>
        public string Tag6 = "";
        /// <summary>
        /// 标签7
        /// </summary>
        public string Tag7 = "";

        /// <summary>
        /// 标签8
        /// </summary>
        public string Tag8 = "";

        /// <summary>
        /// 标签9
        /// </summary>
        public string Tag9 = "";

        /// <summary>
        /// 标签10
        /// </summary>
        public string Tag10 = "";

        /// <summary>
        /// LinkWords1
        /// </summary>
        public string LinkWords1 = "";
        /// <summary>
        /// LinkWords2
        /// </summary>
        public string LinkWords2 = "";
        /// <summary>
        /// LinkWords3
        /// </summary>
        public string LinkWords3 = "";
        /// <summary>
        /// LinkWords4
        /// </summary>
        public string LinkWords4 = "";
        /// <summary>
        /// LinkWords5
        /// </summary>
        public string LinkWords5 = "";
        /// <summary>
        /// LinkWords6
        /// </summary>
        public string LinkWords6 = "";
        /// <summary>
        /// LinkWords7
        /// </summary>
        public string LinkWords7 = "";
        /// <summary>
        /// LinkWords8
        /// </summary>
        public string LinkWords8 = "";
        /// <summary>
        /// LinkWords9
        /// </summary>
        public string LinkWords9 = "";
        /// <summary>
        /// LinkWords10
        /// </summary>
        public string LinkWords10 = "";
        //子链URL

        public string LongLinkUrl1 = "";
        /// <summary>
        /// Slots 2 to 10 follow LongLinkUrl1 and start empty until SetDefaultValue fills them.
        /// </summary>
        public string LongLinkUrl2 = "";
        public string LongLinkUrl3 = "";
        public string LongLinkUrl4 = "";
        public string LongLinkUrl5 = "";
        public string LongLinkUrl6 = "";

        public string LongLinkUrl7 = "";
        public string LongLinkUrl8 = "";
        public string LongLinkUrl9 = "";
        public string LongLinkUrl10 = "";

        /// <summary>
        /// Fills all ten tag, link text and address slots with the same placeholders. Title,
        /// TitleURl and TitleDesc start as null, so they are only non-null after this runs or after
        /// a caller assigns them.
        /// </summary>
        public void SetDefaultValue()
        {
            // The title and description samples match the guide layout: 18 characters for the
            // title and 13 times 2 Chinese characters for the description.
            Title = "标题最多18个字符";
            TitleURl = ModelConfig.PreviewModelFirstUrlDefault;
            TitleDesc = "描述部分支持13*2个汉字";

            Tag1 = "标签款5个字符";
            Tag2 = "标签款5个字符";
            Tag3 = "标签款5个字符";
            Tag4 = "标签款5个字符";
            Tag5 = "标签款5个字符";
            Tag6 = "标签款5个字符";
            Tag7 = "标签款5个字符";
            Tag8 = "标签款5个字符";
            Tag9 = "标签款5个字符";
            Tag10 = "标签款5个字符";

            // The sample link text reads differently from the guide layout's sample, but it states
            // the same 8 character limit.
            LinkWords1 = "文字链款8字符";
            LinkWords2 = "文字链款8字符";
            LinkWords3 = "文字链款8字符";
            LinkWords4 = "文字链款8字符";
            LinkWords5 = "文字链款8字符";
            LinkWords6 = "文字链款8字符";
            LinkWords7 = "文字链款8字符";
            LinkWords8 = "文字链款8字符";
            LinkWords9 = "文字链款8字符";
            LinkWords10 = "文字链款8字符";

            // Ten addresses pair with LinkWords1 through LinkWords10 by number, and all start at
            // the shared default.
            LongLinkUrl1 = ModelConfig.PreviewModelFirstUrlDefault;
            LongLinkUrl2 = ModelConfig.PreviewModelFirstUrlDefault;
            LongLinkUrl3 = ModelConfig.PreviewModelFirstUrlDefault;
            LongLinkUrl4 = ModelConfig.PreviewModelFirstUrlDefault;
            LongLinkUrl5 = ModelConfig.PreviewModelFirstUrlDefault;
            LongLinkUrl6 = ModelConfig.PreviewModelFirstUrlDefault;
            LongLinkUrl7 = ModelConfig.PreviewModelFirstUrlDefault;
            LongLinkUrl8 = ModelConfig.PreviewModelFirstUrlDefault;
            LongLinkUrl9 = ModelConfig.PreviewModelFirstUrlDefault;
            LongLinkUrl10 = ModelConfig.PreviewModelFirstUrlDefault;
        }
    }


    /// <summary>
    /// 短链预览
    /// </summary>
    public class ShortLinkPreviewModel
    {
        /// <summary>
        /// 标题
        /// </summary>
        public string Title;

        /// <summary>
        /// 标题链接地址
        /// </summary>
        public string TitleURl;

        /// <summary>
        /// 标题描述
        /// </summary>
        public string TitleDesc;

        /// <summary>
        /// LinkWords1
        /// </summary>
        public string LinkWords1;
        /// <summary>
        /// LinkWords2
        /// </summary>
        public string LinkWords2;
        /// <summary>
        /// LinkWords3
        /// </summary>
        public string LinkWords3;
        /// <summary>
        /// LinkWords4
        /// </summary>
        public string LinkWords4;
        /// <summary>
        /// LinkWords5
        /// </summary>
        public string LinkWords5;
        /// <summary>
        /// LinkWords6
        /// </summary>
        public string LinkWords6;
        /// <summary>
        /// LinkWords7
        /// </summary>
        public string LinkWords7;
        /// <summary>
        /// LinkWords8
        /// </summary>
        public string LinkWords8;
        /// <summary>
        /// LinkWords9
        /// </summary>
        public string LinkWords9;
        /// <summary>
        /// LinkWords10
        /// </summary>
        public string LinkWords10;
        //子链URL

        public string LinkUrl1;
        /// <summary>
        /// These fields, like every field in this class, have no initializer and are null until
        /// SetDefaultValue or a caller assigns them.
        /// </summary>
        public string LinkUrl2;
        public string LinkUrl3;
        public string LinkUrl4;
        public string LinkUrl5;
        public string LinkUrl6;

        public string LinkUrl7;
        public string LinkUrl8;
        public string LinkUrl9;
        public string LinkUrl10;

        /// <summary>
        /// Unlike the other layouts, this resets every field to an empty string rather than to
        /// sample texts and the default address. All fields here start as null, so this call is
        /// what makes them safe to read or concatenate. A preview built from this model shows
        /// blanks, not placeholders.
        /// </summary>
        public void SetDefaultValue()
        {
            Title = "";
            TitleURl = "";
            TitleDesc = "";

            LinkWords1 = "";
            LinkWords2 = "";
            LinkWords3 = "";
            LinkWords4 = "";
            LinkWords5 = "";
            LinkWords6 = "";
            LinkWords7 = "";
            LinkWords8 = "";
            LinkWords9 = "";
            LinkWords10 = "";

            // Each address pairs with the link text of the same number, and both are cleared
            // together.
            LinkUrl1 = "";
            LinkUrl2 = "";
            LinkUrl3 = "";
            LinkUrl4 = "";
            LinkUrl5 = "";
            LinkUrl6 = "";
            LinkUrl7 = "";
            LinkUrl8 = "";
            LinkUrl9 = "";
            LinkUrl10 = "";
        }
    }


}
