// Stand-in for Ninject's StandardKernel (the Ninject library is not served here). A small
// working container: a service resolves through its binding (a type, or a factory method), in
// transient scope unless bound in singleton scope; an unbound concrete class binds to itself.
// A type is built through its greediest public constructor whose arguments can all be made.
using System.Reflection;
using Ninject.Activation;
using Ninject.Parameters;
using Ninject.Syntax;

namespace Ninject
{
    public class StandardKernel : IKernel
    {
        private readonly Dictionary<Type, List<Binding>> bindings = new();

        public IBindingToSyntax<T> Bind<T>()
        {
            var binding = new Binding(typeof(T));
            lock (bindings)
            {
                if (!bindings.TryGetValue(typeof(T), out var serviceBindings))
                {
                    serviceBindings = new List<Binding>();
                    bindings.Add(typeof(T), serviceBindings);
                }
                serviceBindings.Add(binding);
            }
            return new BindingSyntax<T>(binding);
        }

        public T Get<T>(params IParameter[] parameters)
        {
            return (T)Resolve(typeof(T), parameters);
        }

        public T TryGet<T>(params IParameter[] parameters)
        {
            return CanResolve(typeof(T)) ? Get<T>(parameters) : default;
        }

        private Binding[] GetBindings(Type service)
        {
            lock (bindings)
            {
                return bindings.TryGetValue(service, out var serviceBindings) ? serviceBindings.ToArray() : Array.Empty<Binding>();
            }
        }

        private bool CanResolve(Type service)
        {
            return GetBindings(service).Length > 0 || IsSelfBindable(service);
        }

        private static bool IsSelfBindable(Type type)
        {
            return type.IsClass && !type.IsAbstract && !type.IsArray && !type.ContainsGenericParameters && type != typeof(string);
        }

        private object Resolve(Type service, IParameter[] parameters)
        {
            var serviceBindings = GetBindings(service);
            if (serviceBindings.Length > 1)
            {
                throw new ActivationException("More than one binding is available for " + service.FullName + ".");
            }
            if (serviceBindings.Length == 1)
            {
                return Activate(serviceBindings[0], parameters);
            }
            if (IsSelfBindable(service))
            {
                return Create(service, parameters);
            }
            throw new ActivationException("No binding is available for " + service.FullName + ", and the type is not self-bindable.");
        }

        private object Activate(Binding binding, IParameter[] parameters)
        {
            if (!binding.IsSingleton)
            {
                return Build(binding, parameters);
            }
            lock (binding)
            {
                if (binding.SingletonInstance == null)
                {
                    binding.SingletonInstance = Build(binding, parameters);
                }
                return binding.SingletonInstance;
            }
        }

        private object Build(Binding binding, IParameter[] parameters)
        {
            if (binding.Method != null)
            {
                return binding.Method(new Context());
            }
            if (binding.Implementation == null)
            {
                throw new ActivationException("The binding for " + binding.Service.FullName + " has no target.");
            }
            return Create(binding.Implementation, parameters);
        }

        /// <summary>
        /// Builds the type through the public constructor with the most parameters among those
        /// whose every parameter can be made: from a ConstructorArgument of the same name, from a
        /// binding or self-binding of its type, or from its default value. The constructor
        /// arguments are not handed on to the dependencies this resolves.
        /// </summary>
        private object Create(Type type, IParameter[] parameters)
        {
            var arguments = parameters.OfType<ConstructorArgument>().ToArray();
            var candidates = type.GetConstructors()
                .Where(constructor => constructor.GetParameters().All(parameter => CanMake(parameter, arguments)))
                .GroupBy(constructor => constructor.GetParameters().Length)
                .OrderByDescending(group => group.Key)
                .FirstOrDefault();
            if (candidates == null)
            {
                throw new ActivationException("No constructor of " + type.FullName + " has arguments that can all be made.");
            }
            if (candidates.Count() > 1)
            {
                throw new ActivationException("Several constructors of " + type.FullName + " with " + candidates.Key + " parameters can be used.");
            }
            var chosen = candidates.Single();
            var values = chosen.GetParameters().Select(parameter => Make(parameter, arguments)).ToArray();
            return chosen.Invoke(values);
        }

        private bool CanMake(ParameterInfo parameter, ConstructorArgument[] arguments)
        {
            return arguments.Any(argument => argument.Name == parameter.Name) || CanResolve(parameter.ParameterType) || parameter.HasDefaultValue;
        }

        private object Make(ParameterInfo parameter, ConstructorArgument[] arguments)
        {
            var argument = arguments.FirstOrDefault(candidate => candidate.Name == parameter.Name);
            if (argument != null)
            {
                return argument.Value;
            }
            if (CanResolve(parameter.ParameterType))
            {
                return Resolve(parameter.ParameterType, Array.Empty<IParameter>());
            }
            return parameter.DefaultValue;
        }

        private sealed class Binding
        {
            public Binding(Type service)
            {
                Service = service;
            }

            public Type Service { get; }

            public Type Implementation { get; set; }

            public Func<IContext, object> Method { get; set; }

            public bool IsSingleton { get; set; }

            public object SingletonInstance { get; set; }
        }

        private sealed class BindingSyntax<T> : IBindingToSyntax<T>, IBindingInSyntax<T>
        {
            private readonly Binding binding;

            public BindingSyntax(Binding binding)
            {
                this.binding = binding;
            }

            public IBindingInSyntax<T> To<TImplementation>() where TImplementation : T
            {
                binding.Implementation = typeof(TImplementation);
                return this;
            }

            public IBindingInSyntax<T> ToMethod(Func<IContext, T> method)
            {
                binding.Method = context => method(context);
                return this;
            }

            public void InSingletonScope()
            {
                binding.IsSingleton = true;
            }
        }

        private sealed class Context : IContext
        {
        }
    }
}
