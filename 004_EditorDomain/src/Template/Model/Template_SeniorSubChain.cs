/*
 * Flat string data object for a template with three numbered groups, each a tag, a text and a
 * link.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorSubChain
	{
		public string title;
		public string desc_text;
		public string show_url;
		public string target_url;
		/// <summary>
		/// The tagN_h1 keys need JsonProperty because the field names drop the underscore; the text
		/// and link fields get digit-led keys.
		/// </summary>
		[JsonProperty("tag1_h1")]
		public string tag1h1;
		[JsonProperty("1_subpath_text")]
		public string text1;
		[JsonProperty("1_subpath_url")]
		public string target1;
		[JsonProperty("tag2_h1")]
		public string tag2h1;
		[JsonProperty("2_subpath_text")]
		public string text2;
		[JsonProperty("2_subpath_url")]
		public string target2;
		[JsonProperty("tag3_h1")]
		public string tag3h1;
		[JsonProperty("3_subpath_text")]
		public string text3;
		[JsonProperty("3_subpath_url")]
		public string target3;
	}
}
