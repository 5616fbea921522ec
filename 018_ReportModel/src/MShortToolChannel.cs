namespace Report.Model
{
    /// <summary>
    /// 短线精灵渠道 (base of MShortToolBrand)
    /// </summary>
    public class MShortToolChannel
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MShortToolChannel()
        {
        }
    }
}
