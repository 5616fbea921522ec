/*
 * Flat string data object for a template with two numbered groups of title, text, price and link
 * keys, plus two pictures.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorCard
	{
		public string title;
		public string desc_text;
		public string show_url;
		public string target_url;
		[JsonProperty("1_subtitle_h1")]
		public string subtitle_h1_1;
		[JsonProperty("1_subpath_text")]
		public string subpath_text_1;
		[JsonProperty("1_subprice_h1")]
		public string subprice_h1_1;
		[JsonProperty("1_subpath_url")]
		public string subpath_url_1;
		[JsonProperty("2_subtitle_h1")]
		public string subtitle_h1_2;
		[JsonProperty("2_subpath_text")]
		public string subpath_text_2;
		[JsonProperty("2_subprice_h1")]
		public string subprice_h1_2;
		[JsonProperty("2_subpath_url")]
		public string subpath_url_2;
		/// <summary>
		/// The pictures have no attribute and keep their field names as keys, outside the digit-led
		/// key scheme.
		/// </summary>
		public string pic1_img;
		public string pic2_img;
	}
}
