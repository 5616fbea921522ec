using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using Editor.Domain.SQL.Enum;
using Editor.Domain.SQL.Model;
using Sql;
using System;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// KeywordRpt 数据库操作基础类: the where helpers over JW_KeywordRpt that DCustomRpt and DTrackingRpt use for their report
    /// subqueries, written in the form of the other D*Rpt classes (only the members that are called).
    /// </summary>
    public class DKeywordRpt : DBasic, IKeywordRpt
    {
        /// <summary>
        /// KeywordRpt表名
        /// </summary>
        private readonly string tableName;

        public DKeywordRpt() : base()
        {
            this.tableName = JW_KeywordRpt.TableName;
        }

        /// <summary>
        /// 一般的相等
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aValue">相等的值</param>
        /// <returns></returns>
        public SqlWhere GetWhereEqual(ESqlConnectionSign aConnectionSign, string aColumnName, object aValue)
        {
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.Equal, aValue, false, "");
        }

        /// <summary>
        /// where Between And
        /// </summary>
        /// <param name="aConnectionSign">该Where与前一个Where的连接词</param>
        /// <param name="aColumnName">字段名</param>
        /// <param name="aLeft">比较值 左</param>
        /// <param name="aRight">比较值 右</param>
        public SqlWhere GetWhereBetweenAnd(ESqlConnectionSign aConnectionSign, string aColumnName, DateTime aLeft, DateTime aRight)
        {
            string[] ValueList = new string[2] { SqlClauseBuilder.FormatDate(aLeft), SqlClauseBuilder.FormatDateTime(aRight) };
            return GetWhere(tableName, aColumnName, aConnectionSign,
                           ESqlSearchSign.BetweenAnd, ValueList, false, "");
        }
    }
}
