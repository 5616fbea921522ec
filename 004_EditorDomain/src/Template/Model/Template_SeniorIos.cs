/*
 * Flat string data object for a single-picture template with one download link; each key equals
 * its field name.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorIos
	{
		public string title;
		public string appname_h1;
		public string appdesc_text;
		public string show_url;
		public string target_url;
		public string pic_img;
		public string iosdownload_url;
	}
}
