using System.Collections.Generic;

namespace Editor.Domain.Common.Import
{
    /// <summary>
    /// 导入结果：是否成功、失败信息、出错的行
    /// </summary>
    public class ImportResult
    {
        public bool Result { get; set; }

        public string Message { get; set; }

        public List<ImportErrorModel> ErrorList { get; set; } = new List<ImportErrorModel>();
    }
}
