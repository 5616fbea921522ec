/*
 * Flat string data object for a template with two numbered groups, each a tag, text and link,
 * keyed through JsonProperty.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorTagAbstract
	{
		public string title;
		public string desc_text;
		public string show_url;
		public string target_url;
		/// <summary>
		/// These keys are the same as those of Template_SeniorSubChain's first two groups, read
		/// into differently named link fields.
		/// </summary>
		[JsonProperty("tag1_h1")]
		public string tag1h1;
		[JsonProperty("1_subpath_text")]
		public string text1;
		[JsonProperty("1_subpath_url")]
		public string targeturl1;
		[JsonProperty("tag2_h1")]
		public string tag2h1;
		[JsonProperty("2_subpath_text")]
		public string text2;
		[JsonProperty("2_subpath_url")]
		public string targeturl2;
	}
}
