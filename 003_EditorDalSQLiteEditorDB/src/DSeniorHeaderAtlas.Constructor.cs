/*
 * Constructor part of a SQLite data-access class implementing ISeniorHeaderAtlas; it fixes the
 * table name once, from JW_SeniorHeaderAtlas.TableName.
 */
using Editor.DalInterface.EditorDB;
using Editor.DalSQLite.Basic;
using Editor.Domain.EditorDB;
using System.Runtime.CompilerServices;

namespace Editor.DalSQLite.EditorDB
{
    public partial class DSeniorHeaderAtlas: DBasic, ISeniorHeaderAtlas
    {
        /// <summary>
        /// Readonly, so it cannot change after the constructor assigns it.
        /// </summary>
        private readonly string tableName;

        #region ==构造
        /// <summary>
        /// 初始化对象属性
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DSeniorHeaderAtlas()
        {
            tableName = JW_SeniorHeaderAtlas.TableName;
        }
        #endregion
    }
}
