/*
 * Hands out template images per account, keeping one TemplateImageItem per key text in a static
 * dictionary that lasts for the whole process. Both public methods check the key, create the item
 * on first use and then call its GetImages overload. The single-picture path selects by template
 * type alone, while the multi-picture path selects by type and name. Nothing is ever removed from
 * the dictionary, so a key's item is reused by every later call. A missing key or an error is
 * logged and gives null.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Privonex.shenmaapi.Api;
using Privonex.shenmaapi.Model;
using System;
using System.Collections.Generic;

namespace Editor.BLL.Factory
{
    /// <summary>
    /// 模板工厂
    /// </summary>
    public class TemplateImageFactory
    {
        #region 变量
      
        /// <summary>
        /// TemplateImageItem
        /// </summary>
        static Dictionary<string, TemplateImageItem> mDataDiel = new Dictionary<string, TemplateImageItem>();

        #endregion

        #region 公有方法
        /// <summary>
        /// 获取图片，人物图片是单张图片
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aType"></param>
        /// <returns></returns>
        public static List<TemplateImage> GetOnePicImages(DBKey aKey, ETemplateType aType)
        {

            try
            {
                // aKey.ToString() is the dictionary key, so two DBKey objects with the same text
                // share one item.
                if (aKey == null || string.IsNullOrEmpty(aKey.ToString()))
                {
                    (new Untity.BLL.Common.PublicService()).Print.Error($"aKey为空！");
                    return null;
                }

                string lKeyTag = aKey.ToString();
                // The item is created only on the first request for this text; later requests for
                // any template type reuse it.
                if (!mDataDiel.ContainsKey(lKeyTag)) mDataDiel[lKeyTag] = new TemplateImageItem(aKey);

                return mDataDiel[lKeyTag].GetImages(aType);
            }
            catch (Exception ex)
            {
                (new Untity.BLL.Common.PublicService()).Print.Error("获取图片失败！", ex);
                // Failure and a missing key both return null, so callers cannot tell them apart
                // and must check for null.
                return null;
            }
        }

        /// <summary>
        /// 获取图片，多经图片是多张香蕉皮图片
        /// </summary>
        /// <param name="aKey"></param>
        /// <param name="aType"></param>
        /// <param name="aName"></param>
        /// <returns></returns>
        public static List<TemplateImage> GetMorePicImages(DBKey aKey, ETemplateType aType, string aName)
        {
            try
            {
                if (aKey == null || string.IsNullOrEmpty(aKey.ToString()))
                {
                    (new Untity.BLL.Common.PublicService()).Print.Error($"aKey为空！");
                    return null;
                }

                string lKeyTag = aKey.ToString();
                // Uses the same dictionary as GetOnePicImages, so single- and multi-picture
                // requests for one key share one item.
                if (!mDataDiel.ContainsKey(lKeyTag)) mDataDiel[lKeyTag] = new TemplateImageItem(aKey);

                return mDataDiel[lKeyTag].GetImages(aType, aName);
            }
            catch (Exception ex)
            {
                (new Untity.BLL.Common.PublicService()).Print.Error("获取图片失败！", ex);
                return null;
            }
        }

        #endregion
    }
}
