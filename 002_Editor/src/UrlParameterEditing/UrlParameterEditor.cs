/*
 * Builds tracking query strings from a template and one row of values, and adds, removes or
 * replaces a tracking segment in an address. ApplyConditionEdit takes a static lock and, based on
 * the template's URL option, either rebuilds the StringBuilder from scratch through
 * ReplaceConditions or extends it through AppendConditions. Both methods first write each
 * condition item's ParameterValue from the row's GName, PName or Word, then emit name=value pairs
 * joined by "&". The three string methods split the text after "?" (or "[") on "&" and treat
 * segments starting with "{#" as the tracking segment. Failures are logged; the string methods
 * also report them as Result false.
 */
using Editor.Domain.Common;
using Editor.Domain.CommEnum;
using Editor.Domain.Config;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;
using CsvHelper;
using App.Logging;

namespace UrlParameterEditing
{
    /// <summary>
    /// URL编辑服务 转化 追踪代码 地址栏
    /// </summary>
    internal class UrlParameterEditor
    {
        /// <summary>
        /// Serializes ApplyConditionEdit calls, which write into the template's condition items;
        /// calling AppendConditions or ReplaceConditions directly does not take this lock.
        /// </summary>
        private static object _lock = new object();

        /// <summary>
        /// 追踪代码 地址栏值 拼接亿级模板
        /// </summary>
        /// <param name="c">模板定义</param>
        /// <param name="d">某行值</param>
        /// <param name="e">原始数据包</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ApplyConditionEdit(MConditionTemplate c, ParameterValue d, StringBuilder e)
        {
            try
            {
                lock (_lock)
                {
                    // URLOpt is cast to EURLEditOpt; a value matching neither case leaves the
                    // builder untouched.
                    switch ((EURLEditOpt)c.URLModel.URLOpt)
                    {
                        case EURLEditOpt.Parameter:
                            ReplaceConditions(c, d, e);
                            break;
                        case EURLEditOpt.Append:
                            AppendConditions(c, d, e);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller cannot tell a failure from
                // a no-op; the two called methods already catch their own errors, so this mostly
                // covers failures in the dispatch itself.
                LogContext.GetLogger().Print.Error("UrlEditor.TransUrlJoin 发生错误", ex);
            }
        }

        /// <summary>
        /// 追踪模板生成关键字（默认为URL模式）
        /// </summary>
        /// <param name="c">模板定义</param>
        /// <param name="d">某行值</param>
        /// <param name="e">原始数据包</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AppendConditions(MConditionTemplate c, ParameterValue d, StringBuilder e)
        {
            try
            {
                // Checks the whole builder text for any "?". For example, "a.com/p" becomes
                // "a.com/p?", while "a.com/p?x=1" becomes "a.com/p?x=1&" before the pairs are
                // written.
                if (!e.ToString().Contains("?"))
                {
                    e.Append("?");
                }
                else
                {
                    e.Append("&");
                }
                // With IsConv set, only "a=" plus AID is written and the items are ignored. For
                // example, AID 42 after "a.com/p" gives "a.com/p?a=42".
                if (c.IsConv)
                {
                    e.Append(string.Format("a={0}", d.AID));
                    return;
                }

                bool isUrlEncode = c.IsTransCode;

                // First pass: fills each item's ParameterValue from the row. These values are
                // stored on the template, so an item whose ColumnName matches none of the three
                // columns keeps whatever value it already held, including one left by an earlier
                // row.
                foreach (var item in c.Conditionitems)
                {
                    switch (item.ParameterType.SpellType)
                    {
                        case ETrackSpellType.AllSpell:
                            // ColumnName is compared against the enum member's name text, so the
                            // template must store the exact member name.
                            if (item.ParameterType.ColumnName == EDTypeColumn.计划名称列.ToString())
                            {
                                item.ParameterValue = PinYinConverter.Get(d.GName);
                            }
                            else if (item.ParameterType.ColumnName == EDTypeColumn.推广单元列.ToString())
                            {
                                item.ParameterValue = PinYinConverter.Get(d.PName);
                            }
                            else if (item.ParameterType.ColumnName == EDTypeColumn.关键词列.ToString())
                            {
                                item.ParameterValue = PinYinConverter.Get(d.Word);
                            }
                            break;
                        // Same three columns as AllSpell, but the values go through
                        // PinYinConverter.GetFirst instead of Get.
                        case ETrackSpellType.FirstSpell:
                            if (item.ParameterType.ColumnName == EDTypeColumn.计划名称列.ToString())
                            {
                                item.ParameterValue = PinYinConverter.GetFirst(d.GName);
                            }
                            else if (item.ParameterType.ColumnName == EDTypeColumn.推广单元列.ToString())
                            {
                                item.ParameterValue =
                                    PinYinConverter.GetFirst(d.PName);
                            }
                            else if (item.ParameterType.ColumnName == EDTypeColumn.关键词列.ToString())
                            {
                                item.ParameterValue = PinYinConverter.GetFirst(d.Word);
                            }
                            break;
                        // The raw row text is copied unchanged; any encoding happens later, and
                        // only when IsTransCode is set.
                        case ETrackSpellType.NoSpell:
                            if (item.ParameterType.ColumnName == EDTypeColumn.计划名称列.ToString())
                            {
                                item.ParameterValue = d.GName;
                            }
                            else if (item.ParameterType.ColumnName == EDTypeColumn.推广单元列.ToString())
                            {
                                item.ParameterValue = d.PName;
                            }
                            else if (item.ParameterType.ColumnName == EDTypeColumn.关键词列.ToString())
                            {
                                item.ParameterValue = d.Word;
                            }
                            break;
                    }

                }
                // index counts emitted pairs so that "&" goes only between pairs; the first pair
                // follows the "?" or "&" written above. For example, items [NONE, A=x, B=y] give
                // "A=x&B=y".
                int index = 0;
                foreach (var item in c.Conditionitems)
                {
                    // NONE items are skipped without advancing index, so they leave no stray "&".
                    if (item.ParameterType.SpellType == ETrackSpellType.NONE) continue;

                    if (index != 0)
                    {
                        e.Append("&");
                    }
                    index++;

                    // Custom items are written unencoded even when IsTransCode is set, and each is
                    // followed by a fixed literal marker.
                    if (item.ParameterType.SpellType == ETrackSpellType.Custom)
                    {
                        e.Append(item.ParameterName);
                        e.Append("=");
                        e.Append(item.ParameterValue);
                        e.Append("{双括号}");
                    }
                    else
                    {
                        // When IsTransCode is set, HttpUtility.UrlEncode encodes both the name and
                        // the value with the encoding from EncodingType.UTF_8. For example, the
                        // value "a b" is written as "a+b".
                        if (isUrlEncode)
                        {
                            string key = item.ParameterName;
                            key = HttpUtility.UrlEncode(key, Encoding.GetEncoding(EncodingType.UTF_8.Value));
                            e.Append(key);
                        }
                        else
                        {
                            e.Append(item.ParameterName);
                        }

                        e.Append("=");

                        if (isUrlEncode)
                        {
                            string value = item.ParameterValue;
                            value = HttpUtility.UrlEncode(value, Encoding.GetEncoding(EncodingType.UTF_8.Value));
                            e.Append(value);
                        }
                        else
                        {
                            e.Append(item.ParameterValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After a failure, the builder may already hold a separator and some of the pairs.
                LogContext.GetLogger().Print.Error("追踪模板生成关键字发生错误", ex);
            }
        }

        /// <summary>
        /// 转化追踪追加追踪字段
        /// </summary>
        /// <param name="c">集合模板</param>
        /// <param name="d">JK值</param>
        /// <param name="e">原始数据包</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ReplaceConditions(MConditionTemplate c, ParameterValue d, StringBuilder e)
        {
            try
            {
                bool isUrlEncode = c.IsTransCode;
                // Clearing first makes the output a bare query string that replaces any earlier
                // content, so unlike AppendConditions no "?" or "&" is added. For example, IsConv
                // with AID 7 yields exactly "a=7".
                e.Clear();
                if (c.IsConv)
                {
                    e.Append(string.Format("a={0}", d.AID));
                    return;
                }
                // Fills the items with the same column-to-value mapping as AppendConditions, and
                // it persists on the template in the same way.
                foreach (var item in c.Conditionitems)
                {
                    switch (item.ParameterType.SpellType)
                    {
                        case ETrackSpellType.AllSpell:
                            if (item.ParameterType.ColumnName == EDTypeColumn.计划名称列.ToString())
                            {
                                item.ParameterValue = PinYinConverter.Get(d.GName);
                            }
                            else if (item.ParameterType.ColumnName == EDTypeColumn.推广单元列.ToString())
                            {
                                item.ParameterValue =
                                    PinYinConverter.Get(d.PName);
                            }
                            else if (item.ParameterType.ColumnName == EDTypeColumn.关键词列.ToString())
                            {
                                item.ParameterValue = PinYinConverter.Get(d.Word);
                            }
                            break;
                        case ETrackSpellType.FirstSpell:
                            if (item.ParameterType.ColumnName == EDTypeColumn.计划名称列.ToString())
                            {
                                item.ParameterValue =
                                    PinYinConverter.GetFirst(d.GName);
                            }
                            else if (item.ParameterType.ColumnName == EDTypeColumn.推广单元列.ToString())
                            {
                                item.ParameterValue =
                                    PinYinConverter.GetFirst(d.PName);
                            }
                            else if (item.ParameterType.ColumnName == EDTypeColumn.关键词列.ToString())
                            {
                                item.ParameterValue = PinYinConverter.GetFirst(d.Word);
                            }
                            break;
                        case ETrackSpellType.NoSpell:
                            if (item.ParameterType.ColumnName == EDTypeColumn.计划名称列.ToString())
                            {
                                item.ParameterValue = d.GName;
                            }
                            else if (item.ParameterType.ColumnName == EDTypeColumn.推广单元列.ToString())
                            {
                                item.ParameterValue = d.PName;
                            }
                            else if (item.ParameterType.ColumnName == EDTypeColumn.关键词列.ToString())
                            {
                                item.ParameterValue = d.Word;
                            }
                            break;
                    }
                }
                // Every item except NoParameter is emitted here, with "&" between pairs.
                int index = 0;
                // Emits the pairs as in AppendConditions. If every item is NONE, the builder stays
                // empty.
                foreach (var item in c.Conditionitems)
                {
                    if (item.ParameterType.SpellType == ETrackSpellType.NONE) continue;

                    if (index != 0)
                    {
                        e.Append("&");
                    }
                    index++;

                    if (item.ParameterType.SpellType == ETrackSpellType.Custom)
                    {
                        e.Append(item.ParameterName);
                        e.Append("=");
                        e.Append(item.ParameterValue);
                        e.Append("{双括号}");
                    }
                    else
                    {
                        if (isUrlEncode)
                        {
                            string key = item.ParameterName;
                            key = HttpUtility.UrlEncode(key, Encoding.GetEncoding(EncodingType.UTF_8.Value));
                            e.Append(key);
                        }
                        else
                        {
                            e.Append(item.ParameterName);
                        }

                        e.Append("=");

                        if (isUrlEncode)
                        {
                            string value = item.ParameterValue;
                            value = HttpUtility.UrlEncode(value, Encoding.GetEncoding(EncodingType.UTF_8.Value));
                            e.Append(value);
                        }
                        else
                        {
                            e.Append(item.ParameterValue);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("UrlEditor.TransUrlJoinFormQueryString 发生错误", ex);
            }
        }

        /// <summary>
        /// 向地址栏追加追踪参数
        /// </summary>
        /// <param name="e">URL</param>
        /// <param name="f">参数</param>
        /// <returns>带追踪的URL</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static URLEditResult AddUrlParameter(string e, string f)
        {
            // Result starts as true, and most success paths return without comparing against the
            // input. The finally block below relies on this flag.
            URLEditResult result = new URLEditResult() { Result = true };

            try
            {
                #region MyRegion
                
                // A null or empty address returns Result false with no NewValue, so the finally
                // block leaves it alone.
                if (string.IsNullOrEmpty(e))
                {
                    result.Result = false;
                    return result;
                }
                // In URLEncode mode, the first three characters of f are dropped and the rest is
                // encoded behind "{#". For example, "abck v" becomes "{#k+v". If f is shorter than
                // three characters, Substring throws and the catch returns Result false.
                if (Editor.Domain.Config.EditorConfig.ParaEncode == (int)EParaEncode.URLEncode)
                {
                    string kv = f.Substring(3);
                    f = "{#" + HttpUtility.UrlEncode(kv);
                }
                string url = e;//地址栏
                string arr = string.Empty;

                // Everything from the first "{#" onward is cut off into arr and appended again to
                // every result. For example, "a.com/p?x=1{#t" gives url "a.com/p?x=1" and arr
                // "{#t".
                if (url.Contains("{#"))
                {
                    int spi = url.IndexOf("{#");
                    arr = url.Substring(spi);
                    url = url.Substring(0, spi);
                }

                // "?" is preferred as the separator; "[" is used only when there is no "?".
                int pIndex = url.IndexOf("?");
                if (pIndex == -1)
                {
                    pIndex = url.IndexOf("[");
                }

                if (pIndex == -1)
                {
                    result.NewValue = url + "?" + f;
                    if (!string.IsNullOrEmpty(arr))
                    {
                        result.NewValue += arr;
                    }
                    return result;
                }
                string po = url.Substring(pIndex + 1);

                
                // The address ends with its separator, so f follows it directly.
                if (string.IsNullOrEmpty(po))
                {
                    result.NewValue = url + f;
                    if (!string.IsNullOrEmpty(arr))
                    {
                        result.NewValue += arr;
                    }
                    return result;
                }
                // uU keeps the separator itself, so the rebuilt query follows it directly.
                string uU = url.Substring(0, pIndex + 1);
                string[] maIco = po.Split('&');
                string de = string.Empty;
                // Keeps the non-empty segments that do not start with "{#". For example,
                // "x=1&&y=2" gives "x=1&y=2&", and the trailing "&" is removed next.
                for (int i = 0; i < maIco.Length; i++)
                {
                    if (!maIco[i].StartsWith("{#") && !string.IsNullOrEmpty(maIco[i]))
                    {
                        de += maIco[i];
                        de += "&";
                    }
                }

                if (de.Length > 0)
                {
                    int removeLen = de.Length - 1;
                    de = de.Substring(0, removeLen);
                }
                
                if (string.IsNullOrEmpty(de))
                {
                    result.NewValue = uU + f;
                    if (!string.IsNullOrEmpty(arr))
                    {
                        result.NewValue += arr;
                    }
                    // Only on this path is Result compared with the input, so an address that
                    // already ends with just f reports no change.
                    result.Result = !e.Equals(result.NewValue);
                    return result;
                }
                // Before puts f ahead of the kept pairs; any other setting puts it last. For
                // example, with de "x=1" and f "{#t", Before gives "{#t&x=1" and otherwise
                // "x=1&{#t".
                if (Editor.Domain.Config.EditorConfig.ParaPosition == (int)EParaPosition.Before)
                {
                    de = f + "&" + de;
                }
                else
                {
                    de = de + "&" + f;
                }

               
                result.NewValue = uU + de;
                if (!string.IsNullOrEmpty(arr))
                {
                    result.NewValue += arr;
                }

                #endregion
                return result;
            }
            catch (Exception ex)
            {
                // The error is logged and Result is set to false, which also stops the finally
                // block from adding a scheme.
                LogContext.GetLogger().Print.Error("UrlEditor.AddTrackParam 发生错误", ex);
                result.Result = false;
                return result;
            }
            finally
            {
                if (result.Result && !string.IsNullOrEmpty(result.NewValue) && !result.NewValue.StartsWith("http://") && !result.NewValue.StartsWith("https://"))
                {
                    result.NewValue = "http://" + result.NewValue;
                }
            }
        }


        /// <summary>
        /// 移除地址栏中的追踪参数
        /// </summary>
        /// <param name="w">地址栏</param>
        /// <returns>移除后的地址栏及是否有变化</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static URLEditResult RemoveUrlParameter(string w)
        {
            try
            {
                // Result stays false unless the rebuilt address differs from the input.
                URLEditResult result = new URLEditResult() { Result = false };
                if (string.IsNullOrEmpty(w))
                {
                    return result;
                }

                string url = w;//地址栏

                int pIndex = url.IndexOf("?");
                if (pIndex == -1)
                {
                    pIndex = url.IndexOf("[");
                }

                // With no "?" or "[", there is nothing to remove.
                if (pIndex == -1)
                {
                    return result;
                }
                string po = url.Substring(pIndex + 1);

                if (string.IsNullOrEmpty(po))
                {
                    return result;
                }

                // Unlike in AddUrlParameter, uU excludes the separator, and the query is rebuilt
                // with "?". So a "[" separator becomes "?": "a.com/p[x=1" gives "a.com/p?x=1" with
                // Result true.
                string uU = url.Substring(0, pIndex);
                string[] maIco = po.Split('&');

                string de = string.Empty;
                // Drops empty segments and segments starting with "{#"; text such as "x=1{#t"
                // inside one segment is kept whole.
                for (int i = 0; i < maIco.Length; i++)
                {
                    if (!maIco[i].StartsWith("{#") && !string.IsNullOrEmpty(maIco[i]))
                    {
                        de += maIco[i];
                        de += "&";
                    }
                }

                if (de.Length > 0)
                {
                    int removeLen = de.Length - 1;
                    de = de.Substring(0, removeLen);
                }

                // When no pair is left, the separator is dropped too. For example, "a.com/p?{#k"
                // becomes "a.com/p".
                if (string.IsNullOrEmpty(de))
                {
                    result.NewValue = uU;
                }
                else
                {
                    result.NewValue = uU + "?" + de;
                }

                result.Result = !w.Equals(result.NewValue);

                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("UrlEditor.CheckUrl 发生错误", ex);
                // Any failure returns a fresh result with Result false and no NewValue.
                return new URLEditResult() { Result = false };
            }
        }

        /// <summary>
        /// 替换地址栏中已有的追踪参数
        /// </summary>
        /// <param name="y">URL</param>
        /// <param name="z">参数</param>
        /// <returns>替换后的URL及是否有变化</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static URLEditResult ReplaceUrlParameter(string y, string z)
        {
            try
            {
                URLEditResult result = new URLEditResult() { Result = true };

                if (string.IsNullOrEmpty(y))
                {
                    result.Result = false;
                    return result;
                }

                // The encoded form of z is built the same way as in AddUrlParameter's URLEncode
                // branch. If z has fewer than three characters, this throws and the catch returns
                // Result false.
                string orgParmaKv ="{#" + HttpUtility.UrlEncode(z.Substring(3));


                string url = y;//地址栏

                int pIndex = url.IndexOf("?");
                if (pIndex == -1)
                {
                    pIndex = url.IndexOf("[");
                }

                // Unlike AddUrlParameter, an address with no separator is left as it is and
                // reported unchanged.
                if (pIndex == -1)
                {
                    result.Result = false;
                    return result;
                }
                string po = url.Substring(pIndex + 1);

                if (string.IsNullOrEmpty(po))
                {
                    result.Result = false;
                    return result;
                }

                string uU = url.Substring(0, pIndex + 1);

                string[] maIco = po.Split('&');
                string de = string.Empty;
                bool isHasParam = false;
                // If a "{#" segment already equals z or its encoded form, the method stops with
                // Result false. Any other "{#" segment marks that there is a tracking segment to
                // replace and is dropped. Plain non-empty segments are kept.
                foreach (string item in maIco)
                {
                    if (item.StartsWith("{#"))
                    {
                        if (item.Equals(z))
                        {
                            result.Result = false;
                            return result;
                        }
                        else if (item.Equals(orgParmaKv))
                        {
                            result.Result = false;
                            return result;
                        }
                        else
                        {
                            isHasParam = true;
                        }
                    }
                    else if (!string.IsNullOrEmpty(item))
                    {
                        de += item;
                        de += "&";
                    }
                }

                // Only replaces: an address without a tracking segment is not given one.
                if(!isHasParam)
                {
                    result.Result = false;
                    return result;
                }

                // In URLEncode mode the encoded form is written. In other modes the encoded form
                // only serves the duplicate check above.
                if (Editor.Domain.Config.EditorConfig.ParaEncode == (int)EParaEncode.URLEncode)
                {
                    z = orgParmaKv;
                }

                if (de.Length > 0)
                {
                    int removeLen = de.Length - 1;
                    de = de.Substring(0, removeLen);
                }

                if (string.IsNullOrEmpty(de))
                {
                    // No plain pairs remain, so z directly follows the separator. For example,
                    // "a.com/p?{#old" with "{#new" gives "a.com/p?{#new".
                    result.NewValue = uU + z;
                    result.Result = !y.Equals(result.NewValue);
                    return result;
                }
                // Same placement rule as AddUrlParameter. For example, "a.com/p?x=1&{#old" with
                // "{#new" gives "a.com/p?x=1&{#new" unless Before is set. No scheme is added here.
                if (Editor.Domain.Config.EditorConfig.ParaPosition == (int)EParaPosition.Before)
                {
                    de = z + "&" + de;
                }
                else
                {
                    de = de + "&" + z;
                }

                // Trim removes outer whitespace.
                result.NewValue = (uU + de).Trim();
                // Result is true only when the trimmed address differs from the input.
                result.Result = !y.Equals(result.NewValue);

                return result;
            }
            catch (Exception ex)
            {
                LogContext.GetLogger().Print.Error("UrlEditor.IsExtParam 发生错误", ex);
                // Errors are logged and reported as Result false with no NewValue.
                return new URLEditResult() { Result = false };
            }
        }
    }
}
