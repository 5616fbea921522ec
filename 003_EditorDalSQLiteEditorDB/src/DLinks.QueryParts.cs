/*
 * Builds query fragments (where conditions, sort orders, groupings and column lists) tied to this
 * class's table, and copies one JW_Links record into the parameters of a database command. Each
 * public builder passes this.tableName to an inherited base-class helper, so callers only name
 * columns and never repeat the table. The fragments come back as SqlWhere, SqlSort, SqlGroup or
 * SqlColumn objects, and the base helpers turn them into SQL. SetParameter is separate from the
 * builders: it fills a prepared DbCommand whose text must already hold placeholders with the same
 * names.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Editor.DalInterface.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Editor.DalSQLite.Basic;

namespace Editor.DalSQLite.EditorDB
{
	public partial class DLinks : DBasic, ILinks, IBasic
	{
        /// <summary>
        /// Every builder in this file reads this field. It is readonly and has no initializer, so
        /// only a constructor can give it a value. Until then it is null, and that null would reach
        /// every fragment.
        /// </summary>
        private readonly string tableName;
        /// <summary>
        /// LIKE 通配符: matches any run of characters
        /// </summary>
        private readonly string CtSqlFuzzy = "%";

		/// <summary>
		/// NoInlining stops the JIT from inlining this method into its callers, and every method
		/// here carries it. The Contain search sign is paired with a string list here, which is
		/// converted to an array. A null list throws on ToArray before GetWhere runs.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
		{
			return GetWhere(this.tableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
		}

		/// <summary>
		/// This overload and the next two differ only in the element type of the list: int, long or
		/// string. The compiler picks one from the caller's list type, and each forwards a typed
		/// array with the NotContain sign.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
		{
			return GetWhere(this.tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
		{
			return GetWhere(this.tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
		{
			return GetWhere(this.tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
		{
			// In this variant the value argument is null and the comparison content travels in
			// aTag, so GetWhere receives the tag text instead of a value list.
			return GetWhere(this.tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
		{
			// The column name is an empty string because a Custom condition is carried entirely by
			// aTag. No column from this table takes part.
			return GetWhere(this.tableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
		{
			// The value is trimmed and wrapped in wildcards for a substring match, so " abc "
			// becomes "%abc%". A null aValue throws on Trim. An empty or blank value becomes "%%",
			// which in SQL LIKE matches every non-null value.
			string text = this.CtSqlFuzzy + aValue.Trim() + this.CtSqlFuzzy;
			// Unlike the list-based builders, this call passes one string as the value.
			return GetWhere(this.tableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, text, false, "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
		{
			// Like the tag-based NotContain, this passes null values and puts the condition text
			// in aTag.
			return GetWhere(this.tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
		{
			// The wrapping is the same as in GetWhereLike. With NOT LIKE, a blank value gives
			// "%%", which excludes every non-null row.
			string text = this.CtSqlFuzzy + aValue.Trim() + this.CtSqlFuzzy;
			return GetWhere(this.tableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, text, false, "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
		{
			// This call resolves to the inherited three-argument overload, and the table name is
			// supplied here.
			return GetSort(this.tableName, aColumnName, aOrder);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlGroup GetGroup(string aColumnName)
		{
			return GetGroup(this.tableName, aColumnName);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlColumn[] GetColumns(params string[] aColumnName)
		{
			// A null or empty request returns null rather than an empty array, so callers must
			// check for null before iterating the result.
			if (aColumnName == null || aColumnName.Length == 0)
			{
				return null;
			}
			List<SqlColumn> list = new List<SqlColumn>();
			// Columns keep the caller's order, and duplicates are not removed. Each name becomes
			// one SqlColumn bound to this table.
			foreach (string aColumnName2 in aColumnName)
			{
				SqlColumn column = GetColumn(this.tableName, aColumnName2);
				list.Add(column);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Binds every column of a JW_Links row to a parameter named with a leading underscore. A
		/// command whose text uses different placeholder names would not receive these values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetParameter(DbCommand aComm, JW_Links aData)
		{
			// The identity and ownership columns come first: the row's own UUID and ID, then those
			// of its plan and group, then the four status flags.
			base.SetParameter(aComm, "_UUID", aData.SqlGetUUID());
			base.SetParameter(aComm, "_ID", aData.SqlGetID());
			base.SetParameter(aComm, "_Plan_UUID", aData.SqlGetPlanUUID());
			base.SetParameter(aComm, "_Plan_ID", aData.SqlGetPlanID());
			base.SetParameter(aComm, "_Group_UUID", aData.SqlGetGroupUUID());
			base.SetParameter(aComm, "_Group_ID", aData.SqlGetGroupID());
			base.SetParameter(aComm, "_Conflicts_Status", aData.SqlGetConflictsStatus());
			base.SetParameter(aComm, "_Repeat_Status", aData.SqlGetRepeatStatus());
			base.SetParameter(aComm, "_Online_Status", aData.SqlGetOnlineStatus());
			base.SetParameter(aComm, "_Local_Status", aData.SqlGetLocalStatus());
			base.SetParameter(aComm, "_Tag", aData.SqlGetTag());
			base.SetParameter(aComm, "_Tag_BAK", aData.SqlGetTagBak());
			// From here most fields come in pairs of a current value and a _BAK value, each read
			// through its own SqlGet accessor on the record.
			base.SetParameter(aComm, "_Pause", aData.SqlGetPause());
			base.SetParameter(aComm, "_Pause_BAK", aData.SqlGetPauseBak());
			base.SetParameter(aComm, "_Repeat", aData.SqlGetRepeat());
			base.SetParameter(aComm, "_Repeat_BAK", aData.SqlGetRepeatBak());
			// Slots 1 to 10 each bind six parameters: Dece, Text and Url, each with its _BAK
			// partner.
			base.SetParameter(aComm, "_Dece1", aData.SqlGetDece1());
			base.SetParameter(aComm, "_Dece1_BAK", aData.SqlGetDece1Bak());
			base.SetParameter(aComm, "_Text1", aData.SqlGetText1());
			base.SetParameter(aComm, "_Text1_BAK", aData.SqlGetText1Bak());
			base.SetParameter(aComm, "_Url1", aData.SqlGetUrl1());
			base.SetParameter(aComm, "_Url1_BAK", aData.SqlGetUrl1Bak());
			base.SetParameter(aComm, "_Dece2", aData.SqlGetDece2());
			base.SetParameter(aComm, "_Dece2_BAK", aData.SqlGetDece2Bak());
			base.SetParameter(aComm, "_Text2", aData.SqlGetText2());
			base.SetParameter(aComm, "_Text2_BAK", aData.SqlGetText2Bak());
			base.SetParameter(aComm, "_Url2", aData.SqlGetUrl2());
			base.SetParameter(aComm, "_Url2_BAK", aData.SqlGetUrl2Bak());
			base.SetParameter(aComm, "_Dece3", aData.SqlGetDece3());
			base.SetParameter(aComm, "_Dece3_BAK", aData.SqlGetDece3Bak());
			base.SetParameter(aComm, "_Text3", aData.SqlGetText3());
			base.SetParameter(aComm, "_Text3_BAK", aData.SqlGetText3Bak());
			base.SetParameter(aComm, "_Url3", aData.SqlGetUrl3());
			base.SetParameter(aComm, "_Url3_BAK", aData.SqlGetUrl3Bak());
			base.SetParameter(aComm, "_Dece4", aData.SqlGetDece4());
			base.SetParameter(aComm, "_Dece4_BAK", aData.SqlGetDece4Bak());
			base.SetParameter(aComm, "_Text4", aData.SqlGetText4());
			base.SetParameter(aComm, "_Text4_BAK", aData.SqlGetText4Bak());
			base.SetParameter(aComm, "_Url4", aData.SqlGetUrl4());
			base.SetParameter(aComm, "_Url4_BAK", aData.SqlGetUrl4Bak());
			base.SetParameter(aComm, "_Dece5", aData.SqlGetDece5());
			base.SetParameter(aComm, "_Dece5_BAK", aData.SqlGetDece5Bak());
			base.SetParameter(aComm, "_Text5", aData.SqlGetText5());
			base.SetParameter(aComm, "_Text5_BAK", aData.SqlGetText5Bak());
			base.SetParameter(aComm, "_Url5", aData.SqlGetUrl5());
			base.SetParameter(aComm, "_Url5_BAK", aData.SqlGetUrl5Bak());
			base.SetParameter(aComm, "_Dece6", aData.SqlGetDece6());
			base.SetParameter(aComm, "_Dece6_BAK", aData.SqlGetDece6Bak());
			base.SetParameter(aComm, "_Text6", aData.SqlGetText6());
			base.SetParameter(aComm, "_Text6_BAK", aData.SqlGetText6Bak());
			base.SetParameter(aComm, "_Url6", aData.SqlGetUrl6());
			base.SetParameter(aComm, "_Url6_BAK", aData.SqlGetUrl6Bak());
			base.SetParameter(aComm, "_Dece7", aData.SqlGetDece7());
			base.SetParameter(aComm, "_Dece7_BAK", aData.SqlGetDece7Bak());
			base.SetParameter(aComm, "_Text7", aData.SqlGetText7());
			base.SetParameter(aComm, "_Text7_BAK", aData.SqlGetText7Bak());
			base.SetParameter(aComm, "_Url7", aData.SqlGetUrl7());
			base.SetParameter(aComm, "_Url7_BAK", aData.SqlGetUrl7Bak());
			base.SetParameter(aComm, "_Dece8", aData.SqlGetDece8());
			base.SetParameter(aComm, "_Dece8_BAK", aData.SqlGetDece8Bak());
			base.SetParameter(aComm, "_Text8", aData.SqlGetText8());
			base.SetParameter(aComm, "_Text8_BAK", aData.SqlGetText8Bak());
			base.SetParameter(aComm, "_Url8", aData.SqlGetUrl8());
			base.SetParameter(aComm, "_Url8_BAK", aData.SqlGetUrl8Bak());
			base.SetParameter(aComm, "_Dece9", aData.SqlGetDece9());
			base.SetParameter(aComm, "_Dece9_BAK", aData.SqlGetDece9Bak());
			base.SetParameter(aComm, "_Text9", aData.SqlGetText9());
			base.SetParameter(aComm, "_Text9_BAK", aData.SqlGetText9Bak());
			base.SetParameter(aComm, "_Url9", aData.SqlGetUrl9());
			base.SetParameter(aComm, "_Url9_BAK", aData.SqlGetUrl9Bak());
			base.SetParameter(aComm, "_Dece10", aData.SqlGetDece10());
			base.SetParameter(aComm, "_Dece10_BAK", aData.SqlGetDece10Bak());
			base.SetParameter(aComm, "_Text10", aData.SqlGetText10());
			base.SetParameter(aComm, "_Text10_BAK", aData.SqlGetText10Bak());
			base.SetParameter(aComm, "_Url10", aData.SqlGetUrl10());
			base.SetParameter(aComm, "_Url10_BAK", aData.SqlGetUrl10Bak());
			// The last two parameters, _Cause and _LastUpdateTime, have no _BAK partner.
			base.SetParameter(aComm, "_Cause", aData.SqlGetCause());
			base.SetParameter(aComm, "_LastUpdateTime", aData.SqlGetLastUpdateTime());
		}
	}
}
