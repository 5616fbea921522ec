/*
 * Flat string data object for a template with three tags, one picture and three numbered groups of
 * three texts and a link.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorHotspotGuide
	{
		public string title;
		public string desc_text;
		public string show_url;
		public string target_url;
		/// <summary>
		/// The tag keys equal the field names and carry no digit prefix.
		/// </summary>
		public string tag1_h1;
		public string tag2_h1;
		public string tag3_h1;
		/// <summary>
		/// Keys read group then item: 2_3_subpath_text is group 2, item 3, bound to
		/// subpath_text_2_3, so the field suffix repeats the key prefix in the same order.
		/// </summary>
		[JsonProperty("1_1_subpath_text")]
		public string subpath_text_1_1;
		[JsonProperty("1_2_subpath_text")]
		public string subpath_text_1_2;
		[JsonProperty("1_3_subpath_text")]
		public string subpath_text_1_3;
		[JsonProperty("1_subpath_url")]
		public string subpath_url_1;
		[JsonProperty("2_1_subpath_text")]
		public string subpath_text_2_1;
		[JsonProperty("2_2_subpath_text")]
		public string subpath_text_2_2;
		[JsonProperty("2_3_subpath_text")]
		public string subpath_text_2_3;
		[JsonProperty("2_subpath_url")]
		public string subpath_url_2;
		[JsonProperty("3_1_subpath_text")]
		public string subpath_text_3_1;
		[JsonProperty("3_2_subpath_text")]
		public string subpath_text_3_2;
		[JsonProperty("3_3_subpath_text")]
		public string subpath_text_3_3;
		[JsonProperty("3_subpath_url")]
		public string subpath_url_3;
		public string pic_img;
	}
}
