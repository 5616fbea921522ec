/*
 * Wraps Newtonsoft.Json serialization so that failures are logged and turned into empty results
 * rather than thrown, and holds two stored JSON values for regions and schedules.
 */
using Newtonsoft.Json;
using MyLog = Pro.Custom.Log.MyLog;
using System;

namespace Editor.Domain.Common
{
    /// <summary>
    /// Json序列化静态类
    /// </summary>
    public class JsonHelper
    {
        /// <summary>
        /// 序列化数据，生成json字符，value为null或字符串为空时返回空字符串
        /// </summary>
        /// <param name="value">需要序列化的值</param>
        /// <returns>生成的json字符。异常情况返回string.Empty</returns>
        public static string SerializeObject(object value)
        {
            try
            {
                // A value whose ToString is null or empty yields an empty string instead of JSON,
                // so such objects are never serialized.
                if (value == null || string.IsNullOrEmpty(value.ToString()))
                    return "";
                else
                    return JsonConvert.SerializeObject(value);
            }
            catch (Exception ExpSerialize)
            {

                MyLog.Log.Print.Error("[JsonHelper.SerializeObject]失败." + value?.ToString() + "]", ExpSerialize);
               
                return string.Empty;          
            }
        }

        /// <summary>
        /// 反序列化，内容为空时返回新的对象
        /// </summary>
        /// <typeparam name="T">反序列化类型</typeparam>
        /// <param name="value">反序列化内容</param>
        /// <returns>反序列化后的对象</returns>
        public static T Deserialize<T>(string value) where T : new()
        {
            try
            {

                // Empty input, or the JSON literal of an empty string, gives a fresh T from its
                // parameterless constructor without calling the parser.
                if (string.IsNullOrEmpty(value) || value== "\"\"")
                    return new T();
                else
                    return (T)JsonConvert.DeserializeObject(value, typeof(T));
            }
            catch (Exception ExpSerialize)
            {

                MyLog.Log.Print.Error("[JsonHelper.Deserialize]失败." + value + "]", ExpSerialize);
                // On a parse failure the result is default(T), which is null for class types,
                // unlike the new T() returned for empty input.
                return default(T);
            }
        }
    
        /// <summary>
        /// 地域“不限”（全部地域）的保存值，与下载时“不限”写入的值一致
        /// </summary>
        public const string RegionAll = "[1]";

        /// <summary>
        /// 没有设置时段时上传的时段列表（空列表）
        /// </summary>
        public const string ScheduleNull = "[]";
    }
}
