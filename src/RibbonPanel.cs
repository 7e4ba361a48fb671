/*
 * An items control that holds one style per kind of ribbon element. The element classes find this
 * panel as an ancestor and bind their Style to the matching property. Setting a style here
 * restyles every element of that kind inside the panel. The static constructor makes WPF look up
 * the panel's own default style by its type.
 */
using System.Windows;
using System.Windows.Controls;

namespace SolveTra
{
    /// <summary>
    /// These attributes tell design tools which control type each style property targets.
    /// ToggleButtonStyle names the ToggleButton base so that it can apply to both
    /// RibbonToggleButton and RibbonRadioButton.
    /// </summary>
    [StyleTypedProperty(Property = "ButtonStyle", StyleTargetType = typeof(RibbonButton))]
    [StyleTypedProperty(Property = "ToggleButtonStyle", StyleTargetType = typeof(System.Windows.Controls.Primitives.ToggleButton))]
    [StyleTypedProperty(Property = "TextBoxStyle", StyleTargetType = typeof(RibbonTextBox))]
    [StyleTypedProperty(Property = "ComboBoxStyle", StyleTargetType = typeof(RibbonComboBox))]
    [StyleTypedProperty(Property = "LabelStyle", StyleTargetType = typeof(RibbonLabel))]
    [StyleTypedProperty(Property = "DividerStyle", StyleTargetType = typeof(DividerLine))]
    public class RibbonPanel : ItemsControl
    {
        /// <summary>
        /// Every style here starts as null, so an element bound to an unset property gets null
        /// through its binding.
        /// </summary>
        public static readonly DependencyProperty ToggleButtonStyleProperty = DependencyProperty.Register("ToggleButtonStyle", typeof(Style), typeof(RibbonPanel), new PropertyMetadata(null));

        public static readonly DependencyProperty ButtonStyleProperty = DependencyProperty.Register("ButtonStyle", typeof(Style), typeof(RibbonPanel), new PropertyMetadata(null));

        public static readonly DependencyProperty TextBoxStyleProperty = DependencyProperty.Register("TextBoxStyle", typeof(Style), typeof(RibbonPanel), new PropertyMetadata(null));

        public static readonly DependencyProperty ComboBoxStyleProperty = DependencyProperty.Register("ComboBoxStyle", typeof(Style), typeof(RibbonPanel), new PropertyMetadata(null));

        public static readonly DependencyProperty LabelStyleProperty = DependencyProperty.Register("LabelStyle", typeof(Style), typeof(RibbonPanel), new PropertyMetadata(null));

        /// <summary>
        /// DividerLine derives from Border, so setters in this style can only use Border and
        /// FrameworkElement properties.
        /// </summary>
        public static readonly DependencyProperty DividerStyleProperty = DependencyProperty.Register("DividerStyle", typeof(Style), typeof(RibbonPanel), new PropertyMetadata(null));

        public Style ToggleButtonStyle
        {
            get { return (Style)GetValue(ToggleButtonStyleProperty); }
            set { SetValue(ToggleButtonStyleProperty, value); }
        }

        public Style ButtonStyle
        {
            get { return (Style)GetValue(ButtonStyleProperty); }
            set { SetValue(ButtonStyleProperty, value); }
        }

        public Style TextBoxStyle
        {
            get { return (Style)GetValue(TextBoxStyleProperty); }
            set { SetValue(TextBoxStyleProperty, value); }
        }

        public Style ComboBoxStyle
        {
            get { return (Style)GetValue(ComboBoxStyleProperty); }
            set { SetValue(ComboBoxStyleProperty, value); }
        }

        public Style LabelStyle
        {
            get { return (Style)GetValue(LabelStyleProperty); }
            set { SetValue(LabelStyleProperty, value); }
        }

        public Style DividerStyle
        {
            get { return (Style)GetValue(DividerStyleProperty); }
            set { SetValue(DividerStyleProperty, value); }
        }

        /// <summary>
        /// Without this override the panel would use the ItemsControl default style and ignore a
        /// theme style keyed to RibbonPanel.
        /// </summary>
        static RibbonPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(RibbonPanel), new FrameworkPropertyMetadata(typeof(RibbonPanel)));
        }
    }
}
