using Editor.DalInterface.EditorDB;
using Editor.Domain.EditorDB;
using System.Data.OleDb;

namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// 高级全息图 本地数据操作实现类
    /// </summary>
    public partial class DSeniorHolography : Basic.DBasic, ISeniorHolography
    {
        private readonly string tableName;

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        public DSeniorHolography()
        {
            //初始化
            tableName = JW_SeniorHolography.TableName;
        }

        #endregion 构造方法
    }
}
