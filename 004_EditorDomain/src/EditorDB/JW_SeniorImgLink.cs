/*
 * Completes the row class with its defaults and table metadata. The constructor sets every string
 * column to String.Empty, OnlineStatus to None and LastUpdateTime to the current local time, and
 * the static fields name the table and its key column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Windows;

namespace Editor.Domain.EditorDB
{
	public partial class JW_SeniorImgLink
	{
		#region Constructor
		/// <summary>
		/// Writes fields directly, so no PropertyChanged is raised during construction.
		/// </summary>
		public JW_SeniorImgLink()
		{
			#region [Init]
			_OnlineStatus = Editor.Domain.CommEnum.EOnlineStatus.None;
			_LocalStatus = String.Empty;
			_Title = String.Empty;
			_TitleBak = String.Empty;
			_DescText = String.Empty;
			_DescTextBak = String.Empty;
			_PicImg = String.Empty;
			_PicImgBak = String.Empty;
			_ShowUrl = String.Empty;
			_ShowUrlBak = String.Empty;
			_TargetUrl = String.Empty;
			_TargetUrlBak = String.Empty;
			_SubpathText1 = String.Empty;
			_SubpathText1Bak = String.Empty;
			_SubpathUrl1 = String.Empty;
			_SubpathUrl1Bak = String.Empty;
			_SubpathText2 = String.Empty;
			_SubpathText2Bak = String.Empty;
			_SubpathUrl2 = String.Empty;
			_SubpathUrl2Bak = String.Empty;
			_Reason = String.Empty;
			_PhoneLibRelationsBak = String.Empty;
			_PhoneLibRelations = String.Empty;
			_AppLibRelationsBak = String.Empty;
			_AppLibRelations = String.Empty;
			_ImageLibRelationsBak = String.Empty;
			_ImageLibRelations = String.Empty;
			_LastUpdateTime = DateTime.Now;
			#endregion
		}
		#endregion
		#region Static
		public static readonly string TableName = "JW_SeniorImgLink";
		/// <summary>
		/// static readonly fixes only the reference; the list itself can still be changed.
		/// </summary>
		public static readonly List<String> Primarykey = new List<String>() { "UUID" };
		#endregion
	}
}
