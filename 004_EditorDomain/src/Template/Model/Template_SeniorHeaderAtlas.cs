/*
 * Flat string data object for a template with three subtitles bound from digit-led keys and three
 * pictures keyed by their field names.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorHeaderAtlas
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
		public string pic1_img;
		public string pic2_img;
		public string pic3_img;
	}
}
