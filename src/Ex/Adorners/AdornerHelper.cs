using System.Linq;
using System.Windows;
using System.Windows.Documents;

namespace SolveTra.Ex.Adorners
{
    /// <summary>
    /// Finds and adds adorners on an element's AdornerLayer.
    /// </summary>
    public static class AdornerHelper
    {
        /// <summary>
        /// Finds the first adorner of type T on the element; false when the element has no layer
        /// or no such adorner.
        /// </summary>
        public static bool TryGetAdorner<T>(UIElement element, out T adorner) where T : Adorner
        {
            adorner = AdornerLayer.GetAdornerLayer(element)?.GetAdorners(element)?.OfType<T>().FirstOrDefault()!;
            return adorner != null;
        }

        /// <summary>
        /// Adds the adorner to the element's layer; false when the element has no layer.
        /// </summary>
        public static bool TryAddAdorner(UIElement element, Adorner adorner)
        {
            var layer = AdornerLayer.GetAdornerLayer(element);
            if (layer == null)
            {
                return false;
            }
            layer.Add(adorner);
            return true;
        }
    }
}
