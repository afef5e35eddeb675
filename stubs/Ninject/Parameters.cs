// Stand-in for Ninject's request parameters (the Ninject library is not served here):
// IParameter and ConstructorArgument, which hands a value to the constructor parameter of that
// name.
namespace Ninject.Parameters
{
    public interface IParameter
    {
        string Name { get; }
    }

    public class ConstructorArgument : IParameter
    {
        public ConstructorArgument(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }
}
