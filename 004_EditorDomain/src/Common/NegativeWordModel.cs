using System.Collections.Generic;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 通用否定词批量修改: the plans whose common negative words are edited and the words to remove.
    /// </summary>
    public class NegativeWordModel
    {
        /// <summary>
        /// 要删除通用否定词的计划UUID
        /// </summary>
        public List<long> CommonNegativeDelete;
        /// <summary>
        /// 要删除的通用否定词
        /// </summary>
        public List<string> CommonNegativeDeleteWords;
        public NegativeWordModel()
        {
            CommonNegativeDelete = new List<long>();
            CommonNegativeDeleteWords = new List<string>();
        }
    }
}
