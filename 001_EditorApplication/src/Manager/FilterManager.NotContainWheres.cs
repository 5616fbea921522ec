/*
 * Builds lists of SqlWhere conditions that FilterManager uses to narrow queries for a given
 * EDataType. Most methods return an empty list unless the type is Group, or Post for the not-like
 * method. For Group they add not-contain conditions on the Group Id column, each tied to a
 * subquery over another table. BuildNotEqualWheres instead nests two per-table not-equal
 * conditions, on Name and isValid, inside one wrapper condition. Every method builds a fresh list
 * on each call and shares no state, so they can be called in any order.
 */
using System.Collections.Generic;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;

namespace Editor.Application.Manager
{
    public partial class FilterManager
    {
        #region GetIdeaNotContainWheres
        /// <summary>
        /// 获取排除条件
        /// </summary>
        private static List<SqlWhere> GetIdeaNotContainWheres(EDataType type)
        {
            // A new list on every call; a type other than Group yields an empty list rather than
            // null.
            var wheres = new List<SqlWhere>();
            if (type == EDataType.Group)
            {
                // Subquery collects the distinct SubItemFilterId values of Idea rows whose
                // Duration is below 500. A row with Duration 499 is included, while one with 500
                // is not.
                var inSql =
                    $"SELECT DISTINCT({JW_Idea.TableName}.SubItemFilterId) FROM {JW_Idea.TableName} WHERE {JW_Idea.TableName}.Duration<500";
                // Not-contain condition on the Group Id column against the subquery result, joined
                // to the other conditions with And.
                var sqlWhere = DalFactory.EditorDB.Group.GetWhereNotContain(ESqlConnectionSign.And, "Id", inSql);
                wheres.Add(sqlWhere);
            }
            return wheres;
        }
        #endregion

        #region GetKeywordNotContainWheres
        /// <summary>
        /// 获取排除条件
        /// </summary>
        private static List<SqlWhere> GetKeywordNotContainWheres(EDataType type)
        {
            var wheres = new List<SqlWhere>();
            // Only Group gets the condition; every other type returns the empty list.
            if (type == EDataType.Group)
            {
                // Same pattern as the Idea method, but over the Keyword table with PathLength
                // below 400. A row at 399 is included and one at 400 is not.
                var inSql =
                    $"SELECT DISTINCT({JW_Keyword.TableName}.SubItemFilterId) FROM {JW_Keyword.TableName} WHERE {JW_Keyword.TableName}.PathLength<400";
                var sqlWhere = DalFactory.EditorDB.Group.GetWhereNotContain(ESqlConnectionSign.And, "Id", inSql);
                wheres.Add(sqlWhere);
            }
            return wheres;
        }
        #endregion

        #region BuildNotEqualWheres
        /// <summary>
        /// 从数据库里选出有效的数据
        /// </summary>
        private static List<SqlWhere> BuildNotEqualWheres(EDataType type)
        {
            var wheres = new List<SqlWhere>();
            // Wrapper condition that carries no search of its own (Search None) and only groups
            // the child conditions added in the switch.
            var sqlWhere = new SqlWhere();
            // Wheres must be set before the switch, because every case adds into it.
            sqlWhere.Wheres = new List<SqlWhere>();
            sqlWhere.Search = ESqlSearchSign.None;
            // The wrapper is joined to the caller's other conditions with And.
            sqlWhere.Connection = ESqlConnectionSign.And;
            // Each listed case adds the same two children, a Name not-equal condition and an
            // isValid not-equal-to-0 condition, through the data-access object the case names.
            switch (type)
            {
                // Image returns before the wrapper is added, so the caller gets an empty list. By
                // contrast, a type with no case falls through the switch and still gets one
                // wrapper whose Wheres is empty.
                case EDataType.Image:
                    return wheres;
                // The Idea case builds its two conditions through the Plan accessor.
                case EDataType.Idea:
                    SqlWhere sqlname = DalFactory.EditorDB.Plan.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname);
                    SqlWhere sqlsn = DalFactory.EditorDB.Plan.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn);
                    break;
                // Example: for Group the result is one wrapper whose Wheres holds two conditions,
                // both built by the Group accessor.
                case EDataType.Group:
                    SqlWhere sqlname1 = DalFactory.EditorDB.Group.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname1);
                    SqlWhere sqlsn1 = DalFactory.EditorDB.Group.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn1);
                    break;
                case EDataType.Keyword:
                    SqlWhere sqlname2 = DalFactory.EditorDB.Keyword.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname2);
                    SqlWhere sqlsn2 = DalFactory.EditorDB.Keyword.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn2);
                    break;
                // The Post case builds its two conditions through the Idea accessor.
                case EDataType.Post:
                    SqlWhere sqlname3 = DalFactory.EditorDB.Idea.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname3);
                    SqlWhere sqlsn3 = DalFactory.EditorDB.Idea.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn3);
                    break;
                case EDataType.Sublink:
                    SqlWhere sqlname4 = DalFactory.EditorDB.Sublink.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname4);
                    SqlWhere sqlsn4 = DalFactory.EditorDB.Sublink.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn4);
                    break;
                case EDataType.Phone:
                    SqlWhere sqlname5 = DalFactory.EditorDB.Phone.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname5);
                    SqlWhere sqlsn5 = DalFactory.EditorDB.Phone.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn5);
                    break;
                case EDataType.Windows:
                    SqlWhere sqlname6 = DalFactory.EditorDB.Windows.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname6);
                    SqlWhere sqlsn6 = DalFactory.EditorDB.Windows.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn6);
                    break;
                case EDataType.Guides:
                    SqlWhere sqlname7 = DalFactory.EditorDB.Guides.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname7);
                    SqlWhere sqlsn7 = DalFactory.EditorDB.Guides.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn7);
                    break;
                case EDataType.Lists:
                    SqlWhere sqlname8 = DalFactory.EditorDB.Lists.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname8);
                    SqlWhere sqlsn8 = DalFactory.EditorDB.Lists.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn8);
                    break;
                case EDataType.Links:
                    SqlWhere sqlname9 = DalFactory.EditorDB.Links.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname9);
                    SqlWhere sqlsn9 = DalFactory.EditorDB.Links.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn9);
                    break;
                case EDataType.PCShortSublinks:
                    SqlWhere sqlname10 = DalFactory.EditorDB.PCShortSublinks.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname10);
                    SqlWhere sqlsn10 = DalFactory.EditorDB.PCShortSublinks.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn10);
                    break;
                case EDataType.MobileShortSublinks:
                    SqlWhere sqlname11 = DalFactory.EditorDB.MobileShortSublinks.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname11);
                    SqlWhere sqlsn11 = DalFactory.EditorDB.MobileShortSublinks.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn11);
                    break;
                case EDataType.ShortGuides:
                    SqlWhere sqlname12 = DalFactory.EditorDB.ShortGuides.GetWhereNotEqual(ESqlConnectionSign.And, "Name", "");
                    sqlWhere.Wheres.Add(sqlname12);
                    SqlWhere sqlsn12 = DalFactory.EditorDB.ShortGuides.GetWhereNotEqual(ESqlConnectionSign.And, "isValid", 0);
                    sqlWhere.Wheres.Add(sqlsn12);
                    break;
            }

            // Reached by every type except Image. The list always holds exactly one wrapper here,
            // whether its Wheres has two children or none.
            wheres.Add(sqlWhere);
            return wheres;
        }
        #endregion

        #region GetSublinkPhoneNotContainWheres
        /// <summary>
        /// 获取排除条件
        /// </summary>
        private static List<SqlWhere> GetSublinkPhoneNotContainWheres(EDataType type)
        {
            var wheres = new List<SqlWhere>();
            // Only Group gets these two conditions; other types return the empty list.
            if (type == EDataType.Group)
            {
                // Subquery collects the distinct Ids of Sublink rows whose Name starts with ILL,
                // using a LIKE prefix pattern.
                var inSql2 =
             $"SELECT DISTINCT({JW_Sublink.TableName}.Id) FROM {JW_Sublink.TableName} WHERE {JW_Sublink.TableName}.Name like 'ILL%'";
                // Group rows whose Id appears in that Sublink subquery are excluded by this
                // And-joined condition.
                var sqlWhere2 = DalFactory.EditorDB.Group.GetWhereNotContain(ESqlConnectionSign.And, "Id", inSql2);
                wheres.Add(sqlWhere2);


                // Second subquery, the same as the first but over the Phone table.
                var inSql3 =
                $"SELECT DISTINCT({JW_Phone.TableName}.Id) FROM {JW_Phone.TableName} WHERE {JW_Phone.TableName}.Name like 'ILL%'";
                // Both conditions are And-joined, so a Group Id is kept only if it is in neither
                // subquery result.
                var sqlWhere3 = DalFactory.EditorDB.Group.GetWhereNotContain(ESqlConnectionSign.And, "Id", inSql3);
                wheres.Add(sqlWhere3);
            }
            return wheres;
        }
        #endregion

        #region GetMultiTableNotContainWheres
        /// <summary>
        /// 获取排除条件
        /// </summary>
        private static List<SqlWhere> GetMultiTableNotContainWheres(EDataType type)
        {
            var wheres = new List<SqlWhere>();
            // Only Group gets these conditions; other types return the empty list.
            if (type == EDataType.Group)
            {
                // For Group, one condition is added per table, six in all: Windows, Guides, Lists,
                // Links, PCShortSublinks and ShortGuides. Each condition excludes Group Ids
                // matching Ids of rows whose Name starts with ILL.
                var inSql =
                    $"SELECT DISTINCT({JW_Windows.TableName}.Id) FROM {JW_Windows.TableName} WHERE {JW_Windows.TableName}.Name like 'ILL%'";
                var sqlWhere = DalFactory.EditorDB.Group.GetWhereNotContain(ESqlConnectionSign.And, "Id", inSql);
                wheres.Add(sqlWhere);
                // Guides subquery, with the same Name prefix rule as Windows.
                var inSql2 =
                    $"SELECT DISTINCT({JW_Guides.TableName}.Id) FROM {JW_Guides.TableName} WHERE {JW_Guides.TableName}.Name like 'ILL%'";
                var sqlWhere2 = DalFactory.EditorDB.Group.GetWhereNotContain(ESqlConnectionSign.And, "Id", inSql2);
                wheres.Add(sqlWhere2);
                // Lists subquery, with the same Name prefix rule.
                var inSql3 =
                    $"SELECT DISTINCT({JW_Lists.TableName}.Id) FROM {JW_Lists.TableName} WHERE {JW_Lists.TableName}.Name like 'ILL%'";
                var sqlWhere3 = DalFactory.EditorDB.Group.GetWhereNotContain(ESqlConnectionSign.And, "Id", inSql3);
                wheres.Add(sqlWhere3);
                // Links subquery, with the same Name prefix rule.
                var inSql4 =
                    $"SELECT DISTINCT({JW_Links.TableName}.Id) FROM {JW_Links.TableName} WHERE {JW_Links.TableName}.Name like 'ILL%'";
                var sqlWhere4 = DalFactory.EditorDB.Group.GetWhereNotContain(ESqlConnectionSign.And, "Id", inSql4);
                wheres.Add(sqlWhere4);
                // PCShortSublinks subquery, with the same Name prefix rule.
                var inSql5 =
                    $"SELECT DISTINCT({JW_PCShortSublinks.TableName}.Id) FROM {JW_PCShortSublinks.TableName} WHERE {JW_PCShortSublinks.TableName}.Name like 'ILL%'";
                var sqlWhere5 = DalFactory.EditorDB.Group.GetWhereNotContain(ESqlConnectionSign.And, "Id", inSql5);
                wheres.Add(sqlWhere5);
                // ShortGuides subquery; it is the last of the six conditions added to the list.
                var inSql6 =
                    $"SELECT DISTINCT({JW_ShortGuides.TableName}.Id) FROM {JW_ShortGuides.TableName} WHERE {JW_ShortGuides.TableName}.Name like 'ILL%'";
                var sqlWhere6 = DalFactory.EditorDB.Group.GetWhereNotContain(ESqlConnectionSign.And, "Id", inSql6);
                wheres.Add(sqlWhere6);
            }
            return wheres;
        }
        #endregion

        #region GetKeywordTableNotContainWhere
        /// <summary>
        /// 获取排除条件
        /// </summary>
        private static List<SqlWhere> GetKeywordTableNotContainWhere(EDataType type)
        {
            var wheres = new List<SqlWhere>();
            // Only Group gets a condition; other types return the empty list.
            if (type == EDataType.Group)
            {
                // Subquery collects the distinct Keyword Ids whose Name starts with ILL. This
                // compares Keyword Id to Group Id, unlike the Keyword method above, which uses
                // SubItemFilterId.
                var inSql =
                    $"SELECT DISTINCT({JW_Keyword.TableName}.Id) FROM {JW_Keyword.TableName} WHERE {JW_Keyword.TableName}.Name like 'ILL%'";
                // Not-contain condition on the Group Id column against the Keyword Id subquery,
                // joined with And.
                var sqlWhere = DalFactory.EditorDB.Group.GetWhereNotContain(ESqlConnectionSign.And, "Id", inSql);
                wheres.Add(sqlWhere);
            }
            return wheres;
        }
        #endregion

        #region GetIdeaTableNotContainWhere
        /// <summary>
        /// 获取排除条件
        /// </summary>
        private static List<SqlWhere> GetIdeaTableNotContainWhere(EDataType type)
        {
            var wheres = new List<SqlWhere>();
            // Only Group gets a condition; other types return the empty list.
            if (type == EDataType.Group)
            {
                // Subquery collects the distinct Idea Ids whose Name starts with ILL. It is used
                // the same way as the Keyword Id method.
                var inSql2 =
                 $"SELECT DISTINCT({JW_Idea.TableName}.Id) FROM {JW_Idea.TableName} WHERE {JW_Idea.TableName}.Name like 'ILL%'";
                // Not-contain condition on the Group Id column against the Idea Id subquery,
                // joined with And.
                var sqlWhere2 = DalFactory.EditorDB.Group.GetWhereNotContain(ESqlConnectionSign.And, "Id", inSql2);
                wheres.Add(sqlWhere2);
            }
            return wheres;
        }
        #endregion

        #region GetIdeaNotLikeWheres
        /// <summary>
        /// 获取不匹配条件
        /// </summary>
        private static List<SqlWhere> GetIdeaNotLikeWheres(EDataType type)
        {
            var wheres = new List<SqlWhere>();
            // Unlike the other methods, this one reacts to Post rather than Group; every other
            // type returns the empty list.
            if (type == EDataType.Post)
            {
                // Three And-joined not-like conditions built through the Idea accessor, each
                // matching a column against None. A row must fail the match on FilterName,
                // WindowName and FilterName2 alike to pass.
                SqlWhere where1 = DalFactory.EditorDB.Idea.GetWhereNotLike(ESqlConnectionSign.And, "FilterName", "None");
                wheres.Add(where1);
                SqlWhere where2 = DalFactory.EditorDB.Idea.GetWhereNotLike(ESqlConnectionSign.And, "WindowName", "None");
                wheres.Add(where2);
                SqlWhere where3 = DalFactory.EditorDB.Idea.GetWhereNotLike(ESqlConnectionSign.And, "FilterName2", "None");
                wheres.Add(where3);
            }
            return wheres;
        }
        #endregion
    }
}
