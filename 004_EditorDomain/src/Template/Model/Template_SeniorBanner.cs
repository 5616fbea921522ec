/*
 * Flat string data object for a template with one picture and three numbered heading and link
 * pairs.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorBanner
	{
		public string title;
		public string show_url;
		public string target_url;
		public string pic_img;
		public string desc_text;
		/// <summary>
		/// In _subpath_h2 and _subpath_h3 the trailing digit is the group number from the key's
		/// prefix, not the key's h1 suffix; _subpath_h1 fits both readings.
		/// </summary>
		[JsonProperty("1_subpath_h1")]
		public string _subpath_h1;
		[JsonProperty("1_subpath_url")]
		public string _subpath_url1;
		[JsonProperty("2_subpath_h1")]
		public string _subpath_h2;
		[JsonProperty("2_subpath_url")]
		public string _subpath_url2;
		[JsonProperty("3_subpath_h1")]
		public string _subpath_h3;
		[JsonProperty("3_subpath_url")]
		public string _subpath_url3;
	}
}
