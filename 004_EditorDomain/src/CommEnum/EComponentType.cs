/*
 * Component categories 1 to 6, labelled text, picture, sub-link, app, product and lead; names
 * differ from labels.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    public enum EComponentType
    {
        [AttachBinderData("文本类")] association = 1,

        [AttachBinderData("图片类")] picture = 2,

        [AttachBinderData("子链类")] link = 3,

        [AttachBinderData("App类")] app = 4,

        [AttachBinderData("商品类")] product = 5,

        [AttachBinderData("线索类")] button = 6
    }
}
