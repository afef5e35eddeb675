using System.Configuration;
using System.Xml; 
using System.Xml.Serialization;

namespace ZALMERA.Common;

/// This module converts a custom section of App.config to their .NET type

public class CustomConfigLoader : IConfigurationSectionHandler
{
   ///<summary>Creates a configuration section handler.</summary>
   public object Create(object parent, object ?configContext, XmlNode section)
   {
      // The text passed here becomes the exception's parameter name, not its message.
      if (section is null)
      {
        throw new ArgumentNullException("XMLNode passed in is null.");
      }
      
      //Searches the assmblies of the current application domain and returns the type that has the same name as the section.
      Type? type = AppDomain.CurrentDomain.GetAssemblies()
         .SelectMany(assembly => assembly.GetTypes())
         .FirstOrDefault(declaredType => declaredType.Name == section.Name);
         
      if (type == null)
      {
         throw new ArgumentException("Type with name " + (string) section.Name + " couldn't be found.");
      }
                          
      //Serializer used to get the configuration as the declared type
      var serializer = new XmlSerializer(type, new XmlRootAttribute(section.Name) );

      // The section's element name is used as the XML root, so it must equal the type name
      // exactly, case included.
      using (var reader = new XmlNodeReader(section))    
        return serializer.Deserialize(reader); 
   }

}
