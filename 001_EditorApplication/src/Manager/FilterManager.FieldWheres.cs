/*
 * Turns one search item into a SqlWhere condition tree by filling the node passed by ref, with
 * three builders for three kinds of field: plain numeric columns, the objid column compared with a
 * joined wbf_limit table, and date columns. Each builder reads only ValueList[0]. It either makes
 * the node a single condition or turns it into a group (Search None, Connection And) whose Wheres
 * children hold the real tests. The numeric and objid builders treat zero on its own path, and
 * text that does not parse as a number also takes that path. Fields a builder does not assign keep
 * whatever the node already held.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Editor.Domain.Common.Filter;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.Application.Manager
{
	public partial class FilterManager
	{
		/// <summary>
		/// Fills `where` from a numeric search. A zero in the column is added as an extra match for
		/// greater-than tests and excluded from less-than tests. 1E+07 is the value that replaces a
		/// zero input.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void BuildNumericWhere(ref SqlWhere where, MSearchItem item)
		{
			// Threshold for the branches below. A zero input stands in as this bound, and inputs
			// above it skip the extra zero handling on the greater side.
			double limit = 1E+07;
			switch (item.Sign)
			{
			case ESqlSearchSign.Greater:
			case ESqlSearchSign.GreaterEqual:
			{
				double value = 0.0;
				// A failed parse leaves 0, so text such as "abc" takes the zero branch instead of
				// throwing. An empty ValueList throws on index 0.
				if (!double.TryParse(item.ValueList[0], out value))
				{
					value = 0.0;
				}
				// Above the threshold, a plain comparison is built using the parsed double, not
				// the original string.
				if (value > limit)
				{
					where.ColumnName = item.ColumnName;
					where.Search = item.Sign;
					where.Value = value;
					break;
				}
				// With a zero input, Greater becomes "column > 1E+07" and GreaterEqual becomes
				// "column > 1E+07 OR column = 0".
				if (value == 0.0)
				{
					switch (item.Sign)
					{
					case ESqlSearchSign.Greater:
						where.ColumnName = item.ColumnName;
						where.Search = item.Sign;
						where.Value = limit;
						break;
					case ESqlSearchSign.GreaterEqual:
					{
						// The two children are OR-connected alternatives inside an And-connected
						// group, so the node matches a row when either child matches.
						SqlWhere limitWhere = new SqlWhere();
						limitWhere.Connection = ESqlConnectionSign.OR;
						limitWhere.ColumnName = item.ColumnName;
						limitWhere.Search = ESqlSearchSign.Greater;
						limitWhere.Value = limit;
						SqlWhere zeroWhere = new SqlWhere();
						zeroWhere.Connection = ESqlConnectionSign.OR;
						zeroWhere.ColumnName = item.ColumnName;
						zeroWhere.Search = ESqlSearchSign.Equal;
						zeroWhere.Value = 0;
						where.Search = ESqlSearchSign.None;
						where.Connection = ESqlConnectionSign.And;
						where.Wheres = new List<SqlWhere>
						{
							limitWhere,
							zeroWhere
						};
						break;
					}
					}
				}
				else
				{
					// Example: "500" with Greater gives (col > "500" OR col = 0), so rows holding
					// 0 still pass. Negative inputs also land here.
					SqlWhere valueWhere = new SqlWhere();
					valueWhere.Connection = ESqlConnectionSign.OR;
					valueWhere.ColumnName = item.ColumnName;
					valueWhere.Search = item.Sign;
					// The raw string is passed on here, while the zero and limit branches pass
					// numbers.
					valueWhere.Value = item.ValueList[0];
					SqlWhere zeroWhere = new SqlWhere();
					zeroWhere.Connection = ESqlConnectionSign.OR;
					zeroWhere.ColumnName = item.ColumnName;
					zeroWhere.Search = ESqlSearchSign.Equal;
					zeroWhere.Value = 0;
					where.Search = ESqlSearchSign.None;
					where.Connection = ESqlConnectionSign.And;
					where.Wheres = new List<SqlWhere>
					{
						valueWhere,
						zeroWhere
					};
				}
				break;
			}
			case ESqlSearchSign.Lesser:
			case ESqlSearchSign.LesserEqual:
			{
				double value = 0.0;
				if (!double.TryParse(item.ValueList[0], out value))
				{
					value = 0.0;
				}
				// On the less-than side, an input above the threshold lets zero rows through: (col
				// sign value OR col = 0).
				if (value > limit)
				{
					SqlWhere valueWhere = new SqlWhere();
					valueWhere.Connection = ESqlConnectionSign.OR;
					valueWhere.ColumnName = item.ColumnName;
					valueWhere.Search = item.Sign;
					valueWhere.Value = item.ValueList[0];
					SqlWhere zeroWhere = new SqlWhere();
					zeroWhere.Connection = ESqlConnectionSign.OR;
					zeroWhere.ColumnName = item.ColumnName;
					zeroWhere.Search = ESqlSearchSign.Equal;
					zeroWhere.Value = 0;
					where.Search = ESqlSearchSign.None;
					where.Connection = ESqlConnectionSign.And;
					where.Wheres = new List<SqlWhere>
					{
						valueWhere,
						zeroWhere
					};
				}
				else if (value == 0.0)
				{
					switch (item.Sign)
					{
					// Lesser against zero becomes "col < 1E+07 AND col <> 0". Both children are
					// And-connected, so zero rows are excluded.
					case ESqlSearchSign.Lesser:
					{
						SqlWhere limitWhere = new SqlWhere();
						limitWhere.Connection = ESqlConnectionSign.And;
						limitWhere.ColumnName = item.ColumnName;
						limitWhere.Search = ESqlSearchSign.Lesser;
						limitWhere.Value = limit;
						SqlWhere nonZeroWhere = new SqlWhere();
						nonZeroWhere.Connection = ESqlConnectionSign.And;
						nonZeroWhere.ColumnName = item.ColumnName;
						nonZeroWhere.Search = ESqlSearchSign.UnEqual;
						nonZeroWhere.Value = 0;
						where.Search = ESqlSearchSign.None;
						where.Connection = ESqlConnectionSign.And;
						where.Wheres = new List<SqlWhere>
						{
							limitWhere,
							nonZeroWhere
						};
						break;
					}
					// LesserEqual against zero keeps zero rows: "col < 1E+07 OR col = 0". Note
					// that it uses Lesser rather than LesserEqual on the bound.
					case ESqlSearchSign.LesserEqual:
					{
						SqlWhere limitWhere = new SqlWhere();
						limitWhere.Connection = ESqlConnectionSign.OR;
						limitWhere.ColumnName = item.ColumnName;
						limitWhere.Search = ESqlSearchSign.Lesser;
						limitWhere.Value = limit;
						SqlWhere zeroWhere = new SqlWhere();
						zeroWhere.Connection = ESqlConnectionSign.OR;
						zeroWhere.ColumnName = item.ColumnName;
						zeroWhere.Search = ESqlSearchSign.Equal;
						zeroWhere.Value = 0;
						where.Search = ESqlSearchSign.None;
						where.Connection = ESqlConnectionSign.And;
						where.Wheres = new List<SqlWhere>
						{
							limitWhere,
							zeroWhere
						};
						break;
					}
					}
				}
				else
				{
					// Example: "300" with Lesser gives (col < "300" AND col <> 0), which drops
					// zero rows from ordinary less-than searches.
					SqlWhere valueWhere = new SqlWhere();
					valueWhere.Connection = ESqlConnectionSign.And;
					valueWhere.ColumnName = item.ColumnName;
					valueWhere.Search = item.Sign;
					valueWhere.Value = item.ValueList[0];
					SqlWhere nonZeroWhere = new SqlWhere();
					nonZeroWhere.Connection = ESqlConnectionSign.And;
					nonZeroWhere.ColumnName = item.ColumnName;
					nonZeroWhere.Search = ESqlSearchSign.UnEqual;
					nonZeroWhere.Value = 0;
					where.Search = ESqlSearchSign.None;
					where.Connection = ESqlConnectionSign.And;
					where.Wheres = new List<SqlWhere>
					{
						valueWhere,
						nonZeroWhere
					};
				}
				break;
			}
			// Equal, UnEqual and any other sign stay a single condition. A zero or unparseable
			// input is sent as the number 0.0; anything else is sent as the original string.
			default:
				where.ColumnName = item.ColumnName;
				where.Search = item.Sign;
				double parsed = 0.0;
				if (!double.TryParse(item.ValueList[0], out parsed))
				{
					parsed = 0.0;
				}
				if (parsed == 0.0)
				{
					where.Value = parsed;
				}
				else
				{
					where.Value = item.ValueList[0];
				}
				break;
			}
		}

		/// <summary>
		/// Filters objid against the wbf_limit table. Where a row's own objid is 0, the
		/// wbf_limit.objid value is tested instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void BuildColumnWhere(ref SqlWhere where, MSearchItem item)
		{
			// This condition on wbf_limit.objid is built before the zero check but is only used in
			// the non-zero path at the end.
			SqlWhere limitWhere = new SqlWhere();
			limitWhere.Connection = ESqlConnectionSign.And;
			limitWhere.ColumnName = "objid";
			limitWhere.TableName = "wbf_limit";
			limitWhere.Search = item.Sign;
			limitWhere.Value = item.ValueList[0];
			double value = 0.0;
			if (!double.TryParse(item.ValueList[0], out value))
			{
				value = 0.0;
			}
			// Zero or unparseable input: every case here except default either compares objid with
			// 0 or compares objid to the wbf_limit.objid column, and then returns.
			if (value == 0.0)
			{
				switch (item.Sign)
				{
				// Equal and UnEqual keep the node as one condition against 0.0. The column name is
				// whatever the node already had.
				case ESqlSearchSign.Equal:
				case ESqlSearchSign.UnEqual:
					where.Connection = ESqlConnectionSign.And;
					where.Search = item.Sign;
					where.Value = 0.0;
					return;
				case ESqlSearchSign.Greater:
				case ESqlSearchSign.Lesser:
				{
					// Greater and Lesser require a non-zero objid that compares strictly against
					// the joined column, giving "objid <> 0 AND objid > wbf_limit.objid".
					SqlWhere nonZeroWhere = new SqlWhere();
					nonZeroWhere.Connection = ESqlConnectionSign.And;
					nonZeroWhere.ColumnName = "objid";
					nonZeroWhere.Search = ESqlSearchSign.UnEqual;
					nonZeroWhere.Value = 0;
					SqlWhere columnWhere = new SqlWhere();
					columnWhere.Connection = ESqlConnectionSign.And;
					columnWhere.ColumnName = "objid";
					columnWhere.Search = item.Sign;
					// ValueIsColumn marks the string as a column reference instead of a literal
					// value.
					columnWhere.Value = "wbf_limit.objid";
					columnWhere.ValueIsColumn = true;
					where.Connection = ESqlConnectionSign.And;
					where.Search = ESqlSearchSign.None;
					where.Wheres = new List<SqlWhere> { nonZeroWhere, columnWhere };
					return;
				}
				case ESqlSearchSign.GreaterEqual:
				case ESqlSearchSign.LesserEqual:
				{
					// The inclusive forms also accept objid = 0, as an OR alternative to the
					// column comparison.
					SqlWhere zeroWhere = new SqlWhere();
					zeroWhere.Connection = ESqlConnectionSign.OR;
					zeroWhere.ColumnName = "objid";
					zeroWhere.Search = ESqlSearchSign.Equal;
					zeroWhere.Value = 0;
					SqlWhere columnWhere = new SqlWhere();
					columnWhere.Connection = ESqlConnectionSign.OR;
					columnWhere.ColumnName = "objid";
					columnWhere.Search = item.Sign;
					columnWhere.Value = "wbf_limit.objid";
					columnWhere.ValueIsColumn = true;
					where.Connection = ESqlConnectionSign.And;
					where.Search = ESqlSearchSign.None;
					where.Wheres = new List<SqlWhere> { zeroWhere, columnWhere };
					return;
				}
				// Any other sign leaves the node untouched.
				default:
					return;
				}
			}
			// Non-zero input, for example "5" with Greater, gives (wbf_limit.objid > 5 AND objid =
			// 0) OR (objid <> 0 AND objid > 5).
			SqlWhere ownZeroWhere = new SqlWhere();
			ownZeroWhere.Connection = ESqlConnectionSign.And;
			ownZeroWhere.ColumnName = "objid";
			ownZeroWhere.Search = ESqlSearchSign.Equal;
			ownZeroWhere.Value = 0;
			SqlWhere unlimitedGroup = new SqlWhere();
			unlimitedGroup.Wheres = new List<SqlWhere>
			{
				limitWhere,
				ownZeroWhere
			};
			unlimitedGroup.Connection = ESqlConnectionSign.OR;
			SqlWhere ownNonZeroWhere = new SqlWhere();
			ownNonZeroWhere.Connection = ESqlConnectionSign.And;
			ownNonZeroWhere.ColumnName = "objid";
			ownNonZeroWhere.Search = ESqlSearchSign.UnEqual;
			ownNonZeroWhere.Value = 0;
			SqlWhere ownValueWhere = new SqlWhere();
			ownValueWhere.Connection = ESqlConnectionSign.And;
			ownValueWhere.ColumnName = "objid";
			ownValueWhere.Search = item.Sign;
			ownValueWhere.Value = item.ValueList[0];
			// This second group holds rows with their own non-zero objid, tested directly against
			// the input.
			SqlWhere limitedGroup = new SqlWhere();
			limitedGroup.Wheres = new List<SqlWhere>
			{
				ownNonZeroWhere,
				ownValueWhere
			};
			limitedGroup.Connection = ESqlConnectionSign.OR;
			where.Connection = ESqlConnectionSign.And;
			where.Search = ESqlSearchSign.None;
			where.Wheres = new List<SqlWhere>
			{
				unlimitedGroup,
				limitedGroup
			};
		}

		/// <summary>
		/// Widens a date comparison to whole days. Each sign is mapped to the start or end of the
		/// given day, and the node becomes an And group of those children.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void BuildDateWhere(ref SqlWhere where, MSearchItem item)
		{
			// Convert.ToDateTime throws FormatException on text it cannot read as a date. Only the
			// date part is used below.
			DateTime dateTime = Convert.ToDateTime(item.ValueList[0]);
			// The time is fixed to 00:00:00 for the start of the day and 23:59:59 for its end.
			string dayStart = dateTime.ToString("yyyy-MM-dd 00:00:00");
			string dayEnd = dateTime.ToString("yyyy-MM-dd 23:59:59");
			switch (item.Sign)
			{
			// Equal matches the whole day through BetweenAnd on the two bounds.
			case ESqlSearchSign.Equal:
			{
				SqlWhere dateWhere = new SqlWhere();
				dateWhere.Connection = ESqlConnectionSign.And;
				dateWhere.ColumnName = item.ColumnName;
				dateWhere.Search = ESqlSearchSign.BetweenAnd;
				dateWhere.Value = new string[2] { dayStart, dayEnd };
				where.Wheres = new List<SqlWhere> { dateWhere };
				break;
			}
			// UnEqual is the complement of Equal: before the start or after the end, as OR
			// alternatives.
			case ESqlSearchSign.UnEqual:
			{
				SqlWhere beforeWhere = new SqlWhere();
				beforeWhere.Connection = ESqlConnectionSign.OR;
				beforeWhere.ColumnName = item.ColumnName;
				beforeWhere.Search = ESqlSearchSign.Lesser;
				beforeWhere.Value = dayStart;
				SqlWhere afterWhere = new SqlWhere();
				afterWhere.Connection = ESqlConnectionSign.OR;
				afterWhere.ColumnName = item.ColumnName;
				afterWhere.Search = ESqlSearchSign.Greater;
				afterWhere.Value = dayEnd;
				where.Wheres = new List<SqlWhere> { beforeWhere, afterWhere };
				break;
			}
			// Lesser means strictly before the day begins, so that day's own times are excluded.
			case ESqlSearchSign.Lesser:
			{
				SqlWhere dateWhere = new SqlWhere();
				dateWhere.Connection = ESqlConnectionSign.And;
				dateWhere.ColumnName = item.ColumnName;
				dateWhere.Search = item.Sign;
				dateWhere.Value = dayStart;
				where.Wheres = new List<SqlWhere> { dateWhere };
				break;
			}
			// Greater means strictly after the day ends, so that day's own times are excluded.
			case ESqlSearchSign.Greater:
			{
				SqlWhere dateWhere = new SqlWhere();
				dateWhere.Connection = ESqlConnectionSign.And;
				dateWhere.ColumnName = item.ColumnName;
				dateWhere.Search = item.Sign;
				dateWhere.Value = dayEnd;
				where.Wheres = new List<SqlWhere> { dateWhere };
				break;
			}
			// LesserEqual runs through the end of the day, so any time on that day matches.
			case ESqlSearchSign.LesserEqual:
			{
				SqlWhere dateWhere = new SqlWhere();
				dateWhere.Connection = ESqlConnectionSign.And;
				dateWhere.ColumnName = item.ColumnName;
				dateWhere.Search = item.Sign;
				dateWhere.Value = dayEnd;
				where.Wheres = new List<SqlWhere> { dateWhere };
				break;
			}
			// GreaterEqual starts at 00:00:00 of the day. Other signs set no Wheres but still make
			// the node an empty group.
			case ESqlSearchSign.GreaterEqual:
			{
				SqlWhere dateWhere = new SqlWhere();
				dateWhere.Connection = ESqlConnectionSign.And;
				dateWhere.ColumnName = item.ColumnName;
				dateWhere.Search = item.Sign;
				dateWhere.Value = dayStart;
				where.Wheres = new List<SqlWhere> { dateWhere };
				break;
			}
			}
			where.Connection = ESqlConnectionSign.And;
			where.Search = ESqlSearchSign.None;
		}
	}
}
