/*
 * Attribute describing one searchable filter column for dynamic search: its data type, value type,
 * name and description. The data type is given either as a SearchDataType value or as a free
 * string. These go into separate properties, Type and DType, and each constructor sets only one of
 * them. The usage declaration allows at most one instance per target and does not pass it on to
 * derived members.
 */
using System;

namespace Pro.Common
{
    /// <summary>
    /// 搜索功能，提供对筛选项动态搜索的描述描述
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
    public class AttachSearchColumnDataAttributes : System.Attribute
    {
        private string _TypeName;

        private SearchDataType _Type;
        private SearchColumnValueType _ValueType;
        private string _Name;
        private string _Description;
        /// <summary>
        /// Reuses the name as the description when none is given.
        /// </summary>
        public AttachSearchColumnDataAttributes(SearchDataType type, SearchColumnValueType valuetype, string name)
            : this(type, valuetype, name, name)
        {

        }
        public AttachSearchColumnDataAttributes(SearchDataType type, SearchColumnValueType valuetype, string name, string description)
        {
            this.Type = type;
            this.ValueType = valuetype;
            this.Name = name;
            this.Description = description;
        }
        public AttachSearchColumnDataAttributes(string type, SearchColumnValueType valuetype, string name)
           : this(type, valuetype, name, name)
        {

        }
        /// <summary>
        /// Fills DType, leaving Type at the enum's default value of zero.
        /// </summary>
        public AttachSearchColumnDataAttributes(string type, SearchColumnValueType valuetype, string name, string description)
        {
            this.DType = type;
            this.ValueType = valuetype;
            this.Name = name;
            this.Description = description;
        }
        public string DType
        {
            get
            {
                return _TypeName;
            }
            set
            {
                _TypeName = value;
            }
        }
        public SearchDataType Type
        {
            get
            {
                return _Type;
            }
            set
            {
                _Type = value;
            }
        }
        public SearchColumnValueType ValueType
        {
            get
            {
                return _ValueType;
            }
            set
            {
                _ValueType = value;
            }
        }
        public string Name
        {
            get
            {
                return _Name;
            }
            // Name and Description are fixed at construction, whereas Type, DType and ValueType
            // keep public setters and can also be given as named arguments where the attribute is
            // applied.
            private set
            {
                _Name = value;
            }
        }
        public string Description
        {
            get
            {
                return _Description;
            }
            private set
            {
                _Description = value;
            }
        }
    }
}
