/*
 * Flat string data object for a template with three picture fields; each key equals its field
 * name.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorAtlas
	{
		public string title;
		public string desc_text;
		public string show_url;
		public string target_url;
		public string pic1_img;
		public string pic2_img;
		public string pic3_img;
	}
}
