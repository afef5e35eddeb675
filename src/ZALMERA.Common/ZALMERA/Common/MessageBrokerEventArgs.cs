/*
 * Carries one broker message: the name that handlers compare, and an untyped payload. The payload
 * is null when sent by the name-only SendMessage, and the receiver must cast it back.
 */
using System;

namespace ZALMERA.Common
{
    public class MessageBrokerEventArgs : EventArgs
    {
        private string _messageName;
        private object _messagePayload;

        public MessageBrokerEventArgs() { }
        public MessageBrokerEventArgs(string messageName, object payload)
        {
            MessageName = messageName;
            MessagePayload = payload;
        }
        public string MessageName { get => _messageName; set => _messageName = value; }
        public object MessagePayload { get => _messagePayload; set => _messagePayload = value; }
    }
}
