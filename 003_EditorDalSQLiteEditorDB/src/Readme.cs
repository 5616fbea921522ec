namespace Editor.DalSQLite.EditorDB
{
    /// <summary>
    /// EditorDB数据库表sqlite数据库实现
    /// 此文件自动生成，每次自动生成会覆盖
    /// <para>
    /// 前缀DalSQLite说明了此数据库表的ORM类型
    /// 前缀为EditorDB说明了表所属的库
    /// 前缀为MainDB说明了表所属的库
    /// 后缀为管理界面说明了此数据库表的业务模块
    /// 后缀为Battle说明了此数据库表的战斗模块
    /// 后缀为Message说明了此数据库表的战报模块
    /// 如果既不包含管理界面也不包含Battle也不包含Message后缀，那么是共用数据库表
    /// </para>
    /// </summary>
    class Readme
    {
    }
}
