/*
 * Flat string data object: three subtitles, two numbered groups of four texts and a link, one
 * 3_subpath_h1 value and four pictures.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorNavigationSupremacy
	{
		public string title;
		public string desc_text;
		public string show_url;
		public string target_url;
		[JsonProperty("1_subtitle_h1")]
		public string pictitle1;
		[JsonProperty("2_subtitle_h1")]
		public string pictitle2;
		[JsonProperty("3_subtitle_h1")]
		public string pictitle3;
		[JsonProperty("1_1_subpath_text")]
		public string h11;
		[JsonProperty("1_2_subpath_text")]
		public string h12;
		[JsonProperty("1_3_subpath_text")]
		public string h13;
		[JsonProperty("1_4_subpath_text")]
		public string h14;
		[JsonProperty("1_subpath_url")]
		public string targeturl1;
		[JsonProperty("2_1_subpath_text")]
		public string h21;
		[JsonProperty("2_2_subpath_text")]
		public string h22;
		[JsonProperty("2_3_subpath_text")]
		public string h23;
		[JsonProperty("2_4_subpath_text")]
		public string h24;
		[JsonProperty("2_subpath_url")]
		public string targeturl2;
		[JsonProperty("3_subpath_h1")]
		public string more;
		[JsonProperty("pic1_img")]
		public string pic1img;
		[JsonProperty("pic2_img")]
		public string pic2img;
		[JsonProperty("pic3_img")]
		public string pic3img;
		[JsonProperty("pic4_img")]
		public string pic4img;
	}
}
