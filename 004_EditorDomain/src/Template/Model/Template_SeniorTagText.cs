/*
 * Flat string data object for a template with one picture and three numbered groups of tag, text
 * and link.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorTagText
	{
		public string title;
		public string desc_text;
		public string show_url;
		public string target_url;
		/// <summary>
		/// These keys equal Template_SeniorSubChain's; the link fields here are prourlN, and
		/// pic_img is the one key that class lacks.
		/// </summary>
		[JsonProperty("tag1_h1")]
		public string tag1h1;
		[JsonProperty("1_subpath_text")]
		public string text1;
		[JsonProperty("1_subpath_url")]
		public string prourl1;
		[JsonProperty("tag2_h1")]
		public string tag2h1;
		[JsonProperty("2_subpath_text")]
		public string text2;
		[JsonProperty("2_subpath_url")]
		public string prourl2;
		[JsonProperty("tag3_h1")]
		public string tag3h1;
		[JsonProperty("3_subpath_text")]
		public string text3;
		[JsonProperty("3_subpath_url")]
		public string prourl3;
		public string pic_img;
	}
}
