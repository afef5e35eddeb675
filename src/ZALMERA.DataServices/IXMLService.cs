/*
 * Declares serializing a value of any type T to a file path.
 */
using System.Xml.Serialization;

namespace ZALMERA.DataServices
{
    public interface IXMLService
    {
        void Serialize<T>(T s, string filePath);
    }
}
