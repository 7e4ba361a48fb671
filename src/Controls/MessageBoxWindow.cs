using System.Windows;
using System.Windows.Controls;

namespace SolveTra.Controls
{
    /// <summary>
    /// Default message box window: hosts the message control as its content and holds the result.
    /// </summary>
    public class MessageBoxWindow : Window, IMessageBoxWindow
    {
        /// <summary>
        /// The result chosen in the box.
        /// </summary>
        public CUIMessageBoxResult ResultEx { get; set; }

        /// <summary>
        /// Makes the given control the window's content.
        /// </summary>
        public void SetMessageContent(UserControl content)
        {
            Content = content;
        }
    }
}
