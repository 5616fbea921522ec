using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Editor.Domain.CommEnum;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// 高级热点
    /// </summary>
 
    public partial class JW_SeniorHotspotGuide : INotifyPropertyChanged 
    {

        /// <summary>
        /// UUID
        /// </summary>
        private long _uuid;
        
        /// <summary>
        /// ID
        /// </summary>
        private long _id;
        
        /// <summary>
        /// 作业UUID
        /// </summary>
        private long _planUUID;
        
        /// <summary>
        /// 作业ID
        /// </summary>
        private long _planID;
        
        /// <summary>
        /// 目标库分组UUID
        /// </summary>
        private long _groupUUID;
        
        /// <summary>
        /// 目标库分组ID
        /// </summary>
        private long _groupID;
        
        /// <summary>
        /// 冲突状态
        /// </summary>
        private int _conflictsStatus;
        
        /// <summary>
        /// ID重复状态
        /// </summary>
        private int _repeatStatus;
        
        /// <summary>
        /// 上线状态
        /// </summary>
        private EOnlineStatus _onlineStatus;
        
        /// <summary>
        /// 本地编辑状态
        /// </summary>
        private string _localStatus;
        
        /// <summary>
        /// 热点类型
        /// </summary>
        private ETagType _tag;
        
        /// <summary>
        /// Tag Bak
        /// </summary>
        private ETagType _tagBak;
        
        /// <summary>
        /// 资料标题
        /// </summary>
        private string _title;
        
        /// <summary>
        /// 修改操作标题
        /// </summary>
        private string _titleBak;
        
        /// <summary>
        /// 图标图片名
        /// </summary>
        private string _picImg;
        
        /// <summary>
        /// 修改操作图标图片名
        /// </summary>
        private string _picImgBak;
        
        /// <summary>
        /// 描述
        /// </summary>
        private string _descText;
        
        /// <summary>
        /// 修改操作描述
        /// </summary>
        private string _descTextBak;
        
        /// <summary>
        /// 显示URL，设备和成图通用
        /// </summary>
        private string _showUrl;
        
        /// <summary>
        /// 修改显示操作URL
        /// </summary>
        private string _showUrlBak;
        
        /// <summary>
        /// 目标URL，设备和成图通用
        /// </summary>
        private string _targetUrl;
        
        /// <summary>
        /// 修改目标操作URL
        /// </summary>
        private string _targetUrlBak;
        
        /// <summary>
        /// H11
        /// </summary>
        private string _h11;
        
        /// <summary>
        /// 修改操作H11
        /// </summary>
        private string _h11Bak;
        
        /// <summary>
        /// 副标题11
        /// </summary>
        private string _subpathText11;
        
        /// <summary>
        /// 副标题11Bak
        /// </summary>
        private string _subpathText11Bak;
        
        /// <summary>
        /// 副标题12
        /// </summary>
        private string _subpathText12;
        
        /// <summary>
        /// 副标题12修改操作
        /// </summary>
        private string _subpathText12Bak;
        
        /// <summary>
        /// 副标题13
        /// </summary>
        private string _subpathText13;
        
        /// <summary>
        /// 副标题13修改操作
        /// </summary>
        private string _subpathText13Bak;
        
        /// <summary>
        /// 目标URL1
        /// </summary>
        private string _targetUrl1;
        
        /// <summary>
        /// 目标URL1修改操作
        /// </summary>
        private string _targetUrl1Bak;
        
        /// <summary>
        /// H21
        /// </summary>
        private string _h21;
        
        /// <summary>
        /// 修改操作H21
        /// </summary>
        private string _h21Bak;
        
        /// <summary>
        /// 副标题21
        /// </summary>
        private string _subpathText21;
        
        /// <summary>
        /// 副标题21修改操作
        /// </summary>
        private string _subpathText21Bak;
        
        /// <summary>
        /// 副标题22
        /// </summary>
        private string _subpathText22;
        
        /// <summary>
        /// 副标题22修改操作
        /// </summary>
        private string _subpathText22Bak;
        
        /// <summary>
        /// 副标题23
        /// </summary>
        private string _subpathText23;
        
        /// <summary>
        /// 副标题3修改操作
        /// </summary>
        private string _subpathText23Bak;
        
        /// <summary>
        /// 目标URL2
        /// </summary>
        private string _targetUrl2;
        
        /// <summary>
        /// 目标URL2修改操作
        /// </summary>
        private string _targetUrl2Bak;
        
        /// <summary>
        /// H31
        /// </summary>
        private string _h31;
        
        /// <summary>
        /// 修改操作
        /// </summary>
        private string _h31Bak;
        
        /// <summary>
        /// 副标题31
        /// </summary>
        private string _subpathText31;
        
        /// <summary>
        /// 副标题31修改操作
        /// </summary>
        private string _subpathText31Bak;
        
        /// <summary>
        /// 副标题32
        /// </summary>
        private string _subpathText32;
        
        /// <summary>
        /// 副标题32修改操作
        /// </summary>
        private string _subpathText32Bak;
        
        /// <summary>
        /// 副标题33
        /// </summary>
        private string _subpathText33;
        
        /// <summary>
        /// 副标题33修改操作
        /// </summary>
        private string _subpathText33Bak;
        
        /// <summary>
        /// 目标URL3
        /// </summary>
        private string _targetUrl3;
        
        /// <summary>
        /// 目标URL3修改操作
        /// </summary>
        private string _targetUrl3Bak;
        
        /// <summary>
        /// 是否指示暂停热点
        /// </summary>
        private EPause _pause;
        
        /// <summary>
        /// Pause Bak
        /// </summary>
        private EPause _pauseBak;
        
        /// <summary>
        /// 暂停时间
        /// </summary>
        private long _repeat;
        
        /// <summary>
        /// Repeat Bak
        /// </summary>
        private long _repeatBak;
        
        /// <summary>
        /// 准继原因
        /// </summary>
        private string _reason;
        
        /// <summary>
        /// PhoneLib Relations Bak
        /// </summary>
        private string _phoneLibRelationsBak;
        
        /// <summary>
        /// PhoneLib Relations
        /// </summary>
        private string _phoneLibRelations;
        
        /// <summary>
        /// AppLib Relations Bak
        /// </summary>
        private string _appLibRelationsBak;
        
        /// <summary>
        /// AppLib Relations
        /// </summary>
        private string _appLibRelations;
        
        /// <summary>
        /// ImageLib Relations Bak
        /// </summary>
        private string _imageLibRelationsBak;
        
        /// <summary>
        /// ImageLib Relations
        /// </summary>
        private string _imageLibRelations;
        
        /// <summary>
        /// LastUpdateTime
        /// </summary>
        private DateTime _lastUpdateTime;

       #region 构造函数

        /// <summary>
        /// 高级热点 构造函数
        /// </summary>
        public JW_SeniorHotspotGuide()
        {
            // The constructor assigns fields directly, so no PropertyChanged is raised while the
            // object is built. OnlineStatus starts at None. Tag, TagBak, Pause and PauseBak are
            // not assigned and start at their enum's default value. All ids, statuses, Repeat and
            // RepeatBak start at 0.
            _onlineStatus = EOnlineStatus.None;
            
            // Every string field starts empty rather than null, so a new instance can be read
            // without null checks. The Sql setters keep this by mapping null and DBNull.Value to
            // an empty string. A public setter can still store null.
            _localStatus = string.Empty;
            
            _title = string.Empty;
            
            _titleBak = string.Empty;
            
            _picImg = string.Empty;
            
            _picImgBak = string.Empty;
            
            _descText = string.Empty;
            
            _descTextBak = string.Empty;
            
            _showUrl = string.Empty;
            
            _showUrlBak = string.Empty;
            
            _targetUrl = string.Empty;
            
            _targetUrlBak = string.Empty;
            
            // Each heading group, with its three subtitles and its target link, starts empty along
            // with every Bak copy. A new record therefore has no difference between a value and
            // its Bak.
            _h11 = string.Empty;
            
            _h11Bak = string.Empty;
            
            _subpathText11 = string.Empty;
            
            _subpathText11Bak = string.Empty;
            
            _subpathText12 = string.Empty;
            
            _subpathText12Bak = string.Empty;
            
            _subpathText13 = string.Empty;
            
            _subpathText13Bak = string.Empty;
            
            _targetUrl1 = string.Empty;
            
            _targetUrl1Bak = string.Empty;
            
            _h21 = string.Empty;
            
            _h21Bak = string.Empty;
            
            _subpathText21 = string.Empty;
            
            _subpathText21Bak = string.Empty;
            
            _subpathText22 = string.Empty;
            
            _subpathText22Bak = string.Empty;
            
            _subpathText23 = string.Empty;
            
            _subpathText23Bak = string.Empty;
            
            _targetUrl2 = string.Empty;
            
            _targetUrl2Bak = string.Empty;
            
            _h31 = string.Empty;
            
            _h31Bak = string.Empty;
            
            _subpathText31 = string.Empty;
            
            _subpathText31Bak = string.Empty;
            
            _subpathText32 = string.Empty;
            
            _subpathText32Bak = string.Empty;
            
            _subpathText33 = string.Empty;
            
            _subpathText33Bak = string.Empty;
            
            _targetUrl3 = string.Empty;
            
            _targetUrl3Bak = string.Empty;
            
            _reason = string.Empty;
            
            // Relation fields start as empty strings. That is the same value SqlSet stores for a
            // null or DBNull column, so a fresh instance and a loaded empty one look alike.
            _phoneLibRelationsBak = string.Empty;
            
            _phoneLibRelations = string.Empty;
            
            _appLibRelationsBak = string.Empty;
            
            _appLibRelations = string.Empty;
            
            _imageLibRelationsBak = string.Empty;
            
            _imageLibRelations = string.Empty;
            
            // The time is taken when the object is built, in local time, not when it is saved. A
            // later Copy or SqlSetLastUpdateTime replaces it.
            _lastUpdateTime = DateTime.Now;
            
        }
        #endregion

        /// <summary>
        /// 表名
        /// </summary>
        public readonly static string TableName = "JWDB_SeniorHotspotGuide";

        /// <summary>
        /// 主键
        /// </summary>
        public readonly static List<String> Primarykey = new List<string>() { "UUID" };        
    }
}
