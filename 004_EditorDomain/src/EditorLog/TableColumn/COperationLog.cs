using System;

namespace Editor.Domain.EditorLog.TableColumn
{
    /// <summary>
    /// Column names for the operation log table. Each log row carries both a UUID column and a Guid
    /// column, which are separate names and must not be merged. IsUpLoaded marks whether a row has
    /// been uploaded, and its mixed casing is part of the stored column name, so it must not be
    /// normalised.
    /// </summary>
    public class COperationLog
    {
        #region 成员_日志
        /// <summary>
        /// 唯一ID
        /// </summary>
        public const string UUID = "UUID";

        /// <summary>
        /// 账户ID
        /// </summary>
        public const string AccountId = "AccountId";

        /// <summary>
        /// 账户名称
        /// </summary>
        public const string AccountName = "AccountName";

        /// <summary>
        /// 执行功能
        /// </summary>
        public const string Function = "Function";

        /// <summary>
        /// 操作时间
        /// </summary>
        public const string ModificationTime = "ModificationTime";

        /// <summary>
        /// 备注
        /// </summary>
        public const string Remarks = "Remarks";

        /// <summary>
        /// 数据类型标记
        /// </summary>
        public const string Tag = "Tag";

        /// <summary>
        /// 日志明细
        /// </summary>
        public const string LogData = "LogData";

        /// <summary>
        /// 日志文件名
        /// </summary>
        public const string LogFileName = "LogFileName";

        /// <summary>
        /// 是否已上传
        /// </summary>
        public const string IsUpLoaded = "IsUpLoaded";

        /// <summary>
        /// 唯一标识
        /// </summary>
        public const string Guid = "Guid";
        #endregion 成员

    }
}
