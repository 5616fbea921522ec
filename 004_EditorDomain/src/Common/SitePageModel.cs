/*
 * Holds one page's creation and modification times, ID, name, page type and its description,
 * preview and file URLs as a bindable view model that reports each change through PropertyChanged.
 * SetSource fills it from a SitePage, and Copy fills it from another SitePageModel. Both route
 * every value through the property setters, so each assignment raises its own notification to
 * bound listeners. The ProSelected flag has no SitePage counterpart: SetSource leaves it
 * untouched, while Copy carries it over. Both fill methods log any exception through the shared
 * logger and never rethrow it to the caller.
 */
using System;
using Privonex.shenmaapi.Model;
using System.ComponentModel;

namespace Editor.Domain.Common
{
    public class SitePageModel : INotifyPropertyChanged
    {
        private string _createTime;
        ///<summary>
        /// 界面创建时间
        ///</summary>  
        public string CreateTime
        {
            get { return _createTime; }
            // The setter raises PropertyChanged on every assignment, even when the new value
            // equals the old one, and every setter below works the same way; the property name is
            // passed as a string literal, so renaming a property means changing that string too.
            set
            {
                _createTime = value;
                NotifyPropertyChanged("CreateTime");
            }
        }
        private long _ID;
        ///<summary>
        /// 界面ID
        ///</summary>  
        public long ID
        {
            get { return _ID; }
            set
            {
                _ID = value;
                NotifyPropertyChanged("ID");
            }
        }
        private string _modifyTime;
        ///<summary>
        /// 界面修改时间
        ///</summary>  
        public string ModifyTime
        {
            get { return _modifyTime; }
            set
            {
                _modifyTime = value;
                NotifyPropertyChanged("ModifyTime");
            }
        }
        private string _name;
        ///<summary>
        /// 界面名称
        ///</summary>  
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                NotifyPropertyChanged("Name");
            }
        }
        private int _pageType;
        ///<summary>
        /// 界面类型
        ///</summary>  
        public int PageType
        {
            get { return _pageType; }
            set
            {
                _pageType = value;
                NotifyPropertyChanged("PageType");
            }
        }
        private string _pageTypeDesc;
        ///<summary>
        /// 界面类型名称
        ///</summary>  
        public string PageTypeDesc
        {
            get { return _pageTypeDesc; }
            set
            {
                _pageTypeDesc = value;
                NotifyPropertyChanged("PageTypeDesc");
            }
        }
        private string _previewUrl;
        ///<summary>
        /// 预览url
        ///</summary>  
        public string PreviewUrl
        {
            get { return _previewUrl; }
            set
            {
                _previewUrl = value;
                NotifyPropertyChanged("PreviewUrl");
            }
        }
        private string _url;
        ///<summary>
        /// 文件url
        ///</summary>  
        public string Url
        {
            get { return _url; }
            set
            {
                _url = value;
                NotifyPropertyChanged("Url");
            }
        }
        /// <summary>
        /// Selection flag kept only on this model, so only Copy or a direct assignment changes it.
        /// </summary>
        private bool _proSelected;
        public bool ProSelected
        {
            get { return _proSelected; }
            set
            {
                _proSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name only when at least one handler is subscribed;
        /// with none attached the call does nothing.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// Copies eight values from aModel and leaves ProSelected as it was, so a selection made
        /// earlier survives a refresh from a new SitePage. A null aModel throws on the first read,
        /// which the catch logs, leaving this object unchanged; an exception after some assignments
        /// leaves those earlier values in place.
        /// </summary>
        public void SetSource(SitePage aModel)
        {
            try
            {
                this.CreateTime = aModel.createTime;
                this.ID = aModel.id;
                this.ModifyTime = aModel.modifyTime;
                this.Name = aModel.name;
                this.PageType = aModel.pageType;
                this.PageTypeDesc = aModel.pageTypeDesc;
                this.PreviewUrl = aModel.previewUrl;
                this.Url = aModel.url;
            }
            catch (Exception ex)
            {
                Pro.Common.GlobalStaticObj.Logger.Error("SetSource异常：", ex);
            }
        }

        /// <summary>
        /// Works like SetSource but reads from another SitePageModel and also copies ProSelected,
        /// making this object a field-by-field match of aModel; the notifications are raised on
        /// this object, not on aModel.
        /// </summary>
        public void Copy(SitePageModel aModel)
        {
            try
            {
                this.CreateTime = aModel.CreateTime;
                this.ID = aModel.ID;
                this.ModifyTime = aModel.ModifyTime;
                this.Name = aModel.Name;
                this.PageType = aModel.PageType;
                this.PageTypeDesc = aModel.PageTypeDesc;
                this.PreviewUrl = aModel.PreviewUrl;
                this.Url = aModel.Url;
                this.ProSelected = aModel.ProSelected;
            }
            catch (Exception ex)
            {
                Pro.Common.GlobalStaticObj.Logger.Error("SetSource异常：", ex);
            }
        }

    }
}
