/*
 * Holds one filter condition as plain data: a column, optionally with its table, a value, a
 * comparison sign, a connector to neighbouring conditions, a nested list of sub-conditions, and a
 * tag. No SQL text is produced here.
 */
using System;
using System.Collections.Generic;

namespace Editor.Domain.SQL.Model
{
    /// <summary>
    /// SQL筛选接口
    /// </summary>
    public class SqlWhere
    {
        private string _TableName;
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName { get { return this._TableName; } set { this._TableName = value; } }

        
        private string _ColumnName;
        /// <summary>
        /// 列名
        /// </summary>
        public string ColumnName { get { return this._ColumnName; } set { this._ColumnName = value; } }
        
        
        private object _Value;
        /// <summary>
        /// 筛选值
        /// </summary>
        public object Value { get { return this._Value; } set { this._Value = value; } }
        
        
        private SQL.Enum.ESqlSearchSign _Search;
        /// <summary>
        /// 符号模式
        /// </summary>
        public SQL.Enum.ESqlSearchSign Search { get { return this._Search; } set { this._Search = value; } }
        
        
        private SQL.Enum.ESqlConnectionSign _Connection;
        /// <summary>
        /// 连接符
        /// </summary>
        public SQL.Enum.ESqlConnectionSign Connection { get { return this._Connection; } set { this._Connection = value; } }
        
        
        /// <summary>
        /// Null until assigned; neither constructor creates the list.
        /// </summary>
        private List<SqlWhere> _Wheres;
        /// <summary>
        /// 子筛选项集合
        /// </summary>
        public List<SqlWhere> Wheres { get { return this._Wheres; } set { this._Wheres = value; } }
        
        /// <summary>
        /// Starts false; only the property setter changes it.
        /// </summary>
        private bool _ValueIsColumn = false;
        /// <summary>
        /// 值是列
        /// </summary>
        public bool ValueIsColumn { get { return this._ValueIsColumn; } set { this._ValueIsColumn = value; } }

        private string _Tag;
        /// <summary>
        /// 标记
        /// </summary>
        public string Tag { get { return this._Tag; } set { this._Tag = value; } }

        /// <summary>
        /// Leaves every field at its default: the strings, Value and Wheres null, ValueIsColumn
        /// false, and Search and Connection at their enums' zero value.
        /// </summary>
        public SqlWhere()
        {
        }

        /// <summary>
        /// 筛选项: a column, its value and the sign (BGuides.PauseDefaultTrack's SqlWhere(column, value, sign)).
        /// </summary>
        public SqlWhere(string aColumnName, object aValue, SQL.Enum.ESqlSearchSign aSearch)
        {
            // TableName, Connection, Wheres and Tag keep their defaults, so TableName stays null
            // and Wheres has no list.
            this._ColumnName = aColumnName;
            this._Value = aValue;
            this._Search = aSearch;
        }
    }
}
