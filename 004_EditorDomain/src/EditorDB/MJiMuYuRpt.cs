using Editor.Domain.EditorDB;
using Editor.Domain.EditorDB.TableColumn;
using System.ComponentModel;

namespace Editor.Domain.EditorDB
{
    /// <summary>
    /// J集木鱼数据表
    /// </summary>
    public class MJiMuYuRpt : JW_JiMuYuRpt
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public MJiMuYuRpt() : base()
        {

        }
    }
}
