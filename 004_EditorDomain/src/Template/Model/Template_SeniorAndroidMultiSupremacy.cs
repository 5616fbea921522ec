/*
 * Holds the content of a three-app Android template as public string fields that Json.NET reads
 * and writes: shared title, text and URL fields plus one group per app slot numbered 1 to 3.
 * Fields with a JsonProperty attribute bind to the quoted JSON key, and the rest bind to their own
 * names. A key missing from the JSON leaves its field null.
 */
namespace Editor.Domain.Template.Model
{
    using Newtonsoft.Json;
    using System;

    [Serializable]
    public class Template_SeniorAndroidMultiSupremacy
    {
        public string title;
        public string desc_text;
        public string show_url;
        public string target_url;
        /// <summary>
        /// JSON keys that begin with a digit cannot be C# identifiers, so the attribute maps them
        /// onto renamed fields. Renaming such a field is harmless, but changing the quoted key
        /// breaks the binding.
        /// </summary>
        [JsonProperty("1_appdesc_text")]
        public string app1desc;
        [JsonProperty("2_appdesc_text")]
        public string app2desc;
        [JsonProperty("3_appdesc_text")]
        public string app3desc;
        [JsonProperty("3_subpath_h1")]
        public string more;
        [JsonProperty("pic_img")]
        public string picimg;
        [JsonProperty("appname1_h1")]
        public string app1name;
        [JsonProperty("pic1_img")]
        public string pic1img;
        [JsonProperty("1_androiddownload_url")]
        public string app1download;
        /// <summary>
        /// This field has no attribute, so its JSON key is the field name itself, and renaming it
        /// changes the key.
        /// </summary>
        public string package_name1_h1;
        public string package_version1_h1;
        public string developer1_h1;
        [JsonProperty("1_privacy_policy_url")]
        public string privacy_policy_url_1;
        [JsonProperty("1_permission_url")]
        public string permission_url_1;
        [JsonProperty("appname2_h1")]
        public string app2name;
        [JsonProperty("pic2_img")]
        public string pic2img;
        [JsonProperty("2_androiddownload_url")]
        public string app2download;
        public string package_name2_h1;
        public string package_version2_h1;
        public string developer2_h1;
        [JsonProperty("2_privacy_policy_url")]
        public string privacy_policy_url_2;
        [JsonProperty("2_permission_url")]
        public string permission_url_2;
        [JsonProperty("appname3_h1")]
        public string app3name;
        [JsonProperty("pic3_img")]
        public string pic3img;
        [JsonProperty("3_androiddownload_url")]
        public string app3download;
        public string package_name3_h1;
        public string package_version3_h1;
        public string developer3_h1;
        [JsonProperty("3_privacy_policy_url")]
        public string privacy_policy_url_3;
        [JsonProperty("3_permission_url")]
        public string permission_url_3;
    }
}
