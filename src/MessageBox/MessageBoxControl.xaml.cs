/*
 * Code-behind for a message box view whose methods all act on the MessageBoxControlVm found in
 * DataContext; if the DataContext is anything else, the setters and BindingWindow do nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace SolveTra.MessageBox
{
    /// <summary>
    /// MessageBoxControl.xaml 的交互逻辑
    /// </summary>
    public partial class MessageBoxControl : UserControl, IMessageBoxControl
    {
        public MessageBoxControl()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 返回VM
        /// </summary>
        public MessageBoxControlVm? Vm => DataContext as MessageBoxControlVm;

        /// <summary>
        /// 绑定窗口
        /// </summary>
        public void BindingWindow(Window window)
        {
            // This must run before the close command is used, because closing goes through the
            // view model's Window.
            if (Vm != null)
            {
                Vm.Window = window;
            }
        }
        /// <summary>
        /// 返回消息框返回状态
        /// </summary>
        public CUIMessageBoxResult GetResult()
        {
            // Without a view model, the result falls back to Cancel.
            return Vm?.Result ?? CUIMessageBoxResult.Cancel;
        }
        /// <summary>
        /// 设置按钮、消息、图标信息
        /// </summary>
        public void SetMessage(string message, CUIMessageBoxButtons buttons, CUIMessageBoxIcons icon)
        {
            if (Vm != null)
            {
                Vm.Message = message;
                Vm.Buttons = buttons;
                Vm.Icon = icon;
            }
        }



    }
}
