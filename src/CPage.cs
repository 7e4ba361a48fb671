/*
 * A user control that makes WPF look up its default style by its own type.
 */
using System.Windows;
using System.Windows.Controls;

namespace SolveTra
{
    public class CPage : UserControl
    {
        static CPage()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CPage), new FrameworkPropertyMetadata(typeof(CPage)));
        }
    }
}
