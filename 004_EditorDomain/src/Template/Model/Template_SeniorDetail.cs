/*
 * Flat string data object for a template with one picture and three pairs of strings under group
 * 1.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorDetail
	{
		public string title;
		public string desc_text;
		public string show_url;
		public string target_url;
		[JsonProperty("1_pic_img")]
		public string pic_img;
		/// <summary>
		/// Key 1_2_1_subpath_h1 binds to subpath_h1_2 and 1_2_2_subpath_h1 to subpath_h1_des_2: the
		/// middle digit picks the field pair, the last digit which field of it.
		/// </summary>
		[JsonProperty("1_1_1_subpath_h1")]
		public string subpath_h1_1;
		[JsonProperty("1_1_2_subpath_h1")]
		public string subpath_h1_des_1;
		[JsonProperty("1_2_1_subpath_h1")]
		public string subpath_h1_2;
		[JsonProperty("1_2_2_subpath_h1")]
		public string subpath_h1_des_2;
		[JsonProperty("1_3_1_subpath_h1")]
		public string subpath_h1_3;
		[JsonProperty("1_3_2_subpath_h1")]
		public string subpath_h1_des_3;
		[JsonProperty("1_subpath_url")]
		public string subpath_url;
	}
}
