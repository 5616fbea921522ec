/*
 * Copies one result row from a data reader into an MSeniorAndroidMulti model by passing each raw
 * column value to the model's matching SqlSet method. With no column list it reads a fixed set of
 * named columns. With a column list it reads only those columns and routes each one through a
 * switch on its name. The reader must already be positioned on a row. Any exception is logged and
 * swallowed, so the caller gets no signal and the model may be only partly filled.
 */
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Model;
using System;
using System.Data.Common;
using System.Data.SQLite;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace Editor.BLL.EditorDB
{
	public partial class BSeniorAndroidMulti
	{
		/// <summary>
		/// The JIT never inlines this method, so it keeps its own frame in stack traces, including
		/// the one logged by the catch below.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ReaderToModel(DbDataReader aReader, MSeniorAndroidMulti aTargetModel, params SqlColumn[] aColumns)
		{
			// Everything, including reader access, runs inside this try. A missing column, a null
			// reader or an unread reader ends the copy at that point and is only logged, leaving
			// fields already set in place.
			try
			{
				// A null target is a silent no-op: nothing is read from the reader and nothing is
				// logged.
				if (aTargetModel == null) { return; }

				// A null or empty column list means "load everything". That makes
				// ReaderToModel(reader, model) the normal way to map a full row.
				if (aColumns == null || aColumns.Length == 0)
				{
					#region 列赋值
					// Each name here is looked up on the reader, and a name absent from the result
					// set makes the indexer throw. The query feeding this path therefore has to
					// select every one of these columns, or the setters after the first missing
					// one are never called.
					aTargetModel.SqlSetUUID(aReader["UUID"]);
					aTargetModel.SqlSetID(aReader["ID"]);
					aTargetModel.SqlSetPlanUUID(aReader["PlanUUID"]);
					aTargetModel.SqlSetPlanID(aReader["PlanID"]);
					aTargetModel.SqlSetGroupUUID(aReader["GroupUUID"]);
					aTargetModel.SqlSetGroupID(aReader["GroupID"]);
					aTargetModel.SqlSetConflictsStatus(aReader["ConflictsStatus"]);
					aTargetModel.SqlSetRepeatStatus(aReader["RepeatStatus"]);
					aTargetModel.SqlSetOnlineStatus(aReader["OnlineStatus"]);
					aTargetModel.SqlSetLocalStatus(aReader["LocalStatus"]);
					aTargetModel.SqlSetTag(aReader["Tag"]);
					aTargetModel.SqlSetTagBak(aReader["TagBak"]);
					aTargetModel.SqlSetTitle(aReader["Title"]);
					aTargetModel.SqlSetTitleBak(aReader["TitleBak"]);
					aTargetModel.SqlSetShowUrl(aReader["ShowUrl"]);
					aTargetModel.SqlSetShowUrlBak(aReader["ShowUrlBak"]);
					aTargetModel.SqlSetTargetUrl(aReader["TargetUrl"]);
					aTargetModel.SqlSetTargetUrlBak(aReader["TargetUrlBak"]);
					aTargetModel.SqlSetAppname1H1(aReader["Appname1H1"]);
					aTargetModel.SqlSetAppname1H1Bak(aReader["Appname1H1Bak"]);
					aTargetModel.SqlSetPic1Img(aReader["Pic1Img"]);
					aTargetModel.SqlSetPic1ImgBak(aReader["Pic1ImgBak"]);
					aTargetModel.SqlSetAndroiddownloadUrl1(aReader["Androiddownloadurl1"]);
					aTargetModel.SqlSetAndroiddownloadUrl1Bak(aReader["Androiddownloadurl1Bak"]);
					aTargetModel.SqlSetPackageName1H1(aReader["PackageName1H1"]);
					aTargetModel.SqlSetPackageName1H1Bak(aReader["PackageName1H1Bak"]);
					aTargetModel.SqlSetPackageVersion1H1(aReader["PackageVersion1H1"]);
					aTargetModel.SqlSetPackageVersion1H1Bak(aReader["PackageVersion1H1Bak"]);
					aTargetModel.SqlSetAppname2H1(aReader["Appname2H1"]);
					aTargetModel.SqlSetAppname2H1Bak(aReader["Appname2H1Bak"]);
					aTargetModel.SqlSetPic2Img(aReader["Pic2Img"]);
					aTargetModel.SqlSetPic2ImgBak(aReader["Pic2ImgBak"]);
					aTargetModel.SqlSetAndroiddownloadUrl2(aReader["Androiddownloadurl2"]);
					aTargetModel.SqlSetAndroiddownloadUrl2Bak(aReader["Androiddownloadurl2Bak"]);
					aTargetModel.SqlSetPackageName2H1(aReader["PackageName2H1"]);
					aTargetModel.SqlSetPackageName2H1Bak(aReader["PackageName2H1Bak"]);
					aTargetModel.SqlSetPackageVersion2H1(aReader["PackageVersion2H1"]);
					aTargetModel.SqlSetPackageVersion2H1Bak(aReader["PackageVersion2H1Bak"]);
					aTargetModel.SqlSetAppname3H1(aReader["Appname3H1"]);
					aTargetModel.SqlSetAppname3H1Bak(aReader["Appname3H1Bak"]);
					aTargetModel.SqlSetPic3Img(aReader["Pic3Img"]);
					aTargetModel.SqlSetPic3ImgBak(aReader["Pic3ImgBak"]);
					aTargetModel.SqlSetAndroiddownloadUrl3(aReader["Androiddownloadurl3"]);
					aTargetModel.SqlSetAndroiddownloadUrl3Bak(aReader["Androiddownloadurl3Bak"]);
					aTargetModel.SqlSetPackageName3H1(aReader["PackageName3H1"]);
					aTargetModel.SqlSetPackageName3H1Bak(aReader["PackageName3H1Bak"]);
					aTargetModel.SqlSetPackageVersion3H1(aReader["PackageVersion3H1"]);
					aTargetModel.SqlSetPackageVersion3H1Bak(aReader["PackageVersion3H1Bak"]);
					aTargetModel.SqlSetPause(aReader["Pause"]);
					aTargetModel.SqlSetPauseBak(aReader["PauseBak"]);
					aTargetModel.SqlSetRepeat(aReader["Repeat"]);
					aTargetModel.SqlSetRepeatBak(aReader["RepeatBak"]);
					aTargetModel.SqlSetReason(aReader["Reason"]);
					aTargetModel.SqlSetPhoneLibRelationsBak(aReader["PhoneLibRelationsBak"]);
					aTargetModel.SqlSetPhoneLibRelations(aReader["PhoneLibRelations"]);
					aTargetModel.SqlSetAppLibRelationsBak(aReader["AppLibRelationsBak"]);
					aTargetModel.SqlSetAppLibRelations(aReader["AppLibRelations"]);
					aTargetModel.SqlSetImageLibRelationsBak(aReader["ImageLibRelationsBak"]);
					aTargetModel.SqlSetImageLibRelations(aReader["ImageLibRelations"]);
					// Values are handed over as raw objects, possibly DBNull, so any conversion or
					// null handling is up to each SqlSet method.
					aTargetModel.SqlSetLastUpdateTime(aReader["LastUpdateTime"]);
					#endregion
				}
				else
				{
					// Columns are processed in the order given, and a duplicate column simply
					// calls the same setter again. A null entry throws on ColumnName, which stops
					// the loop and leaves the remaining columns unapplied.
					foreach (SqlColumn aColumn in aColumns)
					{
						object value = null;
						// The value is read before the switch, so a requested column that is not
						// in the result set throws even if no case below would use it. Example:
						// for [Title, Foo] where Foo was not selected, SqlSetTitle runs, then the
						// read of Foo throws, the error is logged and the model keeps its new
						// Title.
						value = aReader[aColumn.ColumnName];

						#region 列赋值
						// Case labels must match the column names exactly as written; a label that
						// differs only in letter case never matches, so that field is left unchanged.
						switch (aColumn.ColumnName)
						{
							// Each case forwards the already-read value to exactly one setter, and
							// fields whose columns were not requested keep whatever the model held
							// before. Example: for [Title, Tag] only SqlSetTitle and SqlSetTag are
							// called, in that order.
							case "UUID":
								aTargetModel.SqlSetUUID(value);
								break;
							case "ID":
								aTargetModel.SqlSetID(value);
								break;
							case "PlanUUID":
								aTargetModel.SqlSetPlanUUID(value);
								break;
							case "PlanID":
								aTargetModel.SqlSetPlanID(value);
								break;
							case "GroupUUID":
								aTargetModel.SqlSetGroupUUID(value);
								break;
							case "GroupID":
								aTargetModel.SqlSetGroupID(value);
								break;
							case "ConflictsStatus":
								aTargetModel.SqlSetConflictsStatus(value);
								break;
							case "RepeatStatus":
								aTargetModel.SqlSetRepeatStatus(value);
								break;
							case "OnlineStatus":
								aTargetModel.SqlSetOnlineStatus(value);
								break;
							case "LocalStatus":
								aTargetModel.SqlSetLocalStatus(value);
								break;
							case "Tag":
								aTargetModel.SqlSetTag(value);
								break;
							case "TagBak":
								aTargetModel.SqlSetTagBak(value);
								break;
							case "Title":
								aTargetModel.SqlSetTitle(value);
								break;
							case "TitleBak":
								aTargetModel.SqlSetTitleBak(value);
								break;
							case "ShowUrl":
								aTargetModel.SqlSetShowUrl(value);
								break;
							case "ShowUrlBak":
								aTargetModel.SqlSetShowUrlBak(value);
								break;
							case "TargetUrl":
								aTargetModel.SqlSetTargetUrl(value);
								break;
							case "TargetUrlBak":
								aTargetModel.SqlSetTargetUrlBak(value);
								break;
							case "Appname1H1":
								aTargetModel.SqlSetAppname1H1(value);
								break;
							case "Appname1H1Bak":
								aTargetModel.SqlSetAppname1H1Bak(value);
								break;
							case "Pic1Img":
								aTargetModel.SqlSetPic1Img(value);
								break;
							case "Pic1ImgBak":
								aTargetModel.SqlSetPic1ImgBak(value);
								break;
							// The download URL cases are spelled with a capital "Url", so the
							// column name passed in must use that spelling to reach these setters.
							case "AndroiddownloadUrl1":
								aTargetModel.SqlSetAndroiddownloadUrl1(value);
								break;
							case "AndroiddownloadUrl1Bak":
								aTargetModel.SqlSetAndroiddownloadUrl1Bak(value);
								break;
							case "PackageName1H1":
								aTargetModel.SqlSetPackageName1H1(value);
								break;
							case "PackageName1H1Bak":
								aTargetModel.SqlSetPackageName1H1Bak(value);
								break;
							case "PackageVersion1H1":
								aTargetModel.SqlSetPackageVersion1H1(value);
								break;
							case "PackageVersion1H1Bak":
								aTargetModel.SqlSetPackageVersion1H1Bak(value);
								break;
							case "Appname2H1":
								aTargetModel.SqlSetAppname2H1(value);
								break;
							case "Appname2H1Bak":
								aTargetModel.SqlSetAppname2H1Bak(value);
								break;
							case "Pic2Img":
								aTargetModel.SqlSetPic2Img(value);
								break;
							case "Pic2ImgBak":
								aTargetModel.SqlSetPic2ImgBak(value);
								break;
							case "AndroiddownloadUrl2":
								aTargetModel.SqlSetAndroiddownloadUrl2(value);
								break;
							case "AndroiddownloadUrl2Bak":
								aTargetModel.SqlSetAndroiddownloadUrl2Bak(value);
								break;
							case "PackageName2H1":
								aTargetModel.SqlSetPackageName2H1(value);
								break;
							case "PackageName2H1Bak":
								aTargetModel.SqlSetPackageName2H1Bak(value);
								break;
							case "PackageVersion2H1":
								aTargetModel.SqlSetPackageVersion2H1(value);
								break;
							case "PackageVersion2H1Bak":
								aTargetModel.SqlSetPackageVersion2H1Bak(value);
								break;
							case "Appname3H1":
								aTargetModel.SqlSetAppname3H1(value);
								break;
							case "Appname3H1Bak":
								aTargetModel.SqlSetAppname3H1Bak(value);
								break;
							case "Pic3Img":
								aTargetModel.SqlSetPic3Img(value);
								break;
							case "Pic3ImgBak":
								aTargetModel.SqlSetPic3ImgBak(value);
								break;
							case "AndroiddownloadUrl3":
								aTargetModel.SqlSetAndroiddownloadUrl3(value);
								break;
							case "AndroiddownloadUrl3Bak":
								aTargetModel.SqlSetAndroiddownloadUrl3Bak(value);
								break;
							case "PackageName3H1":
								aTargetModel.SqlSetPackageName3H1(value);
								break;
							case "PackageName3H1Bak":
								aTargetModel.SqlSetPackageName3H1Bak(value);
								break;
							case "PackageVersion3H1":
								aTargetModel.SqlSetPackageVersion3H1(value);
								break;
							case "PackageVersion3H1Bak":
								aTargetModel.SqlSetPackageVersion3H1Bak(value);
								break;
							case "Pause":
								aTargetModel.SqlSetPause(value);
								break;
							case "PauseBak":
								aTargetModel.SqlSetPauseBak(value);
								break;
							case "Repeat":
								aTargetModel.SqlSetRepeat(value);
								break;
							case "RepeatBak":
								aTargetModel.SqlSetRepeatBak(value);
								break;
							case "Reason":
								aTargetModel.SqlSetReason(value);
								break;
							case "PhoneLibRelationsBak":
								aTargetModel.SqlSetPhoneLibRelationsBak(value);
								break;
							case "PhoneLibRelations":
								aTargetModel.SqlSetPhoneLibRelations(value);
								break;
							case "AppLibRelationsBak":
								aTargetModel.SqlSetAppLibRelationsBak(value);
								break;
							case "AppLibRelations":
								aTargetModel.SqlSetAppLibRelations(value);
								break;
							case "ImageLibRelationsBak":
								aTargetModel.SqlSetImageLibRelationsBak(value);
								break;
							case "ImageLibRelations":
								aTargetModel.SqlSetImageLibRelations(value);
								break;
							// A name that matches no case falls out of the switch without effect.
							// Its value was still read, so it must exist in the reader, but the
							// model is not changed by it.
							case "LastUpdateTime":
								aTargetModel.SqlSetLastUpdateTime(value);
								break;
						}
						#endregion
					}
				}
			}
			catch (Exception e)
			{
				// Errors are only written to the application logger and not rethrown. Callers that
				// need to know whether mapping succeeded must check the model themselves.
				App.Logging.LogContext.GetLogger().Print.Error(e);
			}
		}
	}
}
