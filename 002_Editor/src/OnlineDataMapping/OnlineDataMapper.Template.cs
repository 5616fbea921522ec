using System;
using System.Collections.Generic;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;

namespace Editor.OnlineDataMapping
{
    internal partial class OnlineDataMapper
    {
        /// <summary>
        /// 解析否定词: the negative words' IDs (JSON list, as ConvertNegativeWordIds gives them) and
        /// their count.
        /// </summary>
        internal bool TryParseNegative(DBKey key, string value, out string result, out int count)
        {
            count = 0;
            if (!ConvertNegativeWordIds(key, value, out result))
            {
                return false;
            }
            List<long> ids = Pro.Common.MyJson.Deserialize<List<long>>(result);
            if (ids != null)
            {
                count = ids.Count;
            }
            return true;
        }

        /// <summary>
        /// 层级的数据类型: a template row's level is the number of its EDataType; a number that
        /// names none gives None.
        /// </summary>
        internal EDataType GetDataType(int level)
        {
            return Enum.IsDefined(typeof(EDataType), level) ? (EDataType)level : EDataType.None;
        }
    }
}
