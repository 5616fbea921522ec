using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;

namespace Pro.EditorQH360Enterprise.Manager
{
    /// <summary>
    /// 新功能标记: the "new" marks shown over buttons; a mark that was seen is taken away and
    /// remembered by its key.
    /// </summary>
    public class AdornerManager
    {
        public static HashSet<string> SeenKeys { get; } = new HashSet<string>();

        public static void HideNewAdorner(string aKey, UIElement aElement)
        {
            SeenKeys.Add(aKey);
            AdornerLayer layer = AdornerLayer.GetAdornerLayer(aElement);
            Adorner[] adorners = layer == null ? null : layer.GetAdorners(aElement);
            if (adorners == null) return;
            foreach (Adorner item in adorners)
            {
                layer.Remove(item);
            }
        }
    }
}
