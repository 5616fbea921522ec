/*
 * Caches one ImageItem per database, keyed by the DBKey's string form, and routes image-state
 * reads and edits to it. Each accessor checks the key and calls Preload, which makes sure the
 * entry exists and no load or clear is running. It then forwards to the cached item. Load and
 * Clear share one lock and the _IsPreload flag that Preload polls. Exceptions are logged rather
 * than thrown, so callers get false, null or an empty list instead.
 */
namespace Editor.BLL.Factory
{
    using Editor.Domain.Common;
    using Editor.Domain.EditorDB;
    using App.Logging;
    using Pro.Common;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;

    public class ImageFactory
    {
        /// <summary>
        /// key DBKey.ToString()
        /// </summary>
        private static ConcurrentDictionary<string, ImageItem> _WORDS = new ConcurrentDictionary<string, ImageItem>();
        /// <summary>
        /// True only while Load or Clear is inside the lock; being static, one flag covers every
        /// key.
        /// </summary>
        private static bool _IsPreload = false;
        /// <summary>
        /// Used only as the monitor that serialises Load and Clear, so no two keys load or clear at
        /// once.
        /// </summary>
        private static object _PreloadLocker = MyTools.NewGuid();

        /// <summary>
        /// 预加载图片状态
        /// </summary>
        public static void Preload(DBKey aKey)
        {
            try
            {
                string sKey = aKey.ToString();
                
                // Fast path: when the entry already exists no lock is taken, and the method only
                // waits out a running load or clear.
                if (!_WORDS.ContainsKey(sKey))
                {
                    Load(aKey);
                }

                // Waits for any load or clear in progress, on any database, before the caller
                // reads the cache; polls every 10 ms.
                while (_IsPreload)
                {
                    System.Threading.Thread.Sleep(10);
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// Takes the lock even when the entry exists and always calls PreloadImageState, so a
        /// direct call re-runs it on an already cached item.
        /// </summary>
        public static void Load(DBKey aKey)
        {
            try
            {
                string sKey = aKey.ToString();
                lock (_PreloadLocker)
                {
                    // Set under the lock so callers spinning on this flag wait for the whole load.
                    _IsPreload = true;
                    try
                    {
                        if (!_WORDS.ContainsKey(sKey))
                        {
                            // The entry appears before its state is filled, so a concurrent
                            // Preload can see the key and relies on the flag to wait for
                            // PreloadImageState.
                            _WORDS[sKey] = new ImageItem(aKey);
                        }

                        _WORDS[sKey].PreloadImageState();
                    }
                    finally
                    {
                        // Reset in finally so a throwing PreloadImageState does not leave waiters
                        // spinning; the outer catch then logs the exception.
                        _IsPreload = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        public static void Clear(DBKey aKey) 
        {
            try
            {
                // A null or empty key is ignored silently here, while the accessors below log it.
                if (aKey == null || string.IsNullOrEmpty(aKey.ToString()))
                {
                    return;
                }

                var sKey = aKey.ToString();

                lock (_PreloadLocker)
                {
                    _IsPreload = true;
                    try
                    {
                        if (_WORDS.ContainsKey(sKey))
                        {
                            // State is cleared before the entry leaves the cache; the next
                            // accessor call for this key rebuilds it through Preload and Load.
                            _WORDS[sKey].ClearImageState();
                            ImageItem item = null;
                            // Holding the lock means no Load can re-add the key between the clear
                            // and the removal.
                            _WORDS.TryRemove(sKey, out item);
                        }
                    }
                    finally
                    {
                        _IsPreload = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        /// <summary>
        /// 获取某个图片状态.
        /// </summary>
        public static bool GetImageState(DBKey aKey, long aUUID, out MImage oWord)
        {
            oWord = null;
            try
            {
                if (aKey == null || string.IsNullOrEmpty(aKey.ToString()))
                {
                    LogContext.GetLogger().Print.Error("DBKey不允许为空");
                    return false;
                }

                Preload(aKey);

                var sKey = aKey.ToString();

                // If the entry is absent when indexed, for example cleared after Preload returned,
                // the KeyNotFoundException is caught below and false is returned with oWord null.
                return _WORDS[sKey].GetImageState(aUUID, out oWord);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Same lookup as the out overload, but failure and absence both become null, so callers
        /// cannot tell them apart.
        /// </summary>
        public static MImage GetImageState(DBKey aKey, long aUUID)
        {
            MImage oWord = null;

            try
            {
                if (aKey == null || string.IsNullOrEmpty(aKey.ToString()))
                {
                    LogContext.GetLogger().Print.Error("DBKey不允许为空");
                    return null;
                }

                Preload(aKey);

                var sKey = aKey.ToString();
                if (_WORDS[sKey].GetImageState(aUUID, out oWord))
                {
                    return oWord;
                }

                return null;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
                return null;
            }
        }

        /// <summary>
        /// An empty key yields null, while an exception yields the empty list created above.
        /// </summary>
        public static List<long> GetAllImageIDs(DBKey aKey) 
        {
            var results = new List<long>();

            try
            {
                if (aKey == null || string.IsNullOrEmpty(aKey.ToString()))
                {
                    LogContext.GetLogger().Print.Error("DBKey不允许为空");
                    return null;
                }

                Preload(aKey);

                var sKey = aKey.ToString();
                results = _WORDS[sKey].GetAllImageIds();
                
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }

            return results;
        }

        public static void SaveNewImage(DBKey aKey, List<MImage> aImages) 
        {
            try
            {
                if (aKey == null || string.IsNullOrEmpty(aKey.ToString()))
                {
                    LogContext.GetLogger().Print.Error("DBKey不允许为空");
                    return;
                }

                Preload(aKey);

                var sKey = aKey.ToString();

                _WORDS[sKey].SaveNewImage(aImages);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        public static void RemoveImage(DBKey aKey, List<long> aImageID) 
        {
            try
            {
                if (aKey == null || string.IsNullOrEmpty(aKey.ToString()))
                {
                    LogContext.GetLogger().Print.Error("DBKey不允许为空");
                    return;
                }

                Preload(aKey);

                var sKey = aKey.ToString();

                _WORDS[sKey].RemoveImage(aImageID);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(ex);
            }
        }

        public static void SaveGroupIds(DBKey aKey, long aID, List<long> aGroupIDs)
        {
            try
            {
                if (aKey == null || string.IsNullOrEmpty(aKey.ToString()))
                {
                    LogContext.GetLogger().Print.Error("DBKey不允许为空");
                    return;
                }

                Preload(aKey);

                var sKey = aKey.ToString();

                _WORDS[sKey].SaveGroupIds(aID, aGroupIDs);
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error($"保存图片所在组文档ID失败", ex);
            }
        }

        public static void RemoveGroupIds(DBKey aKey, long aUUID, List<long> aGroupIDs)
        {
            try
            {
                // Validation, preload and item errors are logged by this inner catch; the outer
                // catch runs only if that logging itself throws.
                try
                {
                    if (aKey == null || string.IsNullOrEmpty(aKey.ToString()))
                    {
                        LogContext.GetLogger().Print.Error("DBKey不允许为空");
                        return;
                    }

                    Preload(aKey);

                    var sKey = aKey.ToString();

                    _WORDS[sKey].RemoveGroupIds(aUUID, aGroupIDs);
                }
                catch (Exception ex)
                {
                    LogContext.GetLogger().Print.Error(string.Format("保存图片所在组文档ID失败"), ex);
                }

            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error(string.Format("移除图片所在组所有文档ID失败"), ex);
            }
        }
    }
}
