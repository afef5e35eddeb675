// Stand-in for Ninject's ActivationException (the Ninject library is not served here): raised
// when the stand-in kernel cannot resolve a request.
namespace Ninject
{
    public class ActivationException : Exception
    {
        public ActivationException(string message)
            : base(message)
        {
        }
    }
}
