namespace Editor.Domain.CommEnum
{
    /// <summary>
    /// 代理任务类型: the kind of job a database key runs for as an agent (DBKey.AgentType).
    /// </summary>
    public enum EHandlerType
    {
        /// <summary>未指定</summary>
        None = 0,
        /// <summary>计划内关键词批量校验（只校验计数，不写回）</summary>
        PlanKeywordLTableManyValid = 1,
    }
}
