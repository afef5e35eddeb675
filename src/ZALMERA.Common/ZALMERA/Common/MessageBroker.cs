/*
 * Provides a process-wide publish/subscribe channel: a caller sends a named message with an
 * optional payload, and the broker raises one event that every subscriber receives on the sender's
 * thread. Subscribers are added and removed without locks through a compare-and-swap loop on one
 * delegate field. Delivery is synchronous, so SendMessage returns only after the handlers have
 * run.
 */
using System.Threading;

namespace ZALMERA.Common
{
    public class MessageBroker
    {
        private static MessageBroker _instance;
        /// <summary>
        /// Creates the broker on first read. The setter swaps in another instance, after which
        /// subscribers on the old one no longer receive messages sent through Instance.
        /// </summary>
        public static MessageBroker Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MessageBroker();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        public delegate void MessageReceivedEventHandler(object sender, MessageBrokerEventArgs e);

        /// <summary>
        /// Holds the combined invocation list of all subscribers, and is null when nobody is
        /// subscribed.
        /// </summary>
        private MessageReceivedEventHandler MessageReceivedHandler;

        public event MessageReceivedEventHandler MessageReceived
        {
            add
            {
                MessageReceivedEventHandler HandlerCopy;
                MessageReceivedEventHandler OriginalHandler;
                do
                {
                    HandlerCopy = MessageReceivedHandler;
                    OriginalHandler = HandlerCopy;
                    MessageReceivedEventHandler NewHandler = (MessageReceivedEventHandler)System.Delegate.Combine(HandlerCopy, value);
                    HandlerCopy = Interlocked.CompareExchange(ref MessageReceivedHandler, NewHandler, HandlerCopy);
                } while (HandlerCopy != OriginalHandler);
            }
            remove
            {
                MessageReceivedEventHandler HandlerCopy;
                MessageReceivedEventHandler OriginalHandler;
                do
                {
                    HandlerCopy = MessageReceivedHandler;
                    OriginalHandler = HandlerCopy;
                    MessageReceivedEventHandler NewHandler = (MessageReceivedEventHandler)System.Delegate.Remove(HandlerCopy, value);
                    HandlerCopy = Interlocked.CompareExchange(ref MessageReceivedHandler, NewHandler, HandlerCopy);
                } while (HandlerCopy != OriginalHandler);
            }
        }

        /// <summary>
        /// Send message via messagename only
        /// </summary>
        /// <param name="messageName"></param>
        public void SendMessage(string messageName)
        {
            SendMessage(messageName, null);
        }

        /// <summary>
        /// Send Message via Messagename and Payload. When catching re-cast object explicitly
        /// </summary>
        /// <param name="messageName"></param>
        /// <param name="payload"></param>
        public void SendMessage(string messageName, object payload)
        {
            MessageBrokerEventArgs ea = new MessageBrokerEventArgs(messageName, payload);
            RaiseMessageReceived(ea);
        }

        protected void RaiseMessageReceived(MessageBrokerEventArgs e)
        {
            if (MessageReceivedHandler != null)
            {
                // Handlers run in subscription order on the caller's thread. An exception from one
                // stops the rest and reaches the caller of SendMessage.
                MessageReceivedHandler(this, e);
            }
        }
    }
}
