/*
 * Flat string data object for a single-picture template; every field but subpath_url_1 uses its
 * own name as key, and that one binds to 1_subpath_url.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorHolography
	{
		public string title;
		public string show_url;
		public string target_url;
		public string price_h1;
		public string attribute2_h1;
		public string attribute2_subpath_text;
		public string attribute3_h1;
		public string attribute3_subpath_text;
		public string pic_img;
		[JsonProperty("1_subpath_url")]
		public string subpath_url_1;
	}
}
