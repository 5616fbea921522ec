/*
 * Flat string data object for a template with two numbered groups, each two texts, two tags, a
 * price and a link, plus two pictures.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorGoodsCardSlogan
	{
		public string title;
		public string show_url;
		public string target_url;
		[JsonProperty("1_1_subpath_text")]
		public string subpath_text_1_1;
		[JsonProperty("1_2_subpath_text")]
		public string subpath_text_1_2;
		/// <summary>
		/// Tag fields have no attribute, so their keys are their own names, like tag1_1_h1 with the
		/// group number after the word, unlike the digit-led keys around them.
		/// </summary>
		public string tag1_1_h1;
		public string tag1_2_h1;
		[JsonProperty("1_subprice_h1")]
		public string subprice_h1_1;
		[JsonProperty("1_subpath_url")]
		public string subpath_url_1;
		[JsonProperty("2_1_subpath_text")]
		public string subpath_text_2_1;
		[JsonProperty("2_2_subpath_text")]
		public string subpath_text_2_2;
		public string tag2_1_h1;
		public string tag2_2_h1;
		[JsonProperty("2_subprice_h1")]
		public string subprice_h1_2;
		[JsonProperty("2_subpath_url")]
		public string subpath_url_2;
		public string pic1_img;
		public string pic2_img;
	}
}
