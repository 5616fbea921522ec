/*
 * Holds one template's strings as a flat Newtonsoft.Json data object; with no JsonProperty
 * attributes, each public field reads and writes under a key equal to its own name, so renaming a
 * field changes the key.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorAndroidDetail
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
		public string androiddownload_url;
		public string package_name_h1;
		public string package_version_h1;
		public string developer_h1;
		public string privacy_policy_url;
		public string permission_url;
	}
}
