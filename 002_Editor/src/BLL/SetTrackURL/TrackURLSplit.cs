/*
 * Builds a tracking target URL in a caller-supplied StringBuilder from a template's condition
 * items and the GName, PName and Word values of a model. TargetUrlSplicing chooses Append or
 * Replace mode from the template's URL option. Both modes first write each matching item's
 * ParameterValue from the model according to its spell type, then write name=value pairs joined by
 * "&". Replace keeps the existing URL, makes sure a "/" follows the host and adds "?" or "&"
 * before the pairs. Append clears the builder and writes only the pairs. Items are changed in
 * place, and exceptions are logged and swallowed, which can leave the builder partly written.
 */
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Pro.Common;
using Pro.Custom.Log;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Controls;

namespace Editor.BLL.SetTrackURL
{
    /// <summary>
    /// Holds only static methods, so no state is kept between calls; the only shared data is the
    /// template items each call mutates.
    /// </summary>
    class TrackURLSplit
    {
        /// <summary>
        /// 拼接跳转URL
        /// </summary>
        public static void TargetUrlSplicing(MConditionTemplate aTemplate, ParameterValue model,StringBuilder aTargetURL)
        {
            // Failures are logged here and not rethrown, so the caller cannot tell a failed build
            // from a finished one.
            try
            {
                if (aTemplate.URLModel.URLOpt == EURLEditOpt.Append)
                {
                    TargetURLAppend( aTemplate,  model,aTargetURL);
                }
                // The two options are tested separately; when URLOpt is neither Append nor
                // Replace, the builder is returned unchanged.
                if (aTemplate.URLModel.URLOpt == EURLEditOpt.Replace)
                {
                    TargetURLReplace(aTemplate, model,aTargetURL);
                }
            }
            catch (Exception ex)
            {

                MyLog.Log.Print.Error("TargetUrlSplicing", ex);
            }
        }
        /// <summary>
        /// 替换URL末尾
        /// </summary>
        public static void TargetURLReplace(MConditionTemplate aTemplate, ParameterValue model, StringBuilder aTargetURL)
        {

            try
            {
                // When set, names and values of non-Custom items are UTF-8 URL-encoded as they are
                // written.
                bool isCode = aTemplate.IsTransCode;
                // The first pass only fills ParameterValue. Items whose column is not GName, PName
                // or Word, and items of Custom or Macro spell type, keep whatever value they
                // already had.
                foreach (var item in aTemplate.Conditionitems)
                {
                    switch (item.ParameterType.SpellType)
                    {
                        // NoSpell items take PinYinConverter.Get of the matching model field.
                        case ETrackSpellType.NoSpell:
                            {
                                if (item.ParameterType.ColumnName == "GName")
                                {
                                    item.ParameterValue = PinYinConverter.Get(model.GName);
                                }
                                else if (item.ParameterType.ColumnName == "PName")
                                {
                                    item.ParameterValue = PinYinConverter.Get(model.PName);
                                }
                                else if (item.ParameterType.ColumnName == "Word")
                                {
                                    item.ParameterValue = PinYinConverter.Get(model.Word);
                                }
                            }
                            break;
                        // AllToFirstword items take PinYinConverter.GetFirst of the matching model
                        // field.
                        case ETrackSpellType.AllToFirstword:
                            {
                                if (item.ParameterType.ColumnName == "GName")
                                {
                                    item.ParameterValue = PinYinConverter.GetFirst(model.GName);
                                }
                                else if (item.ParameterType.ColumnName == "PName")
                                {
                                    item.ParameterValue = PinYinConverter.GetFirst(model.PName);
                                }
                                else if (item.ParameterType.ColumnName == "Word")
                                {
                                    item.ParameterValue = PinYinConverter.GetFirst(model.Word);
                                }
                            }
                            break;
                        // Directly items copy the model field unchanged.
                        case ETrackSpellType.Directly:
                            {
                                if (item.ParameterType.ColumnName == "GName")
                                {
                                    item.ParameterValue = model.GName;
                                }
                                else if (item.ParameterType.ColumnName == "PName")
                                {
                                    item.ParameterValue = model.PName;
                                }
                                else if (item.ParameterType.ColumnName == "Word")
                                {
                                    item.ParameterValue = model.Word;
                                }
                            }
                            break;
                    }
                }
                var protocol = string.Empty;
                // Defaults to the whole URL and loses its scheme below, so that the host length
                // can be measured from the start of the host.
                var withoutProtocol = aTargetURL.ToString();
                //验证并去掉协议 http:// 或 https://
                if (aTargetURL.ToString().StartsWith("http://"))
                {
                    protocol = "http://";
                    withoutProtocol = aTargetURL.ToString().Substring(protocol.Length);
                }
                // At most one of the two prefixes can match, so withoutProtocol is stripped once
                // at most.
                if (aTargetURL.ToString().StartsWith("https://"))
                {
                    protocol = "https://";
                    withoutProtocol = aTargetURL.ToString().Substring(protocol.Length);
                }
                var hostUrl = MyTools.GetHostUrl(aTargetURL.ToString());//参数跳转目标URL主域名
                //验证并添加 www.
                if (!hostUrl.StartsWith("www.") && withoutProtocol.StartsWith("www."))
                {
                    hostUrl = "www." + hostUrl;
                }
                //检测目标地址是否有"/"结束，没有则添加
                if (!withoutProtocol.Substring(hostUrl.Length).Contains("/"))
                {
                    aTargetURL.Append("/");
                }
                //检测是否有参数，没有则添加"？"
                if (!aTargetURL.ToString().Contains("?"))
                {
                    aTargetURL.Append("?");
                }
                else
                {
                    aTargetURL.Append("&");
                }

                // Counts only pairs that are actually written, so "&" goes between pairs and
                // skipped Macro items add no extra separator; if every item is Macro, the URL ends
                // with the bare "?" or "&".
                int i = 0;
                foreach (var item in aTemplate.Conditionitems)
                {
                    if (item.ParameterType.SpellType != ETrackSpellType.Macro)
                    {
                        if (i != 0)
                        {
                            aTargetURL.Append("&");

                        }
                        i++;

                        // Custom items are written as name={value} with literal braces and are
                        // never URL-encoded, even when isCode is set.
                        if (item.ParameterType.SpellType == ETrackSpellType.Custom)
                        {
                            aTargetURL.Append(item.ParameterName);
                            aTargetURL.Append("={");
                            aTargetURL.Append(item.ParameterValue);
                            aTargetURL.Append("}");
                        }
                        else
                        {
                            string keyValue;
                            if (isCode)
                            {
                                // HttpUtility.UrlEncode turns spaces into "+" and non-ASCII
                                // characters into UTF-8 percent escapes.
                                keyValue = HttpUtility.UrlEncode(item.ParameterName, Encoding.GetEncoding("UTF-8"));
                            }
                            else
                            {
                                keyValue = item.ParameterName;
                            }
                            aTargetURL.Append(keyValue);
                            aTargetURL.Append("=");


                            if (isCode)
                            {
                                // For example, a value "a b" is appended as "a+b".
                                string key = item.ParameterValue;
                                key = HttpUtility.UrlEncode(key, Encoding.GetEncoding("UTF-8"));

                                aTargetURL.Append(key);
                            }
                            else
                            {
                                aTargetURL.Append(item.ParameterValue);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged under this method's name; any text already appended stays in the builder.
                MyLog.Log.Print.Error("TargetURLReplace", ex);
            }
        }

        /// <summary>
        /// 追加URL末尾
        /// </summary>
        public static void TargetURLAppend(MConditionTemplate aTemplate, ParameterValue model,StringBuilder aTargetURL)
        {
            try
            {
                // Read once here, so the same setting applies to every item in the loop below.
                bool isCode = aTemplate.IsTransCode;//是否进行URL编码
                // Any URL the caller passed in is discarded, so the result holds only the query
                // pairs, with no scheme, host or leading "?".
                aTargetURL.Clear();
                // Same value-filling pass as in TargetURLReplace, with the same rules for each
                // spell type and column.
                foreach (var item in aTemplate.Conditionitems)
                {
                    switch (item.ParameterType.SpellType)
                    {
                        case ETrackSpellType.NoSpell:
                            {
                                if (item.ParameterType.ColumnName == "GName")
                                {
                                    item.ParameterValue = PinYinConverter.Get(model.GName);
                                }
                                else if (item.ParameterType.ColumnName == "PName")
                                {
                                    item.ParameterValue = PinYinConverter.Get(model.PName);
                                }
                                else if (item.ParameterType.ColumnName == "Word")
                                {
                                    item.ParameterValue = PinYinConverter.Get(model.Word);
                                }
                            }
                            break;
                        case ETrackSpellType.AllToFirstword:
                            {
                                if (item.ParameterType.ColumnName == "GName")
                                {
                                    item.ParameterValue = PinYinConverter.GetFirst(model.GName);
                                }
                                else if (item.ParameterType.ColumnName == "PName")
                                {
                                    item.ParameterValue = PinYinConverter.GetFirst(model.PName);
                                }
                                else if (item.ParameterType.ColumnName == "Word")
                                {
                                    item.ParameterValue = PinYinConverter.GetFirst(model.Word);
                                }
                            }
                            break;
                        case ETrackSpellType.Directly:
                            {
                                if (item.ParameterType.ColumnName == "GName")
                                {
                                    item.ParameterValue = model.GName;
                                }
                                else if (item.ParameterType.ColumnName == "PName")
                                {
                                    item.ParameterValue = model.PName;
                                }
                                else if (item.ParameterType.ColumnName == "Word")
                                {
                                    item.ParameterValue = model.Word;
                                }
                            }
                            break;
                    }
                }

                // Unlike Replace mode, Macro items are not skipped here, so every item produces a
                // pair and i counts all of them.
                int i = 0;
                foreach (var item in aTemplate.Conditionitems)
                {
                    if (i != 0)
                    {
                        aTargetURL.Append("&");

                    }
                    i++;

                    // Custom items keep the unencoded name={value} form here as well.
                    if (item.ParameterType.SpellType == ETrackSpellType.Custom)
                    {
                        aTargetURL.Append(item.ParameterName);
                        aTargetURL.Append("={");
                        aTargetURL.Append(item.ParameterValue);
                        aTargetURL.Append("}");
                    }
                    else
                    {
                        string keyValue;
                        if (isCode)
                        {
                            // For example, with isCode set and items ("kw", "a b") and ("src",
                            // "x"), the builder ends as "kw=a+b&src=x".
                            keyValue = HttpUtility.UrlEncode(item.ParameterName, Encoding.GetEncoding("UTF-8"));
                        }
                        else
                        {
                            keyValue = item.ParameterName;
                        }
                        aTargetURL.Append(keyValue);
                        aTargetURL.Append("=");


                        if (isCode)
                        {
                            string keyName;
                            keyName = item.ParameterValue;
                            keyName = HttpUtility.UrlEncode(keyName, Encoding.GetEncoding("UTF-8"));
                            aTargetURL.Append(keyName);

                        }
                        else
                        {
                            aTargetURL.Append(item.ParameterValue);
                        }
                    }
                    

                }
            }
            catch (Exception ex)
            {
                // The builder may hold a partial list of pairs when this is reached.
                MyLog.Log.Print.Error("TargetURLAppend", ex);
            }
        }



    }
}
