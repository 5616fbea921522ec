/*
 * Holds two string constants, Version and LastUpdateTime, whose values are the same text as their
 * own names.
 */
using System;

namespace Editor.Domain.EditorUser.TableColumn
{
    public class CDBInfo
    {
        //
        // Summary:
        //     版本号
        public const string Version = "Version";

        //
        // Summary:
        //     更新时间
        public const string LastUpdateTime = "LastUpdateTime";
    }
}
