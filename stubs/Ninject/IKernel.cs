// Stand-in for Ninject's kernel interface (the Ninject dependency-injection library is not
// served here). Only the members the program calls: Bind, Get and TryGet.
using Ninject.Parameters;
using Ninject.Syntax;

namespace Ninject
{
    public interface IKernel
    {
        /// <summary>Starts a binding of the service type T; the returned syntax names its target.</summary>
        IBindingToSyntax<T> Bind<T>();

        /// <summary>
        /// Resolves T; the constructor arguments apply to this request's own constructor only.
        /// Throws ActivationException when T has no binding and is not a concrete class.
        /// </summary>
        T Get<T>(params IParameter[] parameters);

        /// <summary>Like Get, but returns null when T has no binding and is not a concrete class.</summary>
        T TryGet<T>(params IParameter[] parameters);
    }
}
