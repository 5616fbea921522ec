/*
 * Flat string data object keyed by field name: it has the fields of Template_SeniorAndroidDetail
 * up to pic6_img, then iosdownload_url in place of that class's download, package, developer and
 * policy fields.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorIosDetail
	{
		public string title;
		public string show_url;
		public string target_url;
		public string appname_h1;
		public string appdesc_text;
		public string apptag1_h1;
		public string apptag2_h1;
		public string desc_text;
		public string pic_img;
		public string pic1_img;
		public string pic2_img;
		public string pic3_img;
		public string pic4_img;
		public string pic5_img;
		public string pic6_img;
		public string iosdownload_url;
	}
}
