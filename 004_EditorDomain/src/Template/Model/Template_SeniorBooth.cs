/*
 * Flat string data object for a template with three numbered groups, each a heading, text, picture
 * and link.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorBooth
	{
		public string title;
		public string show_url;
		public string target_url;
		[JsonProperty("1_subpath_h1")]
		public string _subpath_h1;
		[JsonProperty("1_subpath_text")]
		public string subpath_text_1;
		/// <summary>
		/// This attribute repeats the field name, so the key stays pic1_img; the picture keys put
		/// the number inside the name, while the other group keys lead with it.
		/// </summary>
		[JsonProperty("pic1_img")]
		public string pic1_img;
		[JsonProperty("1_subpath_url")]
		public string subpath_url_1;
		[JsonProperty("2_subpath_h1")]
		public string _subpath_h2;
		[JsonProperty("2_subpath_text")]
		public string subpath_text_2;
		[JsonProperty("pic2_img")]
		public string pic2_img;
		[JsonProperty("2_subpath_url")]
		public string subpath_url_2;
		[JsonProperty("3_subpath_h1")]
		public string _subpath_h3;
		[JsonProperty("3_subpath_text")]
		public string subpath_text_3;
		[JsonProperty("pic3_img")]
		public string pic3_img;
		[JsonProperty("3_subpath_url")]
		public string subpath_url_3;
	}
}
