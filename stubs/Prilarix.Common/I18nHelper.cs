// Stand-in for Prilarix.Common's I18nHelper: its language table is not in the first commit, so
// each text is a placeholder made from the accessor's own name (nothing is decoded).
using System.Runtime.CompilerServices;

namespace Prilarix.Common
{
    public static class I18nHelper
    {
        public static class Strings
        {
            public static string AI助教客户端Android下载位置() { return Text(); }
            public static string AI助教客户端Android下载位置2() { return Text(); }
            public static string AI助教客户端IOS下载位置() { return Text(); }
            public static string AI助教客户端IOS下载位置2() { return Text(); }
            public static string AI助教客户端PC下载位置() { return Text(); }
            public static string AI助教客户端PC下载位置2() { return Text(); }
            public static string AI助教插件下载位置() { return Text(); }
            public static string AI助教插件下载位置2() { return Text(); }
            public static string Android手机题库转换Android下载位置() { return Text(); }
            public static string Android手机题库转换Android下载位置2() { return Text(); }
            public static string Android手机题库转换Android编辑版下载位置() { return Text(); }
            public static string Android手机题库转换Android编辑版下载位置2() { return Text(); }
            public static string 上海巡展资料位置() { return Text(); }
            public static string 北京巡展资料位置() { return Text(); }
            public static string 南宁巡展资料位置() { return Text(); }
            public static string 图片审核系统Android下载位置() { return Text(); }
            public static string 图片审核系统Android下载位置2() { return Text(); }
            public static string 图片审核系统PC端下载位置() { return Text(); }
            public static string 图片审核系统PC端下载位置2() { return Text(); }
            public static string 图片审核系统资料收集题库下载位置() { return Text(); }
            public static string 图片审核系统问题编辑下载位置() { return Text(); }
            public static string 导图审核系统Android下载下载位置() { return Text(); }
            public static string 导图审核系统Android下载下载位置2() { return Text(); }
            public static string 导图审核系统问题编辑下载下载位置() { return Text(); }
            public static string 巡展工具Android版下载位置() { return Text(); }
            public static string 巡展工具IOS版下载位置() { return Text(); }
            public static string 巡展工具PC版下载位置() { return Text(); }
            public static string 工具下载中心巡展工具下载位置() { return Text(); }
            public static string 广州巡展资料位置() { return Text(); }
            public static string 成都巡展资料位置() { return Text(); }
            public static string 手机同步备份工具Android版下载位置() { return Text(); }
            public static string 手机同步备份工具Android版下载位置2() { return Text(); }
            public static string 手机同步备份工具IOS版下载位置() { return Text(); }
            public static string 手机同步备份工具IOS版下载位置2() { return Text(); }
            public static string 手机同步备份工具下载位置() { return Text(); }
            public static string 手机题库转换工具下载位置() { return Text(); }
            public static string 文库页2小版本下载位置() { return Text(); }
            public static string 文库页3小版本下载位置() { return Text(); }
            public static string 武汉巡展资料位置() { return Text(); }
            public static string 沈阳巡展资料位置() { return Text(); }
            public static string 深圳巡展资料位置() { return Text(); }
            public static string 穿透视图Android下载位置() { return Text(); }
            public static string 穿透视图Android下载位置2() { return Text(); }
            public static string 穿透视图IOS下载位置() { return Text(); }
            public static string 穿透视图IOS下载位置2() { return Text(); }
            public static string 穿透视图PC下载位置() { return Text(); }
            public static string 穿透视图PC下载位置2() { return Text(); }
            public static string 纠错系统Android下载位置() { return Text(); }
            public static string 纠错系统Android下载位置2() { return Text(); }
            public static string 纠错系统IOS下载位置() { return Text(); }
            public static string 纠错系统IOS下载位置2() { return Text(); }
            public static string 纠错系统PC端下载位置() { return Text(); }
            public static string 纠错系统PC端下载位置2() { return Text(); }
            public static string 获取侧边指南内容失败() { return Text(); }
            public static string 试卷巡展工具Android版下载位置() { return Text(); }
            public static string 试卷巡展工具IOS版下载位置() { return Text(); }
            public static string 试卷巡展工具PC版下载位置() { return Text(); }
            public static string 重庆巡展资料位置() { return Text(); }
            public static string 问题PDF箱位置() { return Text(); }
            public static string 问题图片箱位置() { return Text(); }

            private static string Text([CallerMemberName] string aName = null)
            {
                return "{str:" + aName + "}";
            }
        }
    }
}
