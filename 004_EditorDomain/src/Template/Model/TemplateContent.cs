/*
 * Plain data classes that hold the text and URL fields of each template type and are read from or
 * written to JSON with Newtonsoft.Json. None has methods or logic: every member is a public
 * string, so values pass through unchanged. A key missing from the JSON leaves its member null,
 * except tips_1, which has a default. JSON keys that begin with a digit are mapped to C# members
 * through JsonProperty attributes, because a C# identifier cannot start with a digit.
 * [Serializable] also marks each class for .NET runtime serialization.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
    /// <summary>
    /// 创意标题
    /// </summary>
    [Serializable]
    public class Template_Idea
    {
        /// <summary>
        /// This class uses auto-properties while the others use public fields. Json.NET reads and
        /// writes both by default, so here the JSON key is just the member name as written, e.g.
        /// "desc_text".
        /// </summary>
        public string title { get; set; }
        public string desc_text { get; set; }
        public string show_url { get; set; }
        public string target_url { get; set; }

    }

    [Serializable]
    public class Template_Highlight
    {
        public string logo_img;
    }

    /// <summary>
    /// Template_Android and Template_Ios share the appname_h1 and pic_img keys, so JSON for either
    /// type fills those two members the same way.
    /// </summary>
    [Serializable]
    public class Template_Android
    {
        public string appname_h1;
        public string pic_img;
        public string androiddownload_url;
        public string androiddetail_url;
        public string package_name_h1;
        public string package_version_h1;
    }

    [Serializable]
    public class Template_Ios
    {
        public string appname_h1;
        public string pic_img;
        public string iosdownload_url;
    }


    [Serializable]
    public class Template_Phone
    {
        public string tel_phone;
    }
    /// <summary>
    /// 底部链接
    /// </summary>
    [Serializable]
    public class Template_Sublink
    {
        /// <summary>
        /// The JSON key "1_subpath_text" cannot be a C# name, so it is stored in subpath_text_1.
        /// Without the attribute, Json.NET would look for a key named "subpath_text_1", and the
        /// incoming value would be dropped, leaving the field null.
        /// </summary>
        [JsonProperty(PropertyName = "1_subpath_text")]
        public string subpath_text_1;
        [JsonProperty(PropertyName = "1_subpath_url")]
        public string subpath_url_1;
        [JsonProperty(PropertyName = "2_subpath_text")]
        public string subpath_text_2;
        [JsonProperty(PropertyName = "2_subpath_url")]
        public string subpath_url_2;

        [JsonProperty(PropertyName = "3_subpath_text")]
        public string subpath_text_3;
        [JsonProperty(PropertyName = "3_subpath_url")]
        public string subpath_url_3;

        [JsonProperty(PropertyName = "4_subpath_text")]
        public string subpath_text_4;
        [JsonProperty(PropertyName = "4_subpath_url")]
        public string subpath_url_4;
    }



    /// <summary>
    /// 在线咨询
    /// </summary>
    [Serializable]
    public class Template_OnlineConsult
    {
        /// <summary>
        /// The same leading-digit mapping as the sublink fields: "1_consult_url" fills
        /// consult_url_1.
        /// </summary>
        [JsonProperty(PropertyName = "1_consult_url")]
        public string consult_url_1;

        /// <summary>
        /// The initializer runs when the object is constructed, before Json.NET sets any members.
        /// JSON without a "1_tips" key therefore keeps this text, and a freshly created instance
        /// writes it out.
        /// </summary>
        [JsonProperty(PropertyName = "1_tips")]
        public string tips_1 = "在线咨询";
    }


    [Serializable]
    public class Template_SeniorCss
    {
        public string title;
        public string pic_img;
        public string desc1_text;
        public string desc2_text;
        public string desc3_text;
        public string show_url;
        public string target_url;
    }


    [Serializable]
    public class Template_SeniorAndroid
    {
        public string title;
        public string appname_h1;
        public string appdesc_text;
        public string show_url;
        public string target_url;
        public string pic_img;
        public string androiddownload_url;
        public string package_name_h1;
        public string package_version_h1;
        public string developer_h1;
        public string privacy_policy_url;
        public string permission_url;
    }

    [Serializable]
    public class Template_SeniorImgLink
    {
        public string title;
        public string desc_text;
        public string pic_img;
        public string show_url;
        public string target_url;

        /// <summary>
        /// This uses the same key scheme as Template_Sublink, but with only two text/URL pairs
        /// besides the plain title, desc_text, pic_img and link fields.
        /// </summary>
        [JsonProperty(PropertyName = "1_subpath_text")]
        public string subpath_text_1;
        [JsonProperty(PropertyName = "1_subpath_url")]
        public string subpath_url_1;

        [JsonProperty(PropertyName = "2_subpath_text")]
        public string subpath_text_2;
        [JsonProperty(PropertyName = "2_subpath_url")]
        public string subpath_url_2;
        
    }

    [Serializable]
    public class Template_SeniorGolden
    {
        public string title;
        public string desc_text;
        public string pic_img;
        public string show_url;
        public string target_url;
        /// <summary>
        /// Keys are grouped as "group_item_name", with three groups that each hold one h1 and three
        /// text/URL pairs. The field names move the numbers to the end in the same order, so
        /// "2_3_subpath_url" lands in subpath_url_2_3 and "3_h1" in h1_3.
        /// </summary>
        [JsonProperty(PropertyName = "1_h1")]
        public string h1_1;
        [JsonProperty(PropertyName = "1_1_subpath_text")]
        public string subpath_text_1_1;
        [JsonProperty(PropertyName = "1_1_subpath_url")]
        public string subpath_url_1_1;

        [JsonProperty(PropertyName = "1_2_subpath_text")]
        public string subpath_text_1_2;
        [JsonProperty(PropertyName = "1_2_subpath_url")]
        public string subpath_url_1_2;

        [JsonProperty(PropertyName = "1_3_subpath_text")]
        public string subpath_text_1_3;
        [JsonProperty(PropertyName = "1_3_subpath_url")]
        public string subpath_url_1_3;

        [JsonProperty(PropertyName = "2_h1")]
        public string h1_2;
        [JsonProperty(PropertyName = "2_1_subpath_text")]
        public string subpath_text_2_1;
        [JsonProperty(PropertyName = "2_1_subpath_url")]
        public string subpath_url_2_1;

        [JsonProperty(PropertyName = "2_2_subpath_text")]
        public string subpath_text_2_2;
        [JsonProperty(PropertyName = "2_2_subpath_url")]
        public string subpath_url_2_2;

        [JsonProperty(PropertyName = "2_3_subpath_text")]
        public string subpath_text_2_3;
        [JsonProperty(PropertyName = "2_3_subpath_url")]
        public string subpath_url_2_3;

        [JsonProperty(PropertyName = "3_h1")]
        public string h1_3;
        [JsonProperty(PropertyName = "3_1_subpath_text")]
        public string subpath_text_3_1;
        [JsonProperty(PropertyName = "3_1_subpath_url")]
        public string subpath_url_3_1;

        [JsonProperty(PropertyName = "3_2_subpath_text")]
        public string subpath_text_3_2;
        [JsonProperty(PropertyName = "3_2_subpath_url")]
        public string subpath_url_3_2;

        [JsonProperty(PropertyName = "3_3_subpath_text")]
        public string subpath_text_3_3;
        [JsonProperty(PropertyName = "3_3_subpath_url")]
        public string subpath_url_3_3;

    }

    [Serializable]
    public class Template_SeniorAndroidMulti
    {
        public string title;
        public string show_url;
        public string target_url;

        /// <summary>
        /// When the digit is not at the start, as in "appname1_h1", the field name already equals
        /// the key and needs no attribute. Only the leading-digit keys of each of the three app
        /// blocks, such as "1_androiddownload_url", are remapped, which is why the naming is mixed.
        /// </summary>
        public string appname1_h1;
        public string pic1_img;
        [JsonProperty(PropertyName = "1_androiddownload_url")]
        public string androiddownload_url_1;
        public string package_name1_h1;
        public string package_version1_h1;
        public string developer1_h1;
        [JsonProperty(PropertyName = "1_privacy_policy_url")]
        public string privacy_policy_url_1;
        [JsonProperty(PropertyName = "1_permission_url")]
        public string permission_url_1;


        public string appname2_h1;
        public string pic2_img;
        [JsonProperty(PropertyName = "2_androiddownload_url")]
        public string androiddownload_url_2;
        public string package_name2_h1;
        public string package_version2_h1;
        public string developer2_h1;
        [JsonProperty(PropertyName = "2_privacy_policy_url")]
        public string privacy_policy_url_2;
        [JsonProperty(PropertyName = "2_permission_url")]
        public string permission_url_2;

        public string appname3_h1;
        public string pic3_img;
        [JsonProperty(PropertyName = "3_androiddownload_url")]
        public string androiddownload_url_3;
        public string package_name3_h1;
        public string package_version3_h1;
        public string developer3_h1;
        [JsonProperty(PropertyName = "3_privacy_policy_url")]
        public string privacy_policy_url_3;
        [JsonProperty(PropertyName = "3_permission_url")]
        public string permission_url_3;

    }


    [Serializable]
    public class Template_SeniorIndustryCss
    {
        public string title;
        public string show_url;
        public string target_url;
        public string pic_img;
        public string desc_text;
        /// <summary>
        /// tel_phone uses the same key as Template_Phone, alongside the title, link, image and
        /// description fields also found in the other Senior classes.
        /// </summary>
        public string tel_phone;

    }
}
