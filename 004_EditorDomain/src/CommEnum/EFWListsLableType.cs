/*
 * Holds fixed Chinese label texts as public static readonly strings, one for each list action.
 */
namespace Editor.Domain.CommEnum
{
    public class EFWListsLableType
    {
        /// <summary>
        /// Readonly fields are read at run time, unlike const values, which are compiled into
        /// callers.
        /// </summary>
        public static readonly string View = "浏览";
        public static readonly string Sign = "签到";
        public static readonly string Buy = "购买";
        public static readonly string Enter = "进入";
        public static readonly string Reservation = "预约";
        public static readonly string Register = "报名";
        public static readonly string Consultation = "咨询";

    }
}
