/*
 * A content control with three dependency properties for its style to bind to: a LoadingStyle
 * selector, a brush and a color. LoadingStyle starts at Style0, BrushA at null and ColorA at
 * transparent. The static constructor makes WPF look up this control's template by its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SolveTra
{
    public class LoadingControl : ContentControl
    {
        public static readonly DependencyProperty LoadingStyleProperty = DependencyProperty.Register("LoadingStyle", typeof(LoadingStyle), typeof(LoadingControl), new PropertyMetadata(LoadingStyle.Style0));
        public static readonly DependencyProperty BrushAProperty = DependencyProperty.Register("BrushA", typeof(Brush), typeof(LoadingControl), new PropertyMetadata(null));
        public static readonly DependencyProperty ColorAProperty = DependencyProperty.Register("ColorA", typeof(Color), typeof(LoadingControl), new PropertyMetadata(Colors.Transparent));

        public LoadingStyle LoadingStyle
        {
            get { return (LoadingStyle)GetValue(LoadingStyleProperty); }
            set { SetValue(LoadingStyleProperty, value); }
        }

        public Brush BrushA
        {
            get { return (Brush)GetValue(BrushAProperty); }
            set { SetValue(BrushAProperty, value); }
        }

        public Color ColorA
        {
            get { return (Color)GetValue(ColorAProperty); }
            set { SetValue(ColorAProperty, value); }
        }

        /// <summary>
        /// Without this override the control would use the ContentControl default style and ignore
        /// a theme style keyed to LoadingControl.
        /// </summary>
        static LoadingControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LoadingControl), new FrameworkPropertyMetadata(typeof(LoadingControl)));
        }
    }
}
