/*
 * Serializes an object of any type to an XML file with XmlSerializer, encoded as ISO-8859-1.
 */
using System.IO;
using ZALMERA.Common;
using ZALMERA.Model.ModelV3;
using System.Xml.Serialization;

namespace ZALMERA.DataServices
{

    public class XMLService : IXMLService
    {
        public void Serialize<T>(T s, string filePath)
        {
            // The serializer is built for the type T, and append: false replaces any existing file
            // at filePath.
            var fileWriter = new XmlSerializer(typeof(T));
            using StreamWriter mystream = new(filePath, append: false, System.Text.Encoding.GetEncoding("ISO-8859-1"));
            {
                fileWriter.Serialize(mystream, s);
            }
        }
    }
}
