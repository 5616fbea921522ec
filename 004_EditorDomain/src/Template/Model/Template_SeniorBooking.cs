/*
 * Flat string data object for a template with one picture and three numbered groups of three
 * strings.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorBooking
	{
		public string title;
		public string show_url;
		public string target_url;
		public string pic_img;
		public string desc_text;
		[JsonProperty("1_subpath_h1")]
		public string subpath_h1_1;
		/// <summary>
		/// Key 1_1_subpath_h1, the first sub-key of group 1, binds to subpath_price_1; the key
		/// itself carries no price marker, so this attribute alone sets the binding.
		/// </summary>
		[JsonProperty("1_1_subpath_h1")]
		public string subpath_price_1;
		[JsonProperty("1_subpath_url")]
		public string subpath_url_1;
		[JsonProperty("2_subpath_h1")]
		public string subpath_h1_2;
		[JsonProperty("2_1_subpath_h1")]
		public string subpath_price_2;
		[JsonProperty("2_subpath_url")]
		public string subpath_url_2;
		[JsonProperty("3_subpath_h1")]
		public string subpath_h1_3;
		[JsonProperty("3_1_subpath_h1")]
		public string subpath_price_3;
		[JsonProperty("3_subpath_url")]
		public string subpath_url_3;
	}
}
