/*
 * Seven labelled display formats with implicit values 0 to 6.
 */
using Pro.Common;

namespace Editor.Domain.CommEnum
{
    public enum ESeniorIdea
    {
        [AttachBinderData("凤舞橱窗")]
        Windows,
        [AttachBinderData("凤舞导航")]
        Guides,
        [AttachBinderData("凤舞长子链")]
        Links,
        [AttachBinderData("凤舞列表")]
        Lists,
        /// <summary>
        /// Short sublinks come as separate PC and mobile members, 4 and 5.
        /// </summary>
        [AttachBinderData("凤舞短子链")]
        PCShortSublinks,
        [AttachBinderData("凤舞移动短子链")]
        MobileShortSublinks,
        [AttachBinderData("凤舞短导航")]
        ShortGuides
    }
}
