using System;
using System.Collections.Generic;
using System.Linq;
using Editor.Domain.CommEnum;
using Editor.Domain.SQL.Enum;
using Pro.Common;

namespace Editor.Domain.Common
{
    /// <summary>
    /// 公共数据源: the fixed choices the filters offer.
    /// </summary>
    public static class CommonDataSource
    {
        /// <summary>
        /// 表头过滤可选的比较符号
        /// </summary>
        public static List<ESqlSearchSign> HeaderSearchSign
        {
            get
            {
                return new List<ESqlSearchSign>
                {
                    ESqlSearchSign.Equal,
                    ESqlSearchSign.UnEqual,
                    ESqlSearchSign.Like,
                    ESqlSearchSign.NotLike,
                    ESqlSearchSign.Greater,
                    ESqlSearchSign.Lesser,
                    ESqlSearchSign.GreaterEqual,
                    ESqlSearchSign.LesserEqual,
                    ESqlSearchSign.BetweenAnd
                };
            }
        }

        /// <summary>
        /// 操作记录的功能 (each EFunctionType with its text)
        /// </summary>
        public static List<CommonControlItem> OperationFunction
        {
            get
            {
                return Enum.GetValues(typeof(EFunctionType)).Cast<EFunctionType>()
                    .Select(f => new CommonControlItem(f.GetAttachBinderData(), f)).ToList();
            }
        }
    }
}
