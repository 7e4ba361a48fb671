/*
 * A messenger contract. Handlers are registered for a message type, either alone, with a
 * recipient, or with a recipient and a token. The matching Send overloads deliver a message to
 * them. Each handler is called with the recipient and the message. Unregister removes handlers at
 * three levels of detail: a specific handler, all of a recipient's handlers under one token, or
 * all of a recipient's handlers.
 */
using System.Windows;

namespace SolveTra
{
    /// <summary>
    /// 信使处理事件
    /// </summary>
    public delegate void MesseageHandler<TRecipient, TMessage>(TRecipient recipient, TMessage message);

    /// <summary>
    /// 信使
    /// </summary>
    public interface IMessenger
    {
        bool ThrowException { get; }

        void Register<TMessage>(MesseageHandler<object, TMessage> handler);

        void Register<TRecipient, TMessage>(TRecipient recipient, MesseageHandler<TRecipient, TMessage> handler);

        void Register<TRecipient, TToken, TMessage>(TRecipient recipient, TToken token, MesseageHandler<TRecipient, TMessage> handler);

        void Send<TMessage>(TMessage message);

        void Send<TRecipient, TToken, TMessage>(TRecipient recipient, TToken token, TMessage message);

        void Send<TRecipient, TMessage>(TRecipient recipient, TMessage message);

        void Unregister<TRecipient, TToken, TMessage>(TRecipient recipient, TToken token, MesseageHandler<TRecipient, TMessage> handler);

        void Unregister<TRecipient, TToken>(TRecipient recipient, TToken token);

        void Unregister<TRecipient>(TRecipient recipient);
    }
}
