/*
 * Builds query pieces (WHERE conditions, sort, grouping and column descriptors) for the senior iOS
 * detail table, and binds a JW_SeniorIosDetail record's fields onto a DbCommand. Each builder
 * method takes its table name from JW_SeniorIosDetail.TableName and forwards to the matching
 * DBasic helper. Callers therefore supply only a column name, a connection sign and the value or
 * tag. The SqlWhere, SqlSort, SqlGroup and SqlColumn objects returned here are handed on to
 * whatever assembles the final statement.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DSeniorIosDetail : DBasic, ISeniorIosDetail
	{
		/// <summary>
		/// Excludes rows whose column matches any of the given numbers. The list is copied into an
		/// array for the base builder, so a null list throws before any condition is built, while
		/// an empty list is passed on as an empty array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
		{
			return base.GetWhere(JW_SeniorIosDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
		}

		/// <summary>
		/// Same as the numeric overload, but for string values; a null list also throws at ToArray.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
		{
			return base.GetWhere(JW_SeniorIosDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
		}

		/// <summary>
		/// Passes no value array and hands aTag to the base builder instead, so the condition's
		/// content comes from the tag rather than from listed values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
		{
			return base.GetWhere(JW_SeniorIosDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
		}

		/// <summary>
		/// The column name is left empty and the search sign is Custom, so aTag alone carries the
		/// condition for the base builder.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
		{
			return base.GetWhere(JW_SeniorIosDetail.TableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
		{
			// The input is trimmed and wrapped in percent wildcards so it matches anywhere in the
			// column. For example, " ios " becomes "%ios%". A null aValue throws at Trim.
			string aValue2 = "%" + aValue.Trim() + "%";
			return base.GetWhere(JW_SeniorIosDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, aValue2, false, "");
		}

		/// <summary>
		/// Like the tag form of NotContain, this passes no values and hands the tag to the base
		/// builder under the NotExists sign.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
		{
			return base.GetWhere(JW_SeniorIosDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
		{
			// Uses the same trimming and wildcard wrapping as GetWhereLike, so "%abc%" here
			// excludes every row whose column contains abc anywhere.
			string aValue2 = "%" + aValue.Trim() + "%";
			return base.GetWhere(JW_SeniorIosDetail.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, aValue2, false, "");
		}

		/// <summary>
		/// Ties the sort column to this table so the caller only picks the column and the
		/// direction.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
		{
			return base.GetSort(JW_SeniorIosDetail.TableName, aColumnName, aOrder);
		}

		/// <summary>
		/// Ties the grouping column to this table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlGroup GetGroup(string aColumnName)
		{
			return base.GetGroup(JW_SeniorIosDetail.TableName, aColumnName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlColumn[] GetColumns(params string[] aColumnName)
		{
			// A null or empty name list returns null rather than an empty array, so callers must
			// check for null.
			if (aColumnName != null && aColumnName.Length != 0)
			{
				List<SqlColumn> list = new List<SqlColumn>();
				foreach (string aColumnName2 in aColumnName)
				{
					// Each name is resolved against this table in the order given, and duplicate
					// names produce duplicate entries.
					SqlColumn column = base.GetColumn(JW_SeniorIosDetail.TableName, aColumnName2);
					list.Add(column);
				}
				return list.ToArray();
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetParameter(DbCommand aComm, JW_SeniorIosDetail aData)
		{
			// Binds every persisted field under a fixed parameter name, reading each value through
			// the record's SqlGet accessor. Most content fields, from Tag through Repeat and the
			// three Relations fields, are bound together with a Bak twin. The identifier and
			// status fields, Reason and LastUpdateTime have no Bak twin. A column added to the
			// record needs its own line here under the same name.
			base.SetParameter(aComm, "Uuid", aData.SqlGetUUID());
			base.SetParameter(aComm, "Id", aData.SqlGetID());
			base.SetParameter(aComm, "PlanUuid", aData.SqlGetPlanUUID());
			base.SetParameter(aComm, "PlanId", aData.SqlGetPlanID());
			base.SetParameter(aComm, "GroupUuid", aData.SqlGetGroupUUID());
			base.SetParameter(aComm, "GroupId", aData.SqlGetGroupID());
			base.SetParameter(aComm, "ConflictsStatus", aData.SqlGetConflictsStatus());
			base.SetParameter(aComm, "RepeatStatus", aData.SqlGetRepeatStatus());
			base.SetParameter(aComm, "OnlineStatus", aData.SqlGetOnlineStatus());
			base.SetParameter(aComm, "LocalStatus", aData.SqlGetLocalStatus());
			base.SetParameter(aComm, "Tag", aData.SqlGetTag());
			base.SetParameter(aComm, "TagBak", aData.SqlGetTagBak());
			base.SetParameter(aComm, "Title", aData.SqlGetTitle());
			base.SetParameter(aComm, "TitleBak", aData.SqlGetTitleBak());
			base.SetParameter(aComm, "ShowUrl", aData.SqlGetShowUrl());
			base.SetParameter(aComm, "ShowUrlBak", aData.SqlGetShowUrlBak());
			base.SetParameter(aComm, "TargetUrl", aData.SqlGetTargetUrl());
			base.SetParameter(aComm, "TargetUrlBak", aData.SqlGetTargetUrlBak());
			base.SetParameter(aComm, "AppnameH1", aData.SqlGetAppnameH1());
			base.SetParameter(aComm, "AppnameH1Bak", aData.SqlGetAppnameH1Bak());
			base.SetParameter(aComm, "AppdescText", aData.SqlGetAppdescText());
			base.SetParameter(aComm, "AppdescTextBak", aData.SqlGetAppdescTextBak());
			base.SetParameter(aComm, "AppTag1", aData.SqlGetAppTag1());
			base.SetParameter(aComm, "AppTag1Bak", aData.SqlGetAppTag1Bak());
			base.SetParameter(aComm, "AppTag2", aData.SqlGetAppTag2());
			base.SetParameter(aComm, "AppTag2Bak", aData.SqlGetAppTag2Bak());
			base.SetParameter(aComm, "AppLongDescText", aData.SqlGetAppLongDescText());
			base.SetParameter(aComm, "AppLongDescTextBak", aData.SqlGetAppLongDescTextBak());
			base.SetParameter(aComm, "PicImg", aData.SqlGetPicImg());
			base.SetParameter(aComm, "PicImgBak", aData.SqlGetPicImgBak());
			base.SetParameter(aComm, "Pic1Img", aData.SqlGetPic1Img());
			base.SetParameter(aComm, "Pic1ImgBak", aData.SqlGetPic1ImgBak());
			base.SetParameter(aComm, "Pic2Img", aData.SqlGetPic2Img());
			base.SetParameter(aComm, "Pic2ImgBak", aData.SqlGetPic2ImgBak());
			base.SetParameter(aComm, "Pic3Img", aData.SqlGetPic3Img());
			base.SetParameter(aComm, "Pic3ImgBak", aData.SqlGetPic3ImgBak());
			base.SetParameter(aComm, "Pic4Img", aData.SqlGetPic4Img());
			base.SetParameter(aComm, "Pic4ImgBak", aData.SqlGetPic4ImgBak());
			base.SetParameter(aComm, "Pic5Img", aData.SqlGetPic5Img());
			base.SetParameter(aComm, "Pic5ImgBak", aData.SqlGetPic5ImgBak());
			base.SetParameter(aComm, "Pic6Img", aData.SqlGetPic6Img());
			base.SetParameter(aComm, "Pic6ImgBak", aData.SqlGetPic6ImgBak());
			base.SetParameter(aComm, "IosdownloadUrl", aData.SqlGetIosdownloadUrl());
			base.SetParameter(aComm, "IosdownloadUrlBak", aData.SqlGetIosdownloadUrlBak());
			base.SetParameter(aComm, "PackageNameH1", aData.SqlGetPackageNameH1());
			base.SetParameter(aComm, "PackageNameH1Bak", aData.SqlGetPackageNameH1Bak());
			base.SetParameter(aComm, "PackageVersionH1", aData.SqlGetPackageVersionH1());
			base.SetParameter(aComm, "PackageVersionH1Bak", aData.SqlGetPackageVersionH1Bak());
			base.SetParameter(aComm, "Pause", aData.SqlGetPause());
			base.SetParameter(aComm, "PauseBak", aData.SqlGetPauseBak());
			base.SetParameter(aComm, "Repeat", aData.SqlGetRepeat());
			base.SetParameter(aComm, "RepeatBak", aData.SqlGetRepeatBak());
			base.SetParameter(aComm, "Reason", aData.SqlGetReason());
			base.SetParameter(aComm, "PhoneLibRelationsBak", aData.SqlGetPhoneLibRelationsBak());
			base.SetParameter(aComm, "PhoneLibRelations", aData.SqlGetPhoneLibRelations());
			base.SetParameter(aComm, "AppLibRelationsBak", aData.SqlGetAppLibRelationsBak());
			base.SetParameter(aComm, "AppLibRelations", aData.SqlGetAppLibRelations());
			base.SetParameter(aComm, "ImageLibRelationsBak", aData.SqlGetImageLibRelationsBak());
			base.SetParameter(aComm, "ImageLibRelations", aData.SqlGetImageLibRelations());
			base.SetParameter(aComm, "LastUpdateTime", aData.SqlGetLastUpdateTime());
		}
	}
}
