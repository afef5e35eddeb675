// Stand-in for Ninject's fluent binding syntax and activation context (the Ninject library is
// not served here): To, ToMethod and InSingletonScope.
using Ninject.Activation;

namespace Ninject.Activation
{
    /// <summary>The request a ToMethod factory is called for.</summary>
    public interface IContext
    {
    }
}

namespace Ninject.Syntax
{
    public interface IBindingToSyntax<T>
    {
        IBindingInSyntax<T> To<TImplementation>() where TImplementation : T;

        IBindingInSyntax<T> ToMethod(Func<IContext, T> method);
    }

    public interface IBindingInSyntax<T>
    {
        void InSingletonScope();
    }
}
