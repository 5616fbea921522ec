/*
 * Copies the current row of a DbDataReader into an MSeniorSubChain entity, either every known
 * column or only the columns the caller names. With no column list it reads a fixed set of column
 * names one after another and hands each raw value to the model's matching SqlSet method. With a
 * list it looks up each column by its ColumnName and uses a switch to reach the same setter. The
 * reader must already be on a row, because the method never advances it, and all errors are logged
 * instead of being thrown back to the caller.
 */
using Editor.Domain.EditorDB;
using Editor.Domain.SQL;
using Editor.Domain.SQL.Model;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using Prilarix.Common;
using Dal = Editor.DalSQLite;
using System.Windows;
using System.Windows.Controls;
using log4net.Layout;
using Pro.Common;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorSubChain
	{
		#region 从读取器中读取实体
		/// <summary>
		/// 将阅读器中读取到的列赋值到目标实体对象中。
		/// 如果未指定列，则按全部列赋值；否则只赋值指定的列。
		/// </summary>
		/// <param name="aReader">数据读取器，用于从数据库中获取数据。</param>
		/// <param name="aTargetModel">目标实体对象，它将被赋值为阅读器中读取的数据。</param>
		/// <param name="aColumns">外部指定的列</param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void ReaderToModel( DbDataReader aReader,  MSeniorSubChain aTargetModel, params SqlColumn[] aColumns )
		{
			// The null-model check comes first, so a null model returns before the reader is
			// touched, even if the reader itself is null. Everything after it sits in this try, so
			// the first failing lookup or setter ends the copy and leaves the model partly filled.
			try {
				// 如果传入的模型为空，直接退出
				if ( aTargetModel == null) return ;
				// 如果未指定列，那么就读取所有列
				if (aColumns == null || aColumns.Length == 0) 
				{
					#region 直接按照属性给实体赋值
					// 将read中读取的值赋给实体对象相应的属性
					aTargetModel.SqlSetUUID( aReader[ "UUID" ] );
					// This path needs every one of these names in the result set. Each value is
					// passed as the raw object, DBNull included, and any conversion happens inside
					// the setter.
					aTargetModel.SqlSetID( aReader[ "ID" ] );
					aTargetModel.SqlSetPlanUUID( aReader[ "PlanUUID" ] );
					aTargetModel.SqlSetPlanID( aReader[ "PlanID" ] );
					aTargetModel.SqlSetGroupUUID( aReader[ "GroupUUID" ] );
					aTargetModel.SqlSetGroupID( aReader[ "GroupID" ] );
					aTargetModel.SqlSetConflictsStatus( aReader[ "ConflictsStatus" ] );
					aTargetModel.SqlSetRepeatStatus( aReader[ "RepeatStatus" ] );
					aTargetModel.SqlSetOnlineStatus( aReader[ "OnlineStatus" ] );
					aTargetModel.SqlSetLocalStatus( aReader[ "LocalStatus" ] );
					aTargetModel.SqlSetTag( aReader[ "Tag" ] );
					aTargetModel.SqlSetTagBak( aReader[ "TagBak" ] );
					aTargetModel.SqlSetTitle( aReader[ "Title" ] );
					aTargetModel.SqlSetTitleBak( aReader[ "TitleBak" ] );
					aTargetModel.SqlSetDescText( aReader[ "DescText" ] );
					aTargetModel.SqlSetDescTextBak( aReader[ "DescTextBak" ] );
					aTargetModel.SqlSetShowUrl( aReader[ "ShowUrl" ] );
					aTargetModel.SqlSetShowUrlBak( aReader[ "ShowUrlBak" ] );
					aTargetModel.SqlSetTargetUrl( aReader[ "TargetUrl" ] );
					aTargetModel.SqlSetTargetUrlBak( aReader[ "TargetUrlBak" ] );
					// The assignments run strictly in this order, which decides what survives a
					// failure. For example, if the query has no H11 column, UUID through
					// TargetUrlBak are already set when the lookup throws, and H11 onward keep
					// their previous values.
					aTargetModel.SqlSetH11( aReader[ "H11" ] );
					aTargetModel.SqlSetH11Bak( aReader[ "H11Bak" ] );
					aTargetModel.SqlSetText1( aReader[ "Text1" ] );
					aTargetModel.SqlSetText1Bak( aReader[ "Text1Bak" ] );
					aTargetModel.SqlSetTarget1( aReader[ "Target1" ] );
					aTargetModel.SqlSetTarget1Bak( aReader[ "Target1Bak" ] );
					aTargetModel.SqlSetH21( aReader[ "H21" ] );
					aTargetModel.SqlSetH21Bak( aReader[ "H21Bak" ] );
					aTargetModel.SqlSetText2( aReader[ "Text2" ] );
					aTargetModel.SqlSetText2Bak( aReader[ "Text2Bak" ] );
					aTargetModel.SqlSetTarget2( aReader[ "Target2" ] );
					aTargetModel.SqlSetTarget2Bak( aReader[ "Target2Bak" ] );
					aTargetModel.SqlSetH31( aReader[ "H31" ] );
					aTargetModel.SqlSetH31Bak( aReader[ "H31Bak" ] );
					aTargetModel.SqlSetText3( aReader[ "Text3" ] );
					aTargetModel.SqlSetText3Bak( aReader[ "Text3Bak" ] );
					aTargetModel.SqlSetTarget3( aReader[ "Target3" ] );
					aTargetModel.SqlSetTarget3Bak( aReader[ "Target3Bak" ] );
					aTargetModel.SqlSetPause( aReader[ "Pause" ] );
					aTargetModel.SqlSetPauseBak( aReader[ "PauseBak" ] );
					aTargetModel.SqlSetRepeat( aReader[ "Repeat" ] );
					aTargetModel.SqlSetRepeatBak( aReader[ "RepeatBak" ] );
					aTargetModel.SqlSetReason( aReader[ "Reason" ] );
					// For the three relation pairs the Bak value is set before the live value,
					// unlike the earlier pairs. Both still come from the same row.
					aTargetModel.SqlSetPhoneLibRelationsBak( aReader[ "PhoneLibRelationsBak" ] );
					aTargetModel.SqlSetPhoneLibRelations( aReader[ "PhoneLibRelations" ] );
					aTargetModel.SqlSetAppLibRelationsBak( aReader[ "AppLibRelationsBak" ] );
					aTargetModel.SqlSetAppLibRelations( aReader[ "AppLibRelations" ] );
					aTargetModel.SqlSetImageLibRelationsBak( aReader[ "ImageLibRelationsBak" ] );
					aTargetModel.SqlSetImageLibRelations( aReader[ "ImageLibRelations" ] );
					// LastUpdateTime is the final assignment, so it is only set when every earlier
					// column was read without error.
					aTargetModel.SqlSetLastUpdateTime( aReader[ "LastUpdateTime" ] );
				#endregion
				}else 
				{
					#region 按照指定的列赋值
					// Columns are handled in the caller's array order. A duplicate ColumnName
					// reads the same row value again and sets the same property twice, which
					// leaves the result unchanged.
					foreach ( var column in aColumns) 
					{
						// 将read中读取的值赋给实体对象相应的属性，读取的是属性指定的数据库的列名
						object value = null;
						// The value is read before the switch. A listed name that matches no case
						// is still looked up in the reader and can throw there, even though
						// nothing would be assigned for it.
						value = aReader[ column.ColumnName ];

						// 根据列名设置到新增模型的对应属性中
						switch ( column.ColumnName )
						{
							
							// String cases match exactly and are case-sensitive, so a column named
							// "uuid" or "Uuid" is read but not assigned.
							case "UUID":
								aTargetModel.SqlSetUUID( value );
								break;
								
							
							case "ID":
								aTargetModel.SqlSetID( value );
								break;
								
							
							case "PlanUUID":
								aTargetModel.SqlSetPlanUUID( value );
								break;
								
							
							case "PlanID":
								aTargetModel.SqlSetPlanID( value );
								break;
								
							
							case "GroupUUID":
								aTargetModel.SqlSetGroupUUID( value );
								break;
								
							
							case "GroupID":
								aTargetModel.SqlSetGroupID( value );
								break;
								
							
							case "ConflictsStatus":
								aTargetModel.SqlSetConflictsStatus( value );
								break;
								
							
							case "RepeatStatus":
								aTargetModel.SqlSetRepeatStatus( value );
								break;
								
							
							case "OnlineStatus":
								aTargetModel.SqlSetOnlineStatus( value );
								break;
								
							
							case "LocalStatus":
								aTargetModel.SqlSetLocalStatus( value );
								break;
								
							
							case "Tag":
								aTargetModel.SqlSetTag( value );
								break;
								
							
							case "TagBak":
								aTargetModel.SqlSetTagBak( value );
								break;
								
							
							// Title and TitleBak are separate cases, so a caller can ask for only
							// the live value, only the backup, or both. Each one reaches only its
							// own setter.
							case "Title":
								aTargetModel.SqlSetTitle( value );
								break;
								
							
							case "TitleBak":
								aTargetModel.SqlSetTitleBak( value );
								break;
								
							
							case "DescText":
								aTargetModel.SqlSetDescText( value );
								break;
								
							
							case "DescTextBak":
								aTargetModel.SqlSetDescTextBak( value );
								break;
								
							
							case "ShowUrl":
								aTargetModel.SqlSetShowUrl( value );
								break;
								
							
							case "ShowUrlBak":
								aTargetModel.SqlSetShowUrlBak( value );
								break;
								
							
							case "TargetUrl":
								aTargetModel.SqlSetTargetUrl( value );
								break;
								
							
							case "TargetUrlBak":
								aTargetModel.SqlSetTargetUrlBak( value );
								break;
								
							
							case "H11":
								aTargetModel.SqlSetH11( value );
								break;
								
							
							case "H11Bak":
								aTargetModel.SqlSetH11Bak( value );
								break;
								
							
							case "Text1":
								aTargetModel.SqlSetText1( value );
								break;
								
							
							case "Text1Bak":
								aTargetModel.SqlSetText1Bak( value );
								break;
								
							
							case "Target1":
								aTargetModel.SqlSetTarget1( value );
								break;
								
							
							case "Target1Bak":
								aTargetModel.SqlSetTarget1Bak( value );
								break;
								
							
							case "H21":
								aTargetModel.SqlSetH21( value );
								break;
								
							
							case "H21Bak":
								aTargetModel.SqlSetH21Bak( value );
								break;
								
							
							case "Text2":
								aTargetModel.SqlSetText2( value );
								break;
								
							
							case "Text2Bak":
								aTargetModel.SqlSetText2Bak( value );
								break;
								
							
							case "Target2":
								aTargetModel.SqlSetTarget2( value );
								break;
								
							
							case "Target2Bak":
								aTargetModel.SqlSetTarget2Bak( value );
								break;
								
							
							case "H31":
								aTargetModel.SqlSetH31( value );
								break;
								
							
							case "H31Bak":
								aTargetModel.SqlSetH31Bak( value );
								break;
								
							
							case "Text3":
								aTargetModel.SqlSetText3( value );
								break;
								
							
							case "Text3Bak":
								aTargetModel.SqlSetText3Bak( value );
								break;
								
							
							case "Target3":
								aTargetModel.SqlSetTarget3( value );
								break;
								
							
							case "Target3Bak":
								aTargetModel.SqlSetTarget3Bak( value );
								break;
								
							
							case "Pause":
								aTargetModel.SqlSetPause( value );
								break;
								
							
							case "PauseBak":
								aTargetModel.SqlSetPauseBak( value );
								break;
								
							
							case "Repeat":
								aTargetModel.SqlSetRepeat( value );
								break;
								
							
							case "RepeatBak":
								aTargetModel.SqlSetRepeatBak( value );
								break;
								
							
							case "Reason":
								aTargetModel.SqlSetReason( value );
								break;
								
							
							// The relation columns follow the same pattern as the text fields: a
							// live column and a Bak column, each with its own setter.
							case "PhoneLibRelationsBak":
								aTargetModel.SqlSetPhoneLibRelationsBak( value );
								break;
								
							
							case "PhoneLibRelations":
								aTargetModel.SqlSetPhoneLibRelations( value );
								break;
								
							
							case "AppLibRelationsBak":
								aTargetModel.SqlSetAppLibRelationsBak( value );
								break;
								
							
							case "AppLibRelations":
								aTargetModel.SqlSetAppLibRelations( value );
								break;
								
							
							case "ImageLibRelationsBak":
								aTargetModel.SqlSetImageLibRelationsBak( value );
								break;
								
							
							case "ImageLibRelations":
								aTargetModel.SqlSetImageLibRelations( value );
								break;
								
							
							// There is no default case, so unknown column names are skipped
							// silently once their value has been read.
							case "LastUpdateTime":
								aTargetModel.SqlSetLastUpdateTime( value );
								break;
								
						}
					}
					#endregion
				}
			}
			catch (Exception ex)
			{
				// The exception is only logged and the method returns normally. A caller cannot
				// tell a complete copy from one that stopped partway, and has to inspect the model
				// to find out.
				App.Logging.LogContext.GetLogger().Print.Error(ex);
			}
		}
		#endregion



	}
}
