namespace Report.Model.Setting
{
    /// <summary>
    /// 快捷键配置类
    /// </summary>
    public class HotkeySetting
    {
        private string _Name;
        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get { return _Name; } set { _Name = value; } }
        
        /// <summary>
        /// Key code stored as an int.
        /// </summary>
        private int _Key;
        /// <summary>
        /// 键
        /// </summary>
        public int Key { get { return _Key; } set { _Key = value; } }

        /// <summary>
        /// Nullable; null means no modifier was saved, unlike 0, which is an explicit value.
        /// </summary>
        private int? _Modifier;
        /// <summary>
        /// 改装/修改键
        /// </summary>
        public int? Modifier { get { return _Modifier; } set { _Modifier = value; } }


    }

    /// <summary>
    /// 账号备注配置类
    /// </summary>
    public class RemarkSetting
    {
        /// <summary>
        /// Links the remark to an account by its ID; nothing here enforces one remark per account.
        /// </summary>
        private long _AccountID;
        /// <summary>
        /// 账号ID
        /// </summary>
        public long AccountID { get { return _AccountID; } set { _AccountID = value; } }

        private string _Remark;
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get { return _Remark; } set { _Remark = value; } }

    }

}
