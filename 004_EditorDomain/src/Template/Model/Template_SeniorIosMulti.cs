/*
 * Flat string data object for a template with three apps, each a name, a picture and a download
 * link.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorIosMulti
	{
		public string title;
		public string show_url;
		public string target_url;
		public string appname1_h1;
		public string pic1_img;
		/// <summary>
		/// The download links are the digit-led keys that need JsonProperty; appnameN_h1 and
		/// picN_img bind by their own names.
		/// </summary>
		[JsonProperty("1_iosdownload_url")]
		public string iosdownload_url_1;
		public string appname2_h1;
		public string pic2_img;
		[JsonProperty("2_iosdownload_url")]
		public string iosdownload_url_2;
		public string appname3_h1;
		public string pic3_img;
		[JsonProperty("3_iosdownload_url")]
		public string iosdownload_url_3;
	}
}
