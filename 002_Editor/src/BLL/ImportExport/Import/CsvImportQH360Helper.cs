using System;
using System.Collections.Generic;
using System.Linq;
using Editor.BLL.Factory;
using Editor.Domain.CommEnum;
using Editor.Domain.Common;
using Pro.Common;

namespace Editor.BLL.ImportExport.Import
{
    /// <summary>
    /// CSV导入的单元格解析：启用/暂停、价格、匹配模式、否定关键词
    /// </summary>
    public class CsvImportQH360Helper
    {
        /// <summary>
        /// 启用/暂停：枚举的显示文字（启用、暂停）、名称或数值
        /// </summary>
        public bool TryParsePause(string aText, out EPause aPause)
        {
            return TryParseEnum(aText, out aPause);
        }

        /// <summary>
        /// 匹配模式：枚举的显示文字（精确、短语、广泛）、名称或数值
        /// </summary>
        public bool TryParseMatchType(string aText, out EMatchType aMatchType)
        {
            return TryParseEnum(aText, out aMatchType);
        }

        /// <summary>
        /// 价格：不小于0的数
        /// </summary>
        public bool TryParsePrice(string aText, out double aPrice)
        {
            return double.TryParse(aText == null ? null : aText.Trim(), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out aPrice) && aPrice >= 0;
        }

        /// <summary>
        /// 否定关键词：以分号或换行分隔的词 -> 词ID的JSON列表（新词由 NegativeWordFactory 编号）
        /// </summary>
        public bool TryNegative(DBKey aKey, string aText, out string aJson)
        {
            aJson = null;
            if (aText == null)
            {
                return false;
            }
            List<long> ids = new List<long>();
            foreach (string word in aText.Split(new[] { ';', '；', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (string.IsNullOrWhiteSpace(word))
                {
                    continue;
                }
                long id = NegativeWordFactory.GetNegativeUUID(aKey, word.Trim());
                if (!ids.Contains(id))
                {
                    ids.Add(id);
                }
            }
            aJson = MyJson.SerializeObject(ids);
            return true;
        }

        /// <summary>
        /// JSON列表的个数
        /// </summary>
        public int GetCount(string aJson)
        {
            List<long> ids = string.IsNullOrEmpty(aJson) ? null : MyJson.Deserialize<List<long>>(aJson);
            return ids == null ? 0 : ids.Count;
        }

        /// <summary>
        /// 合并两个ID列表（去重，保持先后）
        /// </summary>
        public List<long> MergeRegionCodes(List<long> aOld, List<long> aNew)
        {
            return (aOld ?? new List<long>()).Concat(aNew ?? new List<long>()).Distinct().ToList();
        }

        private static bool TryParseEnum<T>(string aText, out T aValue) where T : struct, Enum
        {
            aValue = default(T);
            if (string.IsNullOrWhiteSpace(aText))
            {
                return false;
            }
            string text = aText.Trim();
            foreach (T item in Enum.GetValues(typeof(T)))
            {
                if (item.GetAttachBinderData() == text)
                {
                    aValue = item;
                    return true;
                }
            }
            return Enum.TryParse(text, true, out aValue) && Enum.IsDefined(typeof(T), aValue);
        }
    }
}
