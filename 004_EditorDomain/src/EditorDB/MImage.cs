/*
 * Wraps a stored picture record (the JW_Image base) with view-only properties that raise
 * NotifyPropertyChanged for data binding, and fills them from the stored columns. SetView derives
 * the display text, type label, tag text and preview width from Width, Height, OnlineStatus, Type
 * and TagWord, so it must run after those columns are loaded. SetVImage and Copy load the bitmap
 * from the local file in URL when set, otherwise by downloading OnlineURL through ConvertToImg and
 * DownloadImage. Copy takes over another instance's stored columns and rebuilds its view fields.
 * CName exposes the column names as constants.
 */
using log4net.Util;
using Newtonsoft.Json.Linq;
using Pro.Common;
using System;
using System.Collections.Generic;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security.Policy;
using System.Windows.Media.Imaging;
using Editor.Domain.Common;

namespace Editor.Domain.EditorDB
{
    public class MImage : JW_Image
    {
        /// <summary>
        /// Decoded preview bitmap; it is set by SetVImage or Copy and may be frozen by SetVImage or
        /// SetView.
        /// </summary>
        private BitmapImage _VImage;
        public BitmapImage VImage
        {
            get
            {
                return _VImage;
            }
            set
            {
                _VImage = value;
                NotifyPropertyChanged("VImage"); 
            }
        }

        /// <summary>
        /// Nullable so a binding can hold a third, undetermined selection state besides true and
        /// false.
        /// </summary>
        private bool? _ProSelected;
        public bool? ProSelected
        {
            get
            {
                return _ProSelected;
            }
            set
            {
                _ProSelected = value;
                NotifyPropertyChanged("ProSelected");
            }
        }

        private string _VTags;
        public string VTags
        {
            get
            {
                return _VTags;
            }
            set
            {
                _VTags = value;
                NotifyPropertyChanged("VTags");
            }
        }

        private string _VType;

        public string VType
        {
            get 
            { 
                return _VType;
            }
            set 
            { 
                _VType = value;
                NotifyPropertyChanged("VType");
            }
        }

        private string _VOnlineStatus;

        public string VOnlineStatus
        {
            get 
            { 
                return _VOnlineStatus;
            }
            set 
            {
                _VOnlineStatus = value;
                NotifyPropertyChanged("VOnlineStatus");
            }
        }

        private string _VTagWords;

        public string VTagWords
        {
            get 
            { 
                return _VTagWords;
            }
            set 
            { 
                _VTagWords = value;
                NotifyPropertyChanged("VTagWords");
            }
        }

        /// <summary>
        /// Preview width scaled to a fixed height of 112, computed by SetVActualWidth.
        /// </summary>
        private double _VActualWidth;
        public double VActualWidth
        {
            get
            {
                return _VActualWidth;
            }
            set
            {
                _VActualWidth = value;
                NotifyPropertyChanged("VActualWidth");
            }
        }

        private int _VBorder;
        public int VBorder
        {
            get
            {
                return _VBorder;
            }
            set
            {
                _VBorder = value;
                NotifyPropertyChanged("VBorder");
            }
        }

        /// <summary>
        /// Starts true from the constructor; SetVIsError later recomputes it from TagWord.
        /// </summary>
        private bool _VIsError;
        public bool VIsError
        {
            get
            {
                return _VIsError;
            }
            set
            {
                _VIsError = value;
                NotifyPropertyChanged("VIsError");
            }
        }

        public MImage()
        {
            // Writes the backing field, so no change notification fires during construction.
            _VIsError = true;
        }

        /// <summary>
        /// Joins the tags with ';' into _VTags. It writes the backing field directly, so bound
        /// views are not notified; call it before binding or raise the change yourself.
        /// </summary>
        public void SetVTags(List<string> aTagWords)
        {
            if (aTagWords == null || aTagWords.Count == 0)
            {
                _VTags = string.Empty;
            }
            else
            {
                string atagword = string.Empty;
                // Every item gets a trailing ';', e.g. ["a","b"] gives "a;b;", and the next line
                // strips the last character to give "a;b".
                foreach (var item in aTagWords)
                {
                    atagword += item;
                    atagword += ";";
                }
                atagword = atagword.Remove(atagword.Length - 1, 1);
                _VTags = atagword;
            }
        }

        /// <summary>
        /// Splits a tab-separated string and stores the serialized string array in TagWord;
        /// SetVTagWord reads that form back as a list of strings, e.g. "a\tb" becomes a two-item
        /// array.
        /// </summary>
        public void setTagWords(string vtagwords)
        {
           string[] m = vtagwords.Split(new char[] { '\t' });
           TagWord= MyJson.SerializeObject(m);
        }

        /// <summary>
        /// Maps the stored type code to a display label: 0, 1 and 3 have labels, while 2 or any
        /// other code leaves _VType as it was. Writes the backing field without notification.
        /// </summary>
        public void SetVType(short atype)
        {
            switch (atype)
            {
                case 0:
                    _VType = "个人原创";
                    break;
                case 1:
                    _VType = "付费购买";
                    break;
                case 3:
                    _VType = "黑名单";
                    break;
                default:
                    break;
            }
        }

        public void SetVTagWord(string atagword)
        {
            try
            {
                // Cleared first, so a failed or empty deserialization leaves an empty string
                // rather than stale text.
                _VTagWords = string.Empty;
                var ls_word = MyJson.Deserialize<List<string>>(atagword);
                if(ls_word !=null && ls_word.Count > 0 ) 
                {
                    for (int i = 0; i < ls_word.Count; i++)
                    {
                        _VTagWords += ls_word[i];
                        // The separator goes only between items, so ["a","b","c"] gives "a;b;c"
                        // with no trailing ';'.
                        if(i< ls_word.Count-1) 
                        {
                            _VTagWords += ";";
                        }
                    }
                } 
            }
            catch (Exception ex)
            {
                // Deserialization errors are logged and swallowed; _VTagWords stays empty.
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
            } 
        }

        public void SetVActualWidth()
        {
            try
            {
                // A zero height is skipped to avoid dividing by zero, leaving the previous width
                // in place.
                if(Height != 0) 
                {
                    // Keeps the aspect ratio at a preview height of 112: a 300 by 200 picture
                    // gives 112 * 300 / 200 = 168.
                    _VActualWidth = (112 * Width / Height).ToDoubleF2();
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("收藏图片显示预览区域列表处理有误：", ex);
            }
        }

        public void SetVImage()
        {
            try
            {
                // A non-empty local path wins over the online address.
                if (!string.IsNullOrEmpty(URL))
                {
                    VImage = GetFileContent(URL);
                    // Returns before Freeze, so a locally loaded bitmap stays unfrozen here;
                    // SetView freezes it later if it is not null.
                    return;
                }else if (!string.IsNullOrEmpty(OnlineURL))
                {
                    VImage = ConvertToImg(OnlineURL);
                }
                // Freezing makes the bitmap read-only, which lets WPF share it across threads.
                VImage.Freeze();
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("收藏图片显示预览区域有误：", ex );
            }
        }

        public void SetVIsError()
        {
            try
            {
                // An empty or null TagWord clears the error flag; any tag content sets it.
                if (string.IsNullOrEmpty(TagWord))
                {
                    VIsError = false;
                }
                else
                {
                    VIsError = true;
                }
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error("收藏图片显示预览区域有误：", ex);
            }
        }

        /// <summary>
        /// A null source is ignored. The stored columns are copied first because the view fields
        /// below are derived from them.
        /// </summary>
        public void Copy(MImage aSource)
        {
            if (aSource != null)
            {
                UUID = aSource.UUID;
                ID = aSource.ID;
                URL = aSource.URL;
                Width = aSource.Width;
                Height = aSource.Height;
                OnlineStatus = aSource.OnlineStatus;
                Tag = aSource.Tag;
                TagBak=aSource.TagBak;
                TagWord = aSource.TagWord;
                TagWordBak = aSource.TagWordBak;
                Type = aSource.Type;
                Source = aSource.Source;
                OnlineURL = aSource.OnlineURL;
                AddTime = aSource.AddTime;
                UpdateTIme = aSource.UpdateTIme;

                // VTags gets the size text "width-height", e.g. "800-600", not the tag list built
                // by SetVTags.
                VTags =aSource.Width.ToString()+"-"+ aSource.Height.ToString();
                VOnlineStatus = aSource.OnlineStatus.GetAttachBinderData();
                SetVType(aSource.Type);
                // Takes the raw TagWord string as it is, unlike SetView, which deserializes it
                // through SetVTagWord.
                VTagWords = TagWord;
                // Loads synchronously, so a missing local path means a network download on the
                // calling thread.
                VImage = !string.IsNullOrEmpty(URL) ? GetFileContent(URL) : ConvertToImg(OnlineURL);
            }
        }

        /// <summary>
        /// Derives every view field from the stored columns through the property setters and Set*
        /// helpers; it does not load VImage, only freezes one that is already present.
        /// </summary>
        public void SetView()
        {
            VTags = Width.ToString() + "-" + Height.ToString();
            VOnlineStatus = OnlineStatus.GetAttachBinderData();
            SetVType(Type);
            SetVTagWord(TagWord);
            SetVActualWidth();
            if (VImage != null)
            {
                VImage.Freeze();
            }
            
        }

        /// <summary>
        /// 如果是在线图片，需要转成图片，用于显示
        /// </summary>
        /// <param name="aURL"></param>
        /// <returns></returns>
        public static BitmapImage ConvertToImg(string aURL)
        {
            BitmapImage image = null;
            try
            {
                // DownloadImage returns null on failure, so this method then returns null instead
                // of throwing.
                byte[] data = DownloadImage(aURL);
                if (data != null)
                {
                    var stream = new System.IO.MemoryStream(data);
                    // Rewinds the stream so BitmapImage decodes from the first byte.
                    stream.Seek(0, System.IO.SeekOrigin.Begin);

                    image = new BitmapImage();
                    image.BeginInit();
                    image.StreamSource = stream;
                    image.EndInit();
                }
            }
            catch (Exception ee)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ee);
            }
            return image;
        }

        /// <summary>
        /// 下载图片
        /// </summary>
        /// <param name="aImageurl"></param>
        /// <returns></returns>
        public static byte[] DownloadImage(string aImageurl)
        {
            try
            {
                if (!string.IsNullOrEmpty(Editor.Domain.Config.EditorConfig.PictureHost))
                {
                    aImageurl = Editor.Domain.Config.EditorConfig.PictureHost.TrimEnd('/') + new Uri(aImageurl).PathAndQuery;
                }
                var param = new Pro.Common.HttpRequest.RequestParament(aImageurl, Pro.Common.HttpRequest.Enum.RequestMethod.GET);
                var result = Pro.Common.HttpRequest.HttpRequestBase.HttpWebRequestFile(param, 3);
                // Returns the bytes only when the request reports EFinish; any other state yields
                // null.
                if(result.State == Pro.Common.HttpRequest.EWebStatus.EFinish)
                {
                    return result.Data;
                }
                return null;
            }
            catch (Exception ex)
            {
                Pro.Custom.Log.MyLog.Log.Print.Error(ex);
                return null;
            }
        }

        public static BitmapImage GetFileContent(string aURL)
        {
            try
            {
                BitmapImage image = null;
                // FileShare.ReadWrite allows the file to be opened while another process holds it
                // open for writing.
                var stream = new System.IO.FileStream(aURL, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite);
                byte[] data = new byte[stream.Length];
                stream.Read(data, 0, data.Length);
                // The file is read into memory and closed before decoding, so the bitmap does not
                // keep the file handle open.
                stream.Close();

                if (data != null)
                {
                    var stream1 = new System.IO.MemoryStream(data);
                    stream1.Seek(0, System.IO.SeekOrigin.Begin);

                    image = new BitmapImage();
                    image.BeginInit();
                    image.StreamSource = stream1;
                    image.EndInit();
                }
                return image;
            }
            catch (Exception ex)
            {
                // Any I/O or decoding error is logged and reported as a null image.
                Pro.Custom.Log.MyLog.Log.Print.Error("MImage.GetFileContent error:", ex);
                return null;
            }
        }

        /// <summary>
        /// 字段名: the picture table's column names, as the picture logic writes them.
        /// </summary>
        public static class CName
        {
            public const string ID = nameof(JW_Image.ID);
            public const string URL = nameof(JW_Image.URL);
            public const string OnlineURL = nameof(JW_Image.OnlineURL);
            public const string Width = nameof(JW_Image.Width);
            public const string Height = nameof(JW_Image.Height);
            public const string OnlineStatus = nameof(JW_Image.OnlineStatus);
            public const string TagWord = nameof(JW_Image.TagWord);
            public const string TagWordBak = nameof(JW_Image.TagWordBak);
            public const string Type = nameof(JW_Image.Type);
            public const string Source = nameof(JW_Image.Source);
            public const string AddTime = nameof(JW_Image.AddTime);
            public const string UpdateTIme = nameof(JW_Image.UpdateTIme);
        }
    }
}
