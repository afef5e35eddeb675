/*
 * Turns a custom configuration section into an object by matching the section's element name to a
 * type name in any loaded assembly, then deserializing the section's XML into that type.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Configuration;
using System.Reflection;

namespace ZALMERA.SolidOrgans
{
    public class CustomConfigLoader : IConfigurationSectionHandler
    {
        #region Implementation of IConfigurationSectionHandler

        /// <summary>
        /// Creates a configuration section handler.
        /// </summary>
        /// <param name="parent">Parent object.</param>
        /// <param name="configContext">Configuration context object.</param>
        /// <param name="section">Section XML node.</param>
        /// <returns>The created section handler object.</returns>
        public object Create(object parent, object configContext, XmlNode section)
        {
            Type type;
            XmlSerializer xmlSerializer;
            object retval;

            if (section == null)
            {
                throw new ArgumentNullException("XMLNode passed in is null.");
            }
            else
            {
                // Only the simple type name is compared, not the namespace, so a section
                // <PrinterSettings> maps to the first type named PrinterSettings found across the
                // loaded assemblies. If none matches, an ArgumentException is thrown.
                type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(o => o.GetTypes()).FirstOrDefault(o => o.Name == section.Name) ?? throw new ArgumentException("Type with name " + section.Name + " couldn't be found.");
                // Overriding the root with the section's name lets the serializer accept that
                // element as the document root.
                xmlSerializer = new XmlSerializer(type, new XmlRootAttribute(section.Name));
                using (XmlReader reader = new XmlNodeReader(section))
                {
                    retval = xmlSerializer.Deserialize(reader);
                }
            }

            return retval;
        }
        #endregion
    }
}
