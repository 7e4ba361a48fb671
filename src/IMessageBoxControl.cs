/*
 * Contract for message box content: it takes the message, buttons and icon, and reports the
 * result.
 */
using System.Windows;

namespace SolveTra
{
    public interface IMessageBoxControl
    {
        void SetMessage(string message, CUIMessageBoxButtons buttons, CUIMessageBoxIcons icon);
        CUIMessageBoxResult GetResult();
        void BindingWindow(Window window);
    }
}
