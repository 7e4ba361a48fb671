using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SolveTra;
/// <summary>
/// Handlers are kept in a ConditionalWeakTable keyed by recipient, so a recipient's list goes away
/// once nothing else references the recipient. The table does not keep a key alive even though its
/// entries point back to that recipient.
/// </summary>
public class WeakReferenceMessenger : IMessenger
{
    //因为设计原因“recipient”用来判断是谁触发的消息，“message”用来传递一个对象从消息触发源到消息注册源，
    private readonly ConditionalWeakTable<object, IList<RecipientHandler>> _recipientHandlers = new ConditionalWeakTable<object, IList<RecipientHandler>>();
    /// <summary>
    /// Used by the overloads that take no token. Any token equal to this string reaches the same
    /// handlers.
    /// </summary>
    private readonly string _defaultToken = "DefaultToken";
    /// <summary>
    /// Shared key for Register and Send calls that take no recipient, so all of those handlers live
    /// in one list.
    /// </summary>
    private readonly object _globalRecipient = new();
    /// <summary>
    /// When false, argument errors and other failures in Register, Send and Unregister are
    /// swallowed silently.
    /// </summary>
    public bool ThrowException { get; set; } = false;
    private class RecipientHandler
    {
        public object Recipient;
        public object Token;
        public Delegate Handler;

        public void Invoke<TMessage>(TMessage message)
        {
            // DynamicInvoke passes the recipient first and the message second. It wraps any
            // exception the handler throws in a TargetInvocationException.
            Handler?.DynamicInvoke([Recipient, message]);
        }
    }
    private IList<RecipientHandler> GetRecipientHandlerList<TRecipient>(TRecipient recipient)
    {
        // Creates and stores an empty list on first use, so even a plain lookup adds an entry.
        return _recipientHandlers.GetValue(recipient, k => new List<RecipientHandler>());
    }
    public void Register<TMessage>(MesseageHandler<object, TMessage> handler)
    {
        Register(_globalRecipient, handler);
    }
    public void Register<TRecipient, TMessage>(TRecipient recipient, MesseageHandler<TRecipient, TMessage> handler)
    {
        Register(recipient, _defaultToken, handler);
    }
    public void Register<TRecipient, TToken, TMessage>(TRecipient recipient, TToken token, MesseageHandler<TRecipient, TMessage> handler)
    {
        try
        {
            if (recipient == null)
                throw new ArgumentNullException(nameof(recipient));
            if (token == null)
                throw new ArgumentNullException(nameof(token));
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));

            IList<RecipientHandler> recipientHandlerList = GetRecipientHandlerList(recipient);
            // Delegates compare equal by target and method, so registering the same handler again
            // for the same token is ignored.
            var existedHandler = recipientHandlerList.FirstOrDefault(p => recipient.Equals(p.Recipient) && token.Equals(p.Token) && handler.Equals(p.Handler));
            if (existedHandler == null)
            {
                recipientHandlerList.Add(new RecipientHandler() { Recipient = recipient, Token = token, Handler = handler });
            }
        }
        catch when (!ThrowException) { }
    }
    public void Send<TMessage>(TMessage message)
    {
        Send(_globalRecipient, message);
    }

    /// <summary>
    /// Send a specific message to the target recipient.
    /// </summary>
    /// <typeparam name="TRecipient">The type of the recipient receiving the message.</typeparam>
    /// <typeparam name="TToken">The type of the token used to specify the target handler.</typeparam>
    /// <typeparam name="TMessage">The type of the message to send.</typeparam>
    /// <param name="recipient">The message recipient.</param>
    /// <param name="token">A token used to specify the target handler.</param>
    /// <param name="message">The message to send.</param>
    public void Send<TRecipient, TToken, TMessage>(TRecipient recipient, TToken token, TMessage message)
    {
        try
        {
            if (recipient == null)
                throw new ArgumentNullException(nameof(recipient));
            if (token == null)
                throw new ArgumentNullException(nameof(token));
            if (message == null)
                throw new ArgumentNullException(nameof(message));

            // A handler runs only when the token matches and its parameter types are exactly
            // TRecipient and TMessage. A handler typed for a base class or interface of the
            // message is skipped. The matches are copied to an array, so a handler may register or
            // unregister while the message is sent.
            IEnumerable<RecipientHandler> recipientHandlerList = GetRecipientHandlerList(recipient).Where(p => 
            {
                if (!token.Equals(p.Token)) return false;
                var @params = p.Handler.Method.GetParameters();
                return @params[0].ParameterType == typeof(TRecipient) && @params[1].ParameterType == typeof(TMessage);
            }).ToArray();

            foreach (var item in recipientHandlerList)
            {
                try
                {
                    // Each handler's exception is swallowed here whatever ThrowException says, so
                    // one failing handler does not stop the rest.
                    item.Invoke(message);
                }
                catch
                {
                }
            }

        }
        catch when (!ThrowException) { }
    }
    /// <summary>
    /// Send a specific message to the target recipient.
    /// </summary>
    /// <typeparam name="TRecipient">The type of the recipient receiving the message.</typeparam>
    /// <typeparam name="TMessage">The type of the message to send.</typeparam>
    /// <param name="recipient">The message recipient.</param>
    /// <param name="message">The message to send.</param>
    public void Send<TRecipient, TMessage>(TRecipient recipient, TMessage message)
    {
        Send(recipient, _defaultToken, message);
    }

    /// <summary>
    /// Unregisters a messenger recipient used with tokens for a given token.
    /// </summary>
    /// <typeparam name="TRecipient">The type of the recipient unregistering from the messenger.</typeparam>
    /// <typeparam name="TToken">The type of the token used with the target recipient.</typeparam>
    /// <typeparam name="TMessage">The type of the message that the recipient unregisters from.</typeparam>
    /// <param name="recipient">The recipient that unregisters from the messenger.</param>
    /// <param name="token">The token used with the target recipient.</param>
    /// <param name="handler">The handler that is to be unregistered.</param>
    public void Unregister<TRecipient, TToken, TMessage>(TRecipient recipient, TToken token, MesseageHandler<TRecipient, TMessage> handler)
    {

        try
        {
            if (recipient == null)
                throw new ArgumentNullException(nameof(recipient));
            if (token == null)
                throw new ArgumentNullException(nameof(token));
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            IList<RecipientHandler> recipientHandlerList = GetRecipientHandlerList(recipient);
            var existedHandler = recipientHandlerList.FirstOrDefault(p => recipient.Equals(p.Recipient) && token.Equals(p.Token) && handler.Equals(p.Handler));
            if (existedHandler != null)
            {
                // Register keeps no duplicates, so removing the first match removes the only one.
                recipientHandlerList.Remove(existedHandler);
            }
            // Drops the table entry once the list is empty, including a list the lookup above has
            // just created.
            if (recipientHandlerList.Count == 0)
            {
                _recipientHandlers.Remove(recipient);
            }
        }
        catch when (!ThrowException) { }
    }
    /// <summary>
    /// Unregister all matched registered handlers to the target recipient.
    /// </summary>
    /// <typeparam name="TRecipient">The type of the recipient which unregisters the message.</typeparam>
    /// <typeparam name="TToken">The type of the target token which unregisters the message.</typeparam>
    /// <param name="recipient">The recipient which unregisters the message.</param>
    /// <param name="token">The designated token which the recipient registers.</param>
    public void Unregister<TRecipient, TToken>(TRecipient recipient, TToken token)
    {
        try
        {
            if (recipient == null)
                throw new ArgumentNullException(nameof(recipient));
            if (token == null)
                throw new ArgumentNullException(nameof(token));

            IList<RecipientHandler> recipientHandlerList = GetRecipientHandlerList(recipient);
            // Copied to an array before removing, because a List cannot change while it is being
            // enumerated.
            var tokenHandlers = recipientHandlerList.Where(p => recipient.Equals(p.Recipient) && token.Equals(p.Token)).ToArray();
            if (tokenHandlers.Length > 0)
            {
                foreach (var handler in tokenHandlers)
                {
                    recipientHandlerList.Remove(handler);
                }
            }
            if (recipientHandlerList.Count == 0)
            {
                _recipientHandlers.Remove(recipient);
            }
        }
        catch when (!ThrowException) { }

    }

    /// <summary>
    /// Unregisters a messenger recipient for all matched recipients.
    /// If already unregistered before, no operation will be triggered.
    /// </summary>
    /// <typeparam name="TRecipient">The type of the recipient unregistering from the messenger.</typeparam>
    /// <param name="recipient">The recipient that unregisters from the messenger.</param>
    public void Unregister<TRecipient>(TRecipient recipient)
    {
        try
        {
            if (recipient == null)
                throw new ArgumentNullException(nameof(recipient));
            // Removes every handler of the recipient for all tokens. A recipient with no entry is
            // a no-op.
            _recipientHandlers.Remove(recipient);
        }
        catch when (!ThrowException) { }

    }
}
