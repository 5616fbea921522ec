/*
 * Flat string data object for a template with four numbered goods groups, each a title, text and
 * link bound through JsonProperty and a picture keyed picN_img.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorGoodsWindow
	{
		public string title;
		public string show_url;
		public string target_url;
		[JsonProperty("1_subtitle_h1")]
		public string goods1title;
		[JsonProperty("1_subdesc_h1")]
		public string goods1text;
		[JsonProperty("1_subpath_url")]
		public string goods1url;
		public string pic1_img;
		[JsonProperty("2_subtitle_h1")]
		public string goods2title;
		[JsonProperty("2_subdesc_h1")]
		public string goods2text;
		[JsonProperty("2_subpath_url")]
		public string goods2url;
		public string pic2_img;
		[JsonProperty("3_subtitle_h1")]
		public string goods3title;
		[JsonProperty("3_subdesc_h1")]
		public string goods3text;
		[JsonProperty("3_subpath_url")]
		public string goods3url;
		public string pic3_img;
		[JsonProperty("4_subtitle_h1")]
		public string goods4title;
		[JsonProperty("4_subdesc_h1")]
		public string goods4text;
		[JsonProperty("4_subpath_url")]
		public string goods4url;
		public string pic4_img;
	}
}
