/*
 * Contract for a message box window: it hosts content and stores a result.
 */
using System.Windows.Controls;

namespace SolveTra
{
    public interface IMessageBoxWindow
    {
        void SetMessageContent(UserControl content);
        CUIMessageBoxResult ResultEx { get; set; }
    }
}
