/*
 * Holds the text, icon and button flags that a message box shows, and records which result closed
 * it before closing the attached window.
 */
using SolveTra;
using System.Windows;
using System.Windows.Input;

namespace SolveTra.MessageBox
{
    //消息弹窗，包括图标即消息按钮
    public class MessageBoxControlVm : UIVm
    {
        /// <summary>
        /// All four button flags start set until SetMessage or a binding replaces them.
        /// </summary>
        CUIMessageBoxButtons _buttons = CUIMessageBoxButtons.OK | CUIMessageBoxButtons.Cancel | CUIMessageBoxButtons.Yes | CUIMessageBoxButtons.No;
        public Window? Window { get; set; }
        public CUIMessageBoxResult Result { get; set; }
        public CUIMessageBoxButtons Buttons
        {
            get => _buttons;
            set => this.SetValue(ref _buttons, value);
        }
        CUIMessageBoxIcons _icon;
        string _message;
        public CUIMessageBoxIcons Icon
        {
            get => _icon;
            set => this.SetValue(ref _icon, value);
        }
        public string Message
        {
            get => _message;
            set => this.SetValue(ref _message, value);
        }
        public ICommand CloseCommand { get; }

        public MessageBoxControlVm()
        {
            this.CloseCommand = new UICommand<CUIMessageBoxResult>(Close);
        }
        void Close(CUIMessageBoxResult result)
        {
            // The result is stored before the window closes, so code that runs after the close
            // reads it; with no Window, only the result is stored.
            Result = result;
            Window?.Close();
        }
    }

}
