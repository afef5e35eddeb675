/*
 * Fills an ApplicationConfigurationSO by reflection, reading each property's value by name from
 * the resource set GlobalSettings.ResourceFileName in the executing assembly. One ResourceManager
 * is created in the static constructor and shared by every call, and the load either sets every
 * enumerated property or throws.
 */
using System;
using System.Resources;
using ZALMERA.Model;

namespace ZALMERA.SolidOrgans.Resources
{
    /// <summary>
    ///     This static class handles the configuration settings of the application with the assistance of an external file.
    /// </summary>
    public static class ResourceManagerHelper
    {
        static readonly ResourceManager resourceManager;
        /// <summary>
        /// Resources are looked up in the executing assembly, so the resource set must be embedded
        /// in the same assembly as this class.
        /// </summary>
        static ResourceManagerHelper(){resourceManager=new ResourceManager(GlobalSettings.ResourceFileName,System.Reflection.Assembly.GetExecutingAssembly());}
        public static ResourceManager ResourceManager => resourceManager;

        public static ApplicationConfigurationSO LoadGlobalResources()
        {
            var applicationConfigurationSo = new ApplicationConfigurationSO();
            try
            {
                var properties = typeof(ApplicationConfigurationSO).GetProperties();

                for (var i = 0; i < properties.Length; i++)
                {
                    var propInfo = properties[i];
                    var propertyName = propInfo.Name;
                    var propertyValue = resourceManager.GetObject(propertyName);

                    // A value whose runtime type equals the property type is assigned as is, such
                    // as a string resource for a string property.
                    bool isSameType = propertyValue != null && propInfo.PropertyType == propertyValue.GetType();
                    if (isSameType)
                    {
                        propInfo.SetValue(applicationConfigurationSo, propertyValue);
                        continue;
                    }

                    // An int property with a value of another type goes through its string form,
                    // so a stored "42" becomes 42, and non-numeric text makes int.Parse throw.
                    bool isInteger = propertyValue != null && propInfo.PropertyType == typeof(int);
                    if (isInteger)
                    {
                        propInfo.SetValue(applicationConfigurationSo, int.Parse(propertyValue.ToString()));
                        continue;
                    }

                    // A missing resource, or a mismatch on a non-int property, ends the whole
                    // load.
                    throw new InvalidOperationException($"Resource for {propertyName} not found or type mismatch.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return applicationConfigurationSo;
        }
    }
}
