using System.Data.Common;

namespace Editor.Domain.SQL.Model
{
    /// <summary>
    /// 数据读取后的回调反馈函数
    /// </summary>
    /// <param name="aRead"></param>
    public delegate void IDbDataReaderCallBack(DbDataReader aRead);
}
