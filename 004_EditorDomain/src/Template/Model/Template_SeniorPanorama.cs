/*
 * Flat string data object for a single-picture template; each key equals its field name.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorPanorama
	{
		public string title;
		public string show_url;
		public string target_url;
		public string pic_img;
		public string desc_text;
	}
}
