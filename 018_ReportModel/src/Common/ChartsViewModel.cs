using System;
using System.Collections.Generic;

namespace Report.Model.Common
{
    /// <summary>
    /// 图表的ViewModel
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ChartsViewModel<T>
    {
        /// <summary>
        /// PC端数据
        /// </summary>
        public List<T> PC_Vaule { get; set; }

        /// <summary>
        /// MO端数据
        /// </summary>
        public List<T> MO_Value { get; set; }

        /// <summary>
        /// 全部数据
        /// </summary>
        public List<T> All_Value { get; set; }

        /// <summary>
        /// PC图表的标题
        /// </summary>
        public string PC_Title { get; set; }

        /// <summary>
        /// MO图表的标题
        /// </summary>
        public string MO_Title { get; set; }

        /// <summary>
        /// 全部数据图表的标题
        /// </summary>
        public string All_Title { get; set; }

        /// <summary>
        /// PC图表是否只有一组数据
        /// </summary>
        public bool PC_Single { get; set; }

        /// <summary>
        /// MO图表是否只有一组数据
        /// </summary>
        public bool Mo_Singel { get; set; }

        /// <summary>
        /// 日期数组
        /// </summary>
        public List<DateTime> Date { get; set; }

        /// <summary>
        /// Collections and titles start as null; a caller must assign each list before the chart
        /// reads it.
        /// </summary>
        public ChartsViewModel()
        {
        }
    }
}
