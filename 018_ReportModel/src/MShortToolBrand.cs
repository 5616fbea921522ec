using System.Runtime.CompilerServices;

namespace Report.Model
{
    /// <summary>
    /// 短线精灵
    /// </summary>
    public class MShortToolBrand : MShortToolChannel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MShortToolBrand() : base()
        {
        }
    }
} 
