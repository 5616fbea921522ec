/*
 * Groups batch sizes for each upload operation, with adds, updates and deletes sized separately
 * per object type, plus one call-rate limit. All fields are public ints with defaults from their
 * initializers, and nothing here enforces bounds or rejects zero.
 */
using Pro.Common;
using System.Xml.Serialization;

namespace Editor.Domain.Setting
{
    public class UploadSetting
    {
        public int GroupAddCount = 80;   //添加推广组每次数量
        public int GroupUpdateCount = 80;  //更新推广组每次数量
        public int KeywordAddCount = 400;  //添加关键词每次数量
        public int KeywordUpdateCount = 400;  //更新关键词每次数量
        public int KeywordDeleteCount = 1000;  //删除关键词每次数量
        public int IdeaAddCount = 200;  //添加创意每次数量
        public int IdeaUpdateCount = 200;  //更新创意每次数量
        public int IdeaDeleteCount = 1000;  //删除创意每次数量
        public int SublinkAddCount = 400;  //添加sublink每次数量
        public int SublinkUpdateCount = 400;  //更新sublink每次数量
        public int SublinkDeleteCount = 1000;  //删除sublink每次数量
        public int PhoneAddCount = 80;  //添加手机每次数量
        public int PhoneUpdateCount = 400;  //更新手机每次数量
        public int PhoneDeleteCount = 1000;  //删除手机每次数量
        public int FengWuUpdateCount = 160; //更新风镜每次数量
        public int FengWuDeleteCount = 300;  //删除风镜每次数量
        public int TemplateDeleteCount = 1000;  //删除模板每次数量
        /// <summary>
        /// Unlike the other fields, this is a number of calls per minute rather than an item count
        /// per request.
        /// </summary>
        public int APICount = 5;  //每分钟调用接口次数
        public int TemplateAddCount = 200;  //添加模板每次数量
        public int TemplateUpdateCount = 200;  //更新模板每次数量
    }
}
