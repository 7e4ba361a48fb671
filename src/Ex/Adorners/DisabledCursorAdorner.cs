/*
 * Puts a transparent border over the adorned element so that it can show a cursor while the
 * element is disabled. The constructor subscribes to the element's enabled and visible changes. It
 * builds a one-child visual collection holding the border. Both handlers use one rule: the border
 * is visible only when the element is disabled and visible. When the enabled state changes, the
 * handler also reloads the cursor from CUI.GetDisabledCursor.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace SolveTra.Ex.Adorners
{
    public class DisabledCursorAdorner : Adorner
    {
        private readonly VisualCollection _collection;
        private Border _border;

        /// <summary>
        /// WPF renders and hit-tests an adorner's children only through these two overrides, so the
        /// border must sit in the collection.
        /// </summary>
        protected override int VisualChildrenCount => _collection.Count;

        protected override Visual GetVisualChild(int index) => _collection[index];

        public DisabledCursorAdorner(FrameworkElement adornedElement) : base(adornedElement)
        {
            adornedElement.IsEnabledChanged += AdornedElement_IsEnabledChanged;
            adornedElement.IsVisibleChanged += AdornedElement_IsVisibleChanged;
            _collection = new VisualCollection(this);
            _border = new Border
            {
                Background = Brushes.Transparent,
                Cursor = System.Windows.Input.Cursors.None
            };
            _collection.Add(_border);
            // The same starting state as the handlers: the border shows only when the element is
            // both disabled and visible.
            _border.Visibility = AdornedElement.IsEnabled || !AdornedElement.IsVisible ? Visibility.Collapsed : Visibility.Visible;
            _border.Cursor = CUI.GetDisabledCursor(AdornedElement as FrameworkElement);
            // Copied once here. Later changes to this property on the element do not reach the
            // border.
            _border.SetValue(CUI.IsHitTestVisibleInCaptionProperty, adornedElement.GetValue(CUI.IsHitTestVisibleInCaptionProperty));
        }
        ~DisabledCursorAdorner()
        {
            if (AdornedElement != null)
            {
                AdornedElement.IsEnabledChanged -= AdornedElement_IsEnabledChanged;
            }
        }

        /// <summary>
        /// This cursor lasts only until the next enabled change, because the handler below then
        /// resets it from CUI.GetDisabledCursor.
        /// </summary>
        public void SetDisaabledCursor(System.Windows.Input.Cursor cursor)
        {
            _border.Cursor = cursor;
        }

        private void AdornedElement_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _border.Visibility = AdornedElement.IsEnabled || !AdornedElement.IsVisible ? Visibility.Collapsed : Visibility.Visible;
            _border.Cursor = CUI.GetDisabledCursor(AdornedElement as FrameworkElement);
            _border.IsHitTestVisible = !AdornedElement.IsEnabled;
        }
        /// <summary>
        /// Only visibility is updated here. The cursor keeps whatever value it was last given.
        /// </summary>
        private void AdornedElement_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            _border.Visibility = AdornedElement.IsEnabled || !AdornedElement.IsVisible ? Visibility.Collapsed : Visibility.Visible;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            // Arranging the border to the full finalSize makes it cover the whole adorned area, so
            // the cursor shows anywhere over the element.
            _border.Arrange(new Rect(finalSize));
            return base.ArrangeOverride(finalSize);
        }
    }
}
