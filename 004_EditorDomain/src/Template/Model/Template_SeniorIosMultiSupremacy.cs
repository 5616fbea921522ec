/*
 * Holds the content of a three-app iOS template for Json.NET, with the same shared fields and slot
 * keys as the Android model but only a name, image and download link for each app.
 */
namespace Editor.Domain.Template.Model
{
    using Newtonsoft.Json;
    using System;

    [Serializable]
    public class Template_SeniorIosMultiSupremacy
    {
        /// <summary>
        /// These four fields have no attribute, so they bind to JSON keys spelled exactly like the
        /// field names.
        /// </summary>
        public string title;
        public string desc_text;
        public string show_url;
        public string target_url;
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
        /// <summary>
        /// Download links use the 1_iosdownload_url to 3_iosdownload_url keys, while the Android
        /// model uses androiddownload keys.
        /// </summary>
        [JsonProperty("1_iosdownload_url")]
        public string app1download;
        [JsonProperty("appname2_h1")]
        public string app2name;
        [JsonProperty("pic2_img")]
        public string pic2img;
        [JsonProperty("2_iosdownload_url")]
        public string app2download;
        [JsonProperty("appname3_h1")]
        public string app3name;
        [JsonProperty("pic3_img")]
        public string pic3img;
        [JsonProperty("3_iosdownload_url")]
        public string app3download;
    }
}
