using System;

namespace Pro.Common
{
    public static partial class MyTools
    {
        /// <summary>
        /// 行数: a count read from the database (a scalar), 0 when there is none.
        /// </summary>
        public static long GetLongCount(object aCount)
        {
            return aCount == null || aCount == DBNull.Value ? 0L : Convert.ToInt64(aCount);
        }
    }
}
