/*
 * Turns search items into trees of SqlWhere nodes. BuildSearchWhere handles one item, and
 * BuildSearchWhereList puts one child per item under a shared And node. For the Contain and
 * NotContain signs, each hands its node to a helper: BuildValueListConditions or
 * AppendListConditions. The helper turns that node into a group with one %-wrapped pattern child
 * per value, and splits lists of more than 500 values across two subgroups. Only the single-item
 * path calls BuildDateWhere and blanks the table name for the two WENZHANG columns on eleven
 * listed tables; the list path always leaves each item's own table name empty.
 */
using AppLogging;
using Editor.Domain.Common.Filter;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Editor.Application.Manager
{
    public partial class FilterManager
    {
        #region Sql查询
        /// <summary>
        /// 单个查询条件转换为Sql
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        private static SqlWhere BuildSearchWhere(MSearchItem filter, EDataType dataType)
        {
            // Every node built here starts with an And connection; BuildValueListConditions sets
            // the same connection again when it regroups the node.
            SqlWhere sqlWhereResult = new SqlWhere();
            sqlWhereResult.Connection = ESqlConnectionSign.And;
            // An item with no values yields null instead of a node, so callers must check for null
            // before adding the result to a tree.
            if (filter.ValueList.Count == 0)
            {
                return null;
            }
            // Several values keep the whole list as an array in Value, while a single value is
            // trimmed and stored as a plain string in the else branch.
            if (filter.ValueList.Count > 1)
            {
                sqlWhereResult.ColumnName = filter.ColumnName;
                sqlWhereResult.TableName = filter.TableName.ToString();
                sqlWhereResult.Search = filter.Sign;
                // The switch writes back the same sign it reads, so for every sign Search ends up
                // equal to filter.Sign.
                switch (filter.Sign)
                {
                    case ESqlSearchSign.Equal: sqlWhereResult.Search = ESqlSearchSign.Equal; break;
                    case ESqlSearchSign.UnEqual: sqlWhereResult.Search = ESqlSearchSign.UnEqual; break;
                }
                // ToArray copies the values into a new array, so later changes to ValueList do not
                // reach this node.
                sqlWhereResult.Value = filter.ValueList.ToArray();

                // For Contain and NotContain, the helper discards the column, sign and array set
                // above and turns this node into a group of per-value children.
                if (filter.Sign == ESqlSearchSign.NotContain || filter.Sign == ESqlSearchSign.Contain)
                {
                    BuildValueListConditions(ref sqlWhereResult, filter);
                }
            }
            else
            {
                sqlWhereResult.ColumnName = filter.ColumnName;
                sqlWhereResult.TableName = filter.TableName.ToString();
                sqlWhereResult.Search = filter.Sign;
                switch (filter.Sign)
                {
                    case ESqlSearchSign.Equal: sqlWhereResult.Search = ESqlSearchSign.Equal; break;
                    case ESqlSearchSign.UnEqual: sqlWhereResult.Search = ESqlSearchSign.UnEqual; break;
                }
                // Only the first value is used, trimmed of surrounding whitespace; for example, a
                // ValueList of [" abc "] gives Value "abc".
                sqlWhereResult.Value = filter.ValueList[0].Trim();

                if (filter.Sign == ESqlSearchSign.NotContain || filter.Sign == ESqlSearchSign.Contain)
                {
                    BuildValueListConditions(ref sqlWhereResult, filter);
                }
                // This check runs after the helper call, which empties ColumnName, so
                // BuildDateWhere is reached here only for signs other than Contain and NotContain.
                if (sqlWhereResult.ColumnName == EDtDefaultField.FEN_XI.ToString() || sqlWhereResult.ColumnName == EDtDefaultField.FEN_sysWZXXsysFenX.ToString())
                {
                    BuildDateWhere(ref sqlWhereResult, filter);
                }
                // The same order applies here. The table name is blanked only when the column is
                // one of the two WENZHANG columns, the sign is neither Contain nor NotContain, and
                // the table is one of the eleven listed.
                if ((sqlWhereResult.ColumnName == EDtDefaultField.WENZHANG_LEIBIE.ToString() || sqlWhereResult.ColumnName == EDtDefaultField.WENZHANG_sysWZXXsysWenZLB.ToString()) && (filter.TableName == EDateTable.mp_DT_market.ToString() || filter.TableName == EDateTable.mp_DT_photo.ToString() || filter.TableName == EDateTable.mp_DT_bd.ToString() || filter.TableName == EDateTable.mp_DT_bj.ToString() || filter.TableName == EDateTable.mp_DT_city.ToString() || filter.TableName == EDateTable.mp_DT_orders.ToString() || filter.TableName == EDateTable.mp_DT_orderCity.ToString() || filter.TableName == EDateTable.mp_DT_orderPic.ToString() || filter.TableName == EDateTable.mp_DT_orderCityPic.ToString() || filter.TableName == EDateTable.mp_DT_backup.ToString() || filter.TableName == EDateTable.mp_DT_archive.ToString()))
                {
                    sqlWhereResult.TableName = "";
                }

            }

            // The caller receives a plain condition node or, for Contain and NotContain, a group
            // node whose children hold the conditions.
            return sqlWhereResult;
        }
        /// <summary>
        ///构建groupSQL
        /// </summary>
        /// <param name="sqlWhereResult"></param>
        /// <param name="filter"></param>
        private static void BuildValueListConditions(ref SqlWhere sqlWhereResult, MSearchItem filter)
        {
            // The incoming node is reset into a pure grouping node: a fresh child list, empty
            // column and value, sign None and an And connection. After the reset, only its
            // children carry conditions.
            sqlWhereResult.Wheres = new List<SqlWhere>();
            sqlWhereResult.ColumnName = "";
            sqlWhereResult.Search = ESqlSearchSign.None;
            sqlWhereResult.Connection = ESqlConnectionSign.And;
            sqlWhereResult.Value = "";
            // The NotContain and Contain blocks are separate if statements. A sign matches at most
            // one of them, so for the two signs the callers pass, exactly one block runs.
            if (filter.Sign == ESqlSearchSign.NotContain)
            {
                //500个以上针对SQLSERVER时特殊处理
                if (filter.ValueList.Count > 500)
                {
                    // Above 500 values, the children are split over two subgroups instead of being
                    // attached flat; exactly 500 values still take the flat path below.
                    var listGroup = new SqlWhere();
                    listGroup.Wheres = new List<SqlWhere>();
                    listGroup.Search = ESqlSearchSign.None;
                    listGroup.Connection = ESqlConnectionSign.OR;
                    var notListGroup = new SqlWhere();
                    notListGroup.Wheres = new List<SqlWhere>();
                    notListGroup.Search = ESqlSearchSign.None;
                    notListGroup.Connection = ESqlConnectionSign.OR;
                    // i counts from 1, so the test i < 500 sends values 1 to 499 to listGroup and
                    // values 500 onward to notListGroup. With 1200 values, the groups get 499 and
                    // 701 children.
                    int i = 0;
                    foreach (var item in filter.ValueList)
                    {
                        i++;
                        var sqlin = new SqlWhere();
                        // Each child in the NotContain path carries an OR connection and no table
                        // name of its own; the table name is set on the subgroup that receives it.
                        sqlin.Connection = ESqlConnectionSign.OR;
                        sqlin.ColumnName = filter.ColumnName;
                        sqlin.Search = ESqlSearchSign.NotContain;
                        string secc = Trans(item);
                        // Each value passes through Trans, is trimmed and is then wrapped in %
                        // signs; if Trans leaves " ab " unchanged, the child's Value becomes
                        // "%ab%".
                        sqlin.Value = "%" + secc.Trim() + "%";
                        if (i < 500)
                        {
                            listGroup.Search = ESqlSearchSign.None;
                            // The subgroup's table name is set only when a child is added, and in
                            // this branch both subgroups always receive at least one child.
                            listGroup.TableName = filter.TableName.ToString();
                            listGroup.Connection = ESqlConnectionSign.OR;
                            listGroup.Wheres.Add(sqlin);
                        }
                        else
                        {
                            notListGroup.Search = ESqlSearchSign.None;
                            notListGroup.Connection = ESqlConnectionSign.OR;
                            notListGroup.TableName = filter.TableName.ToString();
                            notListGroup.Wheres.Add(sqlin);
                        }
                    }
                    if ((listGroup.ColumnName == EDtDefaultField.WENZHANG_LEIBIE.ToString() || listGroup.ColumnName == EDtDefaultField.WENZHANG_sysWZXXsysWenZLB.ToString()) && (listGroup.TableName == EDateTable.mp_DT_market.ToString() || listGroup.TableName == EDateTable.mp_DT_photo.ToString() || listGroup.TableName == EDateTable.mp_DT_bd.ToString() || listGroup.TableName == EDateTable.mp_DT_bj.ToString() || listGroup.TableName == EDateTable.mp_DT_city.ToString() || listGroup.TableName == EDateTable.mp_DT_orders.ToString() || listGroup.TableName == EDateTable.mp_DT_orderCity.ToString() || listGroup.TableName == EDateTable.mp_DT_orderPic.ToString() || listGroup.TableName == EDateTable.mp_DT_orderCityPic.ToString() || listGroup.TableName == EDateTable.mp_DT_backup.ToString() || listGroup.TableName == EDateTable.mp_DT_archive.ToString()))
                    { listGroup.TableName = ""; }
                    // Both subgroups are attached in order, the first holding the first 499 values
                    // and the second the rest.
                    sqlWhereResult.Wheres.Add(listGroup);
                    sqlWhereResult.Wheres.Add(notListGroup);
                }
                else
                {
                    // With 500 values or fewer, each child carries its own table name and OR
                    // connection and is attached directly to the reset node.
                    foreach (var item in filter.ValueList)
                    {
                        var sqlin = new SqlWhere();
                        sqlin.Connection = ESqlConnectionSign.OR;
                        sqlin.ColumnName = filter.ColumnName;
                        sqlin.TableName = filter.TableName.ToString();
                        sqlin.Search = ESqlSearchSign.NotContain;
                        string secc = Trans(item);
                        sqlin.Value = "%" + secc.Trim() + "%";
                        // Child by child, the table name is blanked for the two WENZHANG columns
                        // when the table is one of the eleven listed.
                        if ((sqlin.ColumnName == EDtDefaultField.WENZHANG_LEIBIE.ToString() || sqlin.ColumnName == EDtDefaultField.WENZHANG_sysWZXXsysWenZLB.ToString()) && (sqlin.TableName == EDateTable.mp_DT_market.ToString() || sqlin.TableName == EDateTable.mp_DT_photo.ToString() || sqlin.TableName == EDateTable.mp_DT_bd.ToString() || sqlin.TableName == EDateTable.mp_DT_bj.ToString() || sqlin.TableName == EDateTable.mp_DT_city.ToString() || sqlin.TableName == EDateTable.mp_DT_orders.ToString() || sqlin.TableName == EDateTable.mp_DT_orderCity.ToString() || sqlin.TableName == EDateTable.mp_DT_orderPic.ToString() || sqlin.TableName == EDateTable.mp_DT_orderCityPic.ToString() || sqlin.TableName == EDateTable.mp_DT_backup.ToString() || sqlin.TableName == EDateTable.mp_DT_archive.ToString()))
                        { sqlin.TableName = ""; }
                        sqlWhereResult.Wheres.Add(sqlin);
                    }
                }
            }
            // The Contain path mirrors NotContain but uses And connections throughout and does not
            // trim the value after Trans.
            if (filter.Sign == ESqlSearchSign.Contain)
            {
                //500个以上针对SQLSERVER时特殊处理
                if (filter.ValueList.Count > 500)
                {
                    var listGroup = new SqlWhere();
                    listGroup.Wheres = new List<SqlWhere>();
                    listGroup.Search = ESqlSearchSign.None;
                    listGroup.Connection = ESqlConnectionSign.And;
                    var notListGroup = new SqlWhere();
                    notListGroup.Wheres = new List<SqlWhere>();
                    notListGroup.Search = ESqlSearchSign.None;
                    notListGroup.Connection = ESqlConnectionSign.And;
                    int i = 0;
                    foreach (var item in filter.ValueList)
                    {
                        i++;
                        // Children in this over-500 branch get no table name, and their subgroups
                        // get none either.
                        var sqlin = new SqlWhere();
                        sqlin.Connection = ESqlConnectionSign.And;
                        sqlin.ColumnName = filter.ColumnName;
                        sqlin.Search = ESqlSearchSign.Contain;
                        string secc = Trans(item);
                        // Unlike the NotContain path, the Trans result is wrapped as it is, so
                        // surrounding whitespace stays inside the pattern.
                        sqlin.Value = "%" + secc + "%";
                        if ((sqlin.ColumnName == EDtDefaultField.WENZHANG_LEIBIE.ToString() || sqlin.ColumnName == EDtDefaultField.WENZHANG_sysWZXXsysWenZLB.ToString()) && (sqlin.TableName == EDateTable.mp_DT_market.ToString() || sqlin.TableName == EDateTable.mp_DT_photo.ToString() || sqlin.TableName == EDateTable.mp_DT_bd.ToString() || sqlin.TableName == EDateTable.mp_DT_bj.ToString() || sqlin.TableName == EDateTable.mp_DT_city.ToString() || sqlin.TableName == EDateTable.mp_DT_orders.ToString() || sqlin.TableName == EDateTable.mp_DT_orderCity.ToString() || sqlin.TableName == EDateTable.mp_DT_orderPic.ToString() || sqlin.TableName == EDateTable.mp_DT_orderCityPic.ToString() || sqlin.TableName == EDateTable.mp_DT_backup.ToString() || sqlin.TableName == EDateTable.mp_DT_archive.ToString()))
                        { sqlin.TableName = ""; }

                        // The split is the same as in NotContain: values 1 to 499 go to listGroup,
                        // and value 500 onward goes to notListGroup.
                        if (i < 500)
                        {
                            listGroup.Search = ESqlSearchSign.None;
                            listGroup.Connection = ESqlConnectionSign.And;
                            listGroup.Wheres.Add(sqlin);
                        }
                        else
                        {
                            notListGroup.Search = ESqlSearchSign.None;
                            notListGroup.Connection = ESqlConnectionSign.And;
                            notListGroup.Wheres.Add(sqlin);
                        }
                    }
                    // The two And subgroups are attached in order under the reset node, which also
                    // has an And connection.
                    sqlWhereResult.Wheres.Add(listGroup);
                    sqlWhereResult.Wheres.Add(notListGroup);
                }
                else
                {
                    // With 500 values or fewer, each And child carries the filter's table name
                    // unless the blanking rule below applies.
                    foreach (var item in filter.ValueList)
                    {
                        var sqlin = new SqlWhere();
                        sqlin.Connection = ESqlConnectionSign.And;
                        sqlin.ColumnName = filter.ColumnName;
                        // filter.TableName is assigned directly here, whereas the other paths call
                        // ToString on it.
                        sqlin.TableName = filter.TableName;
                        sqlin.Search = ESqlSearchSign.Contain;
                        string secc = Trans(item);
                        sqlin.Value = "%" + secc + "%";
                        if ((sqlin.ColumnName == EDtDefaultField.WENZHANG_LEIBIE.ToString() || sqlin.ColumnName == EDtDefaultField.WENZHANG_sysWZXXsysWenZLB.ToString()) && (sqlin.TableName == EDateTable.mp_DT_market.ToString() || sqlin.TableName == EDateTable.mp_DT_photo.ToString() || sqlin.TableName == EDateTable.mp_DT_bd.ToString() || sqlin.TableName == EDateTable.mp_DT_bj.ToString() || sqlin.TableName == EDateTable.mp_DT_city.ToString() || sqlin.TableName == EDateTable.mp_DT_orders.ToString() || sqlin.TableName == EDateTable.mp_DT_orderCity.ToString() || sqlin.TableName == EDateTable.mp_DT_orderPic.ToString() || sqlin.TableName == EDateTable.mp_DT_orderCityPic.ToString() || sqlin.TableName == EDateTable.mp_DT_backup.ToString() || sqlin.TableName == EDateTable.mp_DT_archive.ToString()))
                        { sqlin.TableName = ""; }

                        // Children are attached in the order of ValueList.
                        sqlWhereResult.Wheres.Add(sqlin);
                    }
                }
            }
        }

        /// <summary>
        /// Builds one And group holding a child per search item. Unlike BuildSearchWhere, it sets
        /// each child's own table name to empty and does no date handling. For Contain and
        /// NotContain it uses AppendListConditions.
        /// </summary>
        private static SqlWhere BuildSearchWhereList(List<MSearchItem> filters, EDataType dataType)
        {
            try
            {
                var result = new SqlWhere();
                result.Search = ESqlSearchSign.None;
                result.Connection = ESqlConnectionSign.And;
                result.Wheres = new List<SqlWhere>();

                // A null or empty filter list yields the empty group with no children, not null.
                if (filters != null && filters.Count > 0)
                {
                    foreach (var filter in filters)
                    {
                        SqlWhere sqlWhereResult = new SqlWhere();
                        sqlWhereResult.Connection = ESqlConnectionSign.And;
                        // A single item with no values makes the whole call return null, dropping
                        // any children already built for earlier items.
                        if (filter.ValueList.Count == 0)
                        {
                            return null;
                        }
                        if (filter.ValueList.Count > 1)
                        {
                            sqlWhereResult.ColumnName = filter.ColumnName;
                            // The per-item node never names a table; only the per-value children
                            // created by AppendListConditions may carry one.
                            sqlWhereResult.TableName = "";
                            sqlWhereResult.Search = filter.Sign;
                            switch (filter.Sign)
                            {
                                case ESqlSearchSign.Equal: sqlWhereResult.Search = ESqlSearchSign.Equal; break;
                                case ESqlSearchSign.UnEqual: sqlWhereResult.Search = ESqlSearchSign.UnEqual; break;
                            }
                            // Multi-value items keep their values as an array unless the sign is
                            // Contain or NotContain, in which case the helper replaces them with
                            // per-value children.
                            sqlWhereResult.Value = filter.ValueList.ToArray();

                            if (filter.Sign == ESqlSearchSign.NotContain || filter.Sign == ESqlSearchSign.Contain)
                            {
                                AppendListConditions(ref sqlWhereResult, filter);
                            }
                        }
                        else
                        {
                            sqlWhereResult.ColumnName = filter.ColumnName;
                            sqlWhereResult.TableName = "";
                            sqlWhereResult.Search = filter.Sign;
                            switch (filter.Sign)
                            {
                                case ESqlSearchSign.Equal: sqlWhereResult.Search = ESqlSearchSign.Equal; break;
                                case ESqlSearchSign.UnEqual: sqlWhereResult.Search = ESqlSearchSign.UnEqual; break;
                            }
                            // A single value is trimmed; for Contain and NotContain, the helper
                            // again builds a one-child group from ValueList.
                            sqlWhereResult.Value = filter.ValueList[0].Trim();

                            if (filter.Sign == ESqlSearchSign.NotContain || filter.Sign == ESqlSearchSign.Contain)
                            {
                                AppendListConditions(ref sqlWhereResult, filter);
                            }
                        }
                        // Each item that reaches this point adds exactly one child, in input
                        // order.
                        result.Wheres.Add(sqlWhereResult);

                    }

                }
                return result;
            }
            catch (Exception ex)
            {

                // Any exception inside the try, such as one from a null filter or a null
                // ValueList, is logged and turned into null, the same result as an item with no
                // values.
                LoggerHost.Log.Print.Error("", ex);
                return null;
            }
        }
        /// <summary>
        /// Groups values the same way as BuildValueListConditions, with two differences. The
        /// WENZHANG table blanking ignores which table is set, and the Contain path over 500 values
        /// sets and blanks no table name.
        /// </summary>
        private static void AppendListConditions(ref SqlWhere sqlWhereResult, MSearchItem filter)
        {
            // The node is reset the same way as in BuildValueListConditions, leaving only its
            // children to carry conditions.
            sqlWhereResult.Wheres = new List<SqlWhere>();
            sqlWhereResult.ColumnName = "";
            sqlWhereResult.Search = ESqlSearchSign.None;
            sqlWhereResult.Connection = ESqlConnectionSign.And;
            sqlWhereResult.Value = "";
            // In the NotContain path, each value becomes an OR-connected child with a trimmed,
            // %-wrapped pattern.
            if (filter.Sign == ESqlSearchSign.NotContain)
            {
                //500个以上针对SQLSERVER时特殊处理
                if (filter.ValueList.Count > 500)
                {
                    var listGroup = new SqlWhere();
                    listGroup.Wheres = new List<SqlWhere>();
                    listGroup.Search = ESqlSearchSign.None;
                    listGroup.Connection = ESqlConnectionSign.OR;
                    var notListGroup = new SqlWhere();
                    notListGroup.Wheres = new List<SqlWhere>();
                    notListGroup.Search = ESqlSearchSign.None;
                    notListGroup.Connection = ESqlConnectionSign.OR;
                    // i starts at 0 and is incremented before the test, so the first 499 values
                    // land in listGroup and the rest land in notListGroup.
                    int i = 0;
                    foreach (var item in filter.ValueList)
                    {
                        i++;
                        var sqlin = new SqlWhere();
                        sqlin.Connection = ESqlConnectionSign.OR;
                        sqlin.ColumnName = filter.ColumnName;
                        sqlin.Search = ESqlSearchSign.NotContain;
                        string secc = Trans(item);
                        // The value passes through Trans, is trimmed and is wrapped in % signs,
                        // exactly as in BuildValueListConditions.
                        sqlin.Value = "%" + secc.Trim() + "%";
                        if (i < 500)
                        {
                            listGroup.Search = ESqlSearchSign.None;
                            listGroup.TableName = filter.TableName.ToString();
                            listGroup.Connection = ESqlConnectionSign.OR;
                            listGroup.Wheres.Add(sqlin);
                        }
                        else
                        {
                            notListGroup.Search = ESqlSearchSign.None;
                            notListGroup.Connection = ESqlConnectionSign.OR;
                            notListGroup.TableName = filter.TableName.ToString();
                            notListGroup.Wheres.Add(sqlin);
                        }
                    }
                    if ((listGroup.ColumnName == EDtDefaultField.WENZHANG_LEIBIE.ToString() || listGroup.ColumnName == EDtDefaultField.WENZHANG_sysWZXXsysWenZLB.ToString()))
                    { listGroup.TableName = ""; }
                    // The two subgroups are attached in order under the reset node.
                    sqlWhereResult.Wheres.Add(listGroup);
                    sqlWhereResult.Wheres.Add(notListGroup);
                }
                else
                {
                    // With 500 values or fewer, the OR children are attached directly to the reset
                    // node, each carrying the filter's table name.
                    foreach (var item in filter.ValueList)
                    {
                        var sqlin = new SqlWhere();
                        sqlin.Connection = ESqlConnectionSign.OR;
                        sqlin.ColumnName = filter.ColumnName;
                        sqlin.TableName = filter.TableName.ToString();
                        sqlin.Search = ESqlSearchSign.NotContain;
                        string secc = Trans(item);
                        sqlin.Value = "%" + secc.Trim() + "%";
                        // Here the two WENZHANG columns lose their table name whatever the table
                        // is.
                        if ((sqlin.ColumnName == EDtDefaultField.WENZHANG_LEIBIE.ToString() || sqlin.ColumnName == EDtDefaultField.WENZHANG_sysWZXXsysWenZLB.ToString()))
                        { sqlin.TableName = ""; }
                        sqlWhereResult.Wheres.Add(sqlin);
                    }
                }
            }
            // The Contain path uses And connections for the children and subgroups and does not
            // trim the Trans result.
            if (filter.Sign == ESqlSearchSign.Contain)
            {
                //500个以上针对SQLSERVER时特殊处理
                if (filter.ValueList.Count > 500)
                {
                    var listGroup = new SqlWhere();
                    listGroup.Wheres = new List<SqlWhere>();
                    listGroup.Search = ESqlSearchSign.None;
                    listGroup.Connection = ESqlConnectionSign.And;
                    var notListGroup = new SqlWhere();
                    notListGroup.Wheres = new List<SqlWhere>();
                    notListGroup.Search = ESqlSearchSign.None;
                    notListGroup.Connection = ESqlConnectionSign.And;
                    int i = 0;
                    // The split again sends the first 499 values to listGroup and the remainder to
                    // notListGroup; neither subgroup nor its children get a table name.
                    foreach (var item in filter.ValueList)
                    {
                        i++;
                        var sqlin = new SqlWhere();
                        sqlin.Connection = ESqlConnectionSign.And;
                        sqlin.ColumnName = filter.ColumnName;
                        sqlin.Search = ESqlSearchSign.Contain;
                        string secc = Trans(item);
                        // Whitespace around the Trans result stays inside the %-wrapped pattern.
                        sqlin.Value = "%" + secc + "%";

                        if (i < 500)
                        {
                            listGroup.Search = ESqlSearchSign.None;
                            listGroup.Connection = ESqlConnectionSign.And;
                            listGroup.Wheres.Add(sqlin);
                        }
                        else
                        {
                            notListGroup.Search = ESqlSearchSign.None;
                            notListGroup.Connection = ESqlConnectionSign.And;
                            notListGroup.Wheres.Add(sqlin);
                        }
                    }
                    sqlWhereResult.Wheres.Add(listGroup);
                    sqlWhereResult.Wheres.Add(notListGroup);
                }
                else
                {
                    // With 500 values or fewer, each child is attached flat with the filter's
                    // table name.
                    foreach (var item in filter.ValueList)
                    {
                        var sqlin = new SqlWhere();
                        sqlin.Connection = ESqlConnectionSign.And;
                        sqlin.ColumnName = filter.ColumnName;
                        sqlin.TableName = filter.TableName;
                        sqlin.Search = ESqlSearchSign.Contain;
                        string secc = Trans(item);
                        sqlin.Value = "%" + secc + "%";
                        // As in the NotContain path, the two WENZHANG columns lose their table
                        // name on any table.
                        if ((sqlin.ColumnName == EDtDefaultField.WENZHANG_LEIBIE.ToString() || sqlin.ColumnName == EDtDefaultField.WENZHANG_sysWZXXsysWenZLB.ToString()))
                        { sqlin.TableName = ""; }

                        sqlWhereResult.Wheres.Add(sqlin);
                    }
                }
            }
        }
        #endregion
    }
}
