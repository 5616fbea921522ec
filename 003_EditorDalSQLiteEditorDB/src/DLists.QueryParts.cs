/*
 * Builds the query pieces for the JW_Lists table: WHERE conditions, sort and group terms, column
 * lists and command parameters. Each public helper fixes the table to JW_Lists.TableName and
 * forwards to the inherited DBasic builder of the same kind (GetWhere, GetSort, GetGroup,
 * GetColumn, SetParameter), so ILists callers only supply columns, values and connection signs.
 * Parameter names and the LIKE affix come from StringTable lookups by number, not literals.
 * SetParameter copies one JW_Lists row's fields onto a DbCommand, one parameter per field.
 */
using Editor.DalSQLite.Basic;
using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Runtime.CompilerServices;
using System.Text;
namespace Editor.DalSQLite.EditorDB
{
	public partial class DLists : DBasic, ILists
	{
		#region WHERE
		/// <summary>
		/// Only string values are accepted for a Contain condition here. ToArray is called on
		/// aValue directly, so a null list throws NullReferenceException before GetWhere runs. The
		/// trailing false and empty tag mark this as a value-list condition, not a tag-text one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
		{
			return GetWhere(JW_Lists.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Contain, aValue.ToArray(), false, "");
		}

		/// <summary>
		/// The int, long and string overloads differ only in element type; each copies its list
		/// into an array for GetWhere. A null list throws at ToArray.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<int> aValue)
		{
			return GetWhere(JW_Lists.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<long> aValue)
		{
			return GetWhere(JW_Lists.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, List<string> aValue)
		{
			return GetWhere(JW_Lists.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, aValue.ToArray(), false, "");
		}

		/// <summary>
		/// This tag form passes null for the values and carries the condition in aTag instead. The
		/// column name is still passed, unlike GetWhereCustom.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotContain(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
		{
			return GetWhere(JW_Lists.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotContain, null, false, aTag);
		}

		/// <summary>
		/// Passes an empty column name, so the whole condition rests on aTag with the Custom search
		/// sign.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereCustom(ESqlConnectionSign aConnectionSign, string aTag)
		{
			return GetWhere(JW_Lists.TableName, "", aConnectionSign, ESqlSearchSign.Custom, null, false, aTag);
		}

		/// <summary>
		/// The value is trimmed, then placed between two copies of string-table entry 2572. For
		/// example, " abc " becomes entry + "abc" + entry, and inner spaces are kept. A single
		/// string is passed rather than an array. A null aValue throws at Trim.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
		{
			string tagValue = StringTable.StringTable.GetString(2572) + aValue.Trim() + StringTable.StringTable.GetString(2572);
			return GetWhere(JW_Lists.TableName, aColumnName, aConnectionSign, ESqlSearchSign.Like, tagValue, false, "");
		}

		/// <summary>
		/// Like the tag form of GetWhereNotContain: no values, the condition text comes from aTag,
		/// and the NotExists sign selects how GetWhere uses it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotExists(ESqlConnectionSign aConnectionSign, string aColumnName, string aTag)
		{
			return GetWhere(JW_Lists.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotExists, null, false, aTag);
		}

		/// <summary>
		/// Mirrors GetWhereLike with the same trim and the same entry-2572 wrapping, but passes
		/// NotLike. The two methods must build their affixes the same way or the pair would no
		/// longer match opposite sets.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlWhere GetWhereNotLike(ESqlConnectionSign aConnectionSign, string aColumnName, string aValue)
		{
			string tagValue = StringTable.StringTable.GetString(2572) + aValue.Trim() + StringTable.StringTable.GetString(2572);
			return GetWhere(JW_Lists.TableName, aColumnName, aConnectionSign, ESqlSearchSign.NotLike, tagValue, false, "");
		}
		#endregion

		#region SORT & GROUP
		/// <summary>
		/// This is not recursion: the inner call has three arguments and binds to the inherited
		/// GetSort that takes a table name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlSort GetSort(string aColumnName, ESqlOrder aOrder)
		{
			return GetSort(JW_Lists.TableName, aColumnName, aOrder);
		}

		/// <summary>
		/// Binds to the two-argument inherited GetGroup with the table name first, in the same way
		/// as GetSort.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlGroup GetGroup(string aColumnName)
		{
			return GetGroup(JW_Lists.TableName, aColumnName);
		}

		#endregion

		#region COLUMNS
		/// <summary>
		/// Returns null, not an empty array, when no names are given. That covers an explicit null
		/// and a call with no arguments. Otherwise it returns one SqlColumn per name, in the order
		/// given, keeping duplicates. For example, GetColumns("a", "a") yields two entries. Names
		/// are passed to GetColumn without any check.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SqlColumn[] GetColumns(params string[] aColumnName)
		{
			if (aColumnName == null || aColumnName.Length == 0)
			{
				return null;
			}

			List<SqlColumn> list = new List<SqlColumn>();
			foreach (string name in aColumnName)
			{
				SqlColumn res = GetColumn(JW_Lists.TableName, name);
				list.Add(res);
			}

			return list.ToArray();
		}
		#endregion

		/// <summary>
		/// Binds every field of one JW_Lists row to aComm, naming each parameter from a numbered
		/// string-table entry. Identity and link fields (UUID, ID, plan and group keys) come first,
		/// then the status flags, then each field with its Bak copy. The six numbered slots each
		/// have Title, Description, Text, Url and ClickTitle, each with a Bak copy. Cause follows,
		/// then the last update time. Values cast to object bind to the object-typed SetParameter.
		/// The uncast ones are LocalStatus, the sixty slot fields and Cause. These bind to the
		/// overload that matches their getter's static type, so adding or removing a cast can
		/// change which inherited SetParameter runs. Keep each string-table number with its own
		/// getter, since the entry gives the parameter name.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetParameter(DbCommand aComm, JW_Lists aData)
		{
			{ SetParameter(aComm, StringTable.StringTable.GetString(5738), (object)aData.SqlGetUUID()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(2612), (object)aData.SqlGetID()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9348), (object)aData.SqlGetPlanUUID()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(3458), (object)aData.SqlGetPlanID()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9368), (object)aData.SqlGetGroupUUID()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(3474), (object)aData.SqlGetGroupID()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9390), (object)aData.SqlGetConflictsStatus()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9424), (object)aData.SqlGetRepeatStatus()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9452), (object)aData.SqlGetOnlineStatus()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9480), aData.SqlGetLocalStatus()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(5846), (object)aData.SqlGetTag()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9506), (object)aData.SqlGetTagBak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9522), (object)aData.SqlGetPause()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9536), (object)aData.SqlGetPauseBak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9556), (object)aData.SqlGetRepeat()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9572), (object)aData.SqlGetRepeatBak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9594), aData.SqlGetTitle1()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(9610), aData.SqlGetTitle1Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44228), aData.SqlGetDescription1()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44256), aData.SqlGetDescription1Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(38822), aData.SqlGetText1()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(38836), aData.SqlGetText1Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(38856), aData.SqlGetUrl1()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(38868), aData.SqlGetUrl1Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44290), aData.SqlGetClickTitle1()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44316), aData.SqlGetClickTitle1Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(10360), aData.SqlGetTitle2()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(10376), aData.SqlGetTitle2Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44348), aData.SqlGetDescription2()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44376), aData.SqlGetDescription2Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(38920), aData.SqlGetText2()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(38934), aData.SqlGetText2Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(38954), aData.SqlGetUrl2()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(38966), aData.SqlGetUrl2Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44410), aData.SqlGetClickTitle2()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44436), aData.SqlGetClickTitle2Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(11126), aData.SqlGetTitle3()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(11142), aData.SqlGetTitle3Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44468), aData.SqlGetDescription3()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44496), aData.SqlGetDescription3Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39018), aData.SqlGetText3()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39032), aData.SqlGetText3Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39052), aData.SqlGetUrl3()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39064), aData.SqlGetUrl3Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44530), aData.SqlGetClickTitle3()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44556), aData.SqlGetClickTitle3Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44588), aData.SqlGetTitle4()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44604), aData.SqlGetTitle4Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44626), aData.SqlGetDescription4()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44654), aData.SqlGetDescription4Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39116), aData.SqlGetText4()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39130), aData.SqlGetText4Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39150), aData.SqlGetUrl4()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39162), aData.SqlGetUrl4Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44688), aData.SqlGetClickTitle4()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44714), aData.SqlGetClickTitle4Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44746), aData.SqlGetTitle5()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44762), aData.SqlGetTitle5Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44784), aData.SqlGetDescription5()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44812), aData.SqlGetDescription5Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39214), aData.SqlGetText5()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39228), aData.SqlGetText5Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39248), aData.SqlGetUrl5()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39260), aData.SqlGetUrl5Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44846), aData.SqlGetClickTitle5()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44872), aData.SqlGetClickTitle5Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44904), aData.SqlGetTitle6()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44920), aData.SqlGetTitle6Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44942), aData.SqlGetDescription6()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(44970), aData.SqlGetDescription6Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39312), aData.SqlGetText6()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39326), aData.SqlGetText6Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39346), aData.SqlGetUrl6()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(39358), aData.SqlGetUrl6Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(45004), aData.SqlGetClickTitle6()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(45030), aData.SqlGetClickTitle6Bak()); }
			{ SetParameter(aComm, StringTable.StringTable.GetString(11892), aData.SqlGetCause()); }
			// Bound last, after Cause. The braces around the earlier calls only open empty scopes,
			// so this call without them behaves the same. The object cast here selects the same
			// object-typed overload used by the cast calls above.
			SetParameter(aComm, StringTable.StringTable.GetString(2288), (object)aData.SqlGetLastUpdateTime());
		}
	}
}
