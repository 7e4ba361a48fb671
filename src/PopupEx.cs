/*
 * A popup that marks a preview mouse-down as handled when the popup itself is the event's source.
 */
using System.Windows.Input;
using System.Windows.Controls.Primitives;

namespace SolveTra
{
    public class PopupEx : Popup
    {
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            if (e.Source == this)
            {
                e.Handled = true;
            }
        }
    }
}
