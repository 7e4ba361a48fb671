/*
 * Standard controls, each binding its Style one way to a matching style property on the nearest
 * RibbonPanel ancestor. Setting a style once on the panel therefore restyles every element of that
 * kind inside it. RibbonToggleButton and RibbonRadioButton both read ToggleButtonStyle.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows;
using System.Windows.Data;
namespace SolveTra
{
    public class DividerLine : Border
    {
        public DividerLine()
        {
            // Because the binding is OneWay and searches ancestors, a later change to the panel's
            // DividerStyle reaches this line, but a Style set directly on the line never flows
            // back to the panel.
            SetBinding(StyleProperty, new Binding("DividerStyle") { Mode = BindingMode.OneWay, RelativeSource = new RelativeSource { AncestorType = typeof(RibbonPanel) } });
        }
    }

    public class RibbonButton : Button
    {
        public RibbonButton()
        {
            SetBinding(StyleProperty, new Binding("ButtonStyle") { Mode = BindingMode.OneWay, RelativeSource = new RelativeSource { AncestorType = typeof(RibbonPanel) } });
        }
    }

    public class RibbonToggleButton : ToggleButton
    {
        public RibbonToggleButton()
        {
            SetBinding(StyleProperty, new Binding("ToggleButtonStyle") { Mode = BindingMode.OneWay, RelativeSource = new RelativeSource { AncestorType = typeof(RibbonPanel) } });
        }
    }

    public class RibbonRadioButton : RadioButton
    {
        public RibbonRadioButton()
        {
            // This shares ToggleButtonStyle with RibbonToggleButton. RadioButton derives from
            // ToggleButton, and the panel's attribute targets ToggleButton, so one style can fit
            // both.
            SetBinding(StyleProperty, new Binding("ToggleButtonStyle") { Mode = BindingMode.OneWay, RelativeSource = new RelativeSource { AncestorType = typeof(RibbonPanel) } });
        }
    }

    public class RibbonComboBox : ComboBox
    {
        public RibbonComboBox()
        {
            SetBinding(StyleProperty, new Binding("ComboBoxStyle") { Mode = BindingMode.OneWay, RelativeSource = new RelativeSource { AncestorType = typeof(RibbonPanel) } });
        }
    }

    public class RibbonTextBox : TextBox
    {
        public RibbonTextBox()
        {
            SetBinding(StyleProperty, new Binding("TextBoxStyle") { Mode = BindingMode.OneWay, RelativeSource = new RelativeSource { AncestorType = typeof(RibbonPanel) } });
        }
    }

    public class RibbonLabel : Label
    {
        public RibbonLabel()
        {
            SetBinding(StyleProperty, new Binding("LabelStyle") { Mode = BindingMode.OneWay, RelativeSource = new RelativeSource { AncestorType = typeof(RibbonPanel) } });
        }
    }
}
