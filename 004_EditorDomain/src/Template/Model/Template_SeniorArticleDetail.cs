/*
 * Flat string data object for a template with two numbered groups; keys that begin with a digit
 * cannot be C# identifiers, so JsonProperty binds them to the article fields.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorArticleDetail
	{
		public string title;
		public string desc_text;
		public string show_url;
		public string target_url;
		[JsonProperty("1_subtitle_h1")]
		public string article1title;
		[JsonProperty("1_subdesc_h1")]
		public string article1text;
		[JsonProperty("1_subpath_url")]
		public string article1url;
		/// <summary>
		/// The picture fields have no attribute and keep their field names as keys.
		/// </summary>
		public string pic1_img;
		[JsonProperty("2_subtitle_h1")]
		public string article2title;
		[JsonProperty("2_subdesc_h1")]
		public string article2text;
		[JsonProperty("2_subpath_url")]
		public string article2url;
		public string pic2_img;
	}
}
