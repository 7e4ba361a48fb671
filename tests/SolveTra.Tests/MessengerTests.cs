/*
 * Exercises the messenger's rules for registering and delivering messages: the shared default
 * instance, filtering by token, each Unregister overload, duplicate registrations, handler
 * exceptions, handlers that unregister during a send, and null checks. Apart from the first test,
 * each test builds its own WeakReferenceMessenger, so registrations don't carry from one test to
 * another. Handlers record their calls in local lists or counters, which the assertions then
 * compare.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace SolveTra.Tests
{
    public class MessengerTests
    {
        private class Recipient
        {
        }

        private class PingMessage
        {
        }

        [Fact]
        public void DefaultMessengerDeliversASentMessageToItsHandler()
        {
            var message = new PingMessage();
            PingMessage? received = null;
            // Registered with no recipient and no token; the test expects a plain Send of the same
            // message type to reach it.
            MesseageHandler<object, PingMessage> handler = (r, m) => received = m;
            Messenger.Default.Register(handler);

            Messenger.Default.Send(message);

            Assert.Same(message, received);
        }

        [Fact]
        public void TokenSendReachesOnlyHandlersOfThatTokenWithExactParameterTypes()
        {
            var messenger = new WeakReferenceMessenger();
            var recipient = new Recipient();
            var received = new List<string>();
            messenger.Register<Recipient, string, string>(recipient, "a", (r, m) => received.Add("a:" + m));
            messenger.Register<Recipient, string, string>(recipient, "b", (r, m) => received.Add("b:" + m));

            // Only this send matches the registration's token and its exact recipient and message
            // types. Widening the message to object, typing the recipient as object, or using
            // token "c" must reach neither handler, so received ends with a single entry.
            messenger.Send(recipient, "a", "exact");
            messenger.Send<Recipient, string, object>(recipient, "a", "message as object");
            messenger.Send<object, string, string>(recipient, "a", "recipient as object");
            messenger.Send(recipient, "c", "other token");

            Assert.Equal(new[] { "a:exact" }, received);
        }

        [Fact]
        public void EachUnregisterOverloadStopsDelivery()
        {
            var messenger = new WeakReferenceMessenger();
            var recipient = new Recipient();
            int count = 0;
            MesseageHandler<Recipient, string> handler = (r, m) => count++;

            // Each block registers the handler and then removes it with a different Unregister
            // overload: by recipient, token and handler; by recipient and token; then by recipient
            // alone. The count must stay 0 through all three sends.
            messenger.Register(recipient, "t", handler);
            messenger.Unregister(recipient, "t", handler);
            messenger.Send(recipient, "t", "m");

            messenger.Register(recipient, "t", handler);
            messenger.Unregister(recipient, "t");
            messenger.Send(recipient, "t", "m");

            messenger.Register(recipient, handler);
            messenger.Unregister(recipient);
            messenger.Send(recipient, "m");
            Assert.Equal(0, count);

            // Registering again after Unregister(recipient) must still work, so removal doesn't
            // block later registrations and count reaches 1.
            messenger.Register(recipient, handler);
            messenger.Send(recipient, "m");
            Assert.Equal(1, count);
        }

        [Fact]
        public void SameHandlerRegisteredTwiceRunsOnce()
        {
            var messenger = new WeakReferenceMessenger();
            int count = 0;
            MesseageHandler<object, int> handler = (r, m) => count++;
            // The second Register of the same delegate instance must not add a second entry, so
            // one Send increments count once.
            messenger.Register(handler);
            messenger.Register(handler);

            messenger.Send(1);

            Assert.Equal(1, count);
        }

        [Fact]
        public void ThrowingHandlerDoesNotStopTheNext()
        {
            // Even with ThrowException set, the test expects the second handler to run after the
            // first one throws, and Send must not pass the exception up to the test.
            var messenger = new WeakReferenceMessenger { ThrowException = true };
            bool secondRan = false;
            MesseageHandler<object, int> throwing = (r, m) => throw new InvalidOperationException();
            MesseageHandler<object, int> second = (r, m) => secondRan = true;
            messenger.Register(throwing);
            messenger.Register(second);

            messenger.Send(1);

            Assert.True(secondRan);
        }

        [Fact]
        public void HandlerThatUnregistersItselfDoesNotStopTheNext()
        {
            var messenger = new WeakReferenceMessenger();
            var recipient = new Recipient();
            var received = new List<string>();
            MesseageHandler<Recipient, string>? once = null;
            // The handler removes itself on its first call, while the send is still going through
            // the handlers. The next handler must still get message 1, and the second send reaches
            // only "always".
            once = (r, m) =>
            {
                received.Add("once:" + m);
                messenger.Unregister(r, "t", once!);
            };
            messenger.Register(recipient, "t", once);
            messenger.Register<Recipient, string, string>(recipient, "t", (r, m) => received.Add("always:" + m));

            messenger.Send(recipient, "t", "1");
            messenger.Send(recipient, "t", "2");

            Assert.Equal(new[] { "once:1", "always:1", "always:2" }, received);
        }

        [Fact]
        public void NullArgumentThrowsOnlyWhenThrowExceptionIsSet()
        {
            // Without ThrowException, a null recipient or token is silently ignored; with it set,
            // the same three calls must throw ArgumentNullException.
            var silent = new WeakReferenceMessenger();
            silent.Register<Recipient, string>(null!, (r, m) => { });
            silent.Send<Recipient, string, string>(new Recipient(), null!, "m");
            silent.Unregister<Recipient>(null!);

            var throwing = new WeakReferenceMessenger { ThrowException = true };
            Assert.Throws<ArgumentNullException>(() => throwing.Register<Recipient, string>(null!, (r, m) => { }));
            Assert.Throws<ArgumentNullException>(() => throwing.Send<Recipient, string, string>(new Recipient(), null!, "m"));
            Assert.Throws<ArgumentNullException>(() => throwing.Unregister<Recipient>(null!));
        }
    }
}
