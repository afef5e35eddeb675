using System;

namespace ZALMERA.Common
{
    public abstract class AbstractHandler : IHandler
    {
        private IHandler nextHandler;

        public IHandler SetNext(IHandler handler)
        {
            nextHandler = handler;
            return handler;
        }

        public virtual T Handle<T>(object request)
        {
            if (nextHandler != null)
                return (T)Convert.ChangeType(nextHandler.Handle<T>(request), typeof(T));

            return default;
        }
    }
}
