/*
 * Flat string data object: three subtitles, two numbered products of title, price and link, one
 * 3_subpath_h1 value and four pictures.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorSupremeGoods
	{
		public string title;
		public string desc_text;
		public string show_url;
		public string target_url;
		[JsonProperty("1_subtitle_h1")]
		public string subtitle_h1_1;
		[JsonProperty("2_subtitle_h1")]
		public string subtitle_h1_2;
		[JsonProperty("3_subtitle_h1")]
		public string subtitle_h1_3;
		/// <summary>
		/// Product keys put the number first, as in 1_product_url, while the fields put it last, as
		/// in product_url_1.
		/// </summary>
		[JsonProperty("1_product_title_h1")]
		public string product_title_h1_1;
		[JsonProperty("1_product_price_h1")]
		public string product_price_h1_1;
		[JsonProperty("1_product_url")]
		public string product_url_1;
		[JsonProperty("2_product_title_h1")]
		public string product_title_h1_2;
		[JsonProperty("2_product_price_h1")]
		public string product_price_h1_2;
		[JsonProperty("2_product_url")]
		public string product_url_2;
		[JsonProperty("3_subpath_h1")]
		public string subpath_h1_3;
		/// <summary>
		/// The pictures have no attribute and bind by field name.
		/// </summary>
		public string pic1_img;
		public string pic2_img;
		public string pic3_img;
		public string pic4_img;
	}
}
