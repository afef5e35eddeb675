/*
 * Scans the assemblies already loaded into the current AppDomain once, at construction, for
 * concrete classes assignable to T, and indexes them by simple type name. Assemblies loaded later
 * are not seen. GetOrCreate builds a fresh instance of the named type, or calls the supplied
 * factory when the name is unknown.
 */
using System.Reflection;

namespace ZALMERA.SolidOrgans.Container;

public class TypeCache<T>
{
    private Dictionary<string, Type> types = new Dictionary<string, Type>();

    public TypeCache()
    {
        var enumerable = from type in AppDomain.CurrentDomain.GetAssemblies().SelectMany((Assembly assembly) => assembly.GetTypes())
            where !type.IsInterface && !type.IsAbstract && typeof(T).IsAssignableFrom(type)
            select type;
        foreach (var item in enumerable)
        {
            // The key is Name without its namespace, so when two matching types share a name, the
            // one enumerated last wins.
            types[item.Name] = item;
        }
    }

    public Type FindType(string key)
    {
        Type result = null;

        types.TryGetValue(key, out Type value);
        result = value;

        return result;
    }

    public T GetOrCreate(string key, Func<T> createFunc)
    {
        T val = default(T);
        var type = FindType(key);

        if (type != null)
        {
            // This needs a public parameterless constructor, and each call creates a new object
            // because no instance is stored.
            val = (T)Activator.CreateInstance(type);
        }
        else
        {
            val = createFunc();
        }

        return val;
    }
}
