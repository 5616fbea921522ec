/*
 * Flat string data object whose one digit-led key, 1_h1, binds to h1_1; the other fields use their
 * names as keys.
 */
using System;
using Newtonsoft.Json;

namespace Editor.Domain.Template.Model
{
	[Serializable]
	public class Template_SeniorHunter
	{
		public string title;
		public string desc_text;
		public string show_url;
		public string target_url;
		[JsonProperty("1_h1")]
		public string h1_1;
	}
}
