/*
 * Makes an independent copy of an ApplicationSettingsV3 by serializing it to JSON with
 * Newtonsoft.Json and reading that text back into a new instance.
 */
using ZALMERA.Model;
using Newtonsoft.Json;

using System;

namespace ZALMERA.DataServices
{
    public static class DeepCopyHelper
    {
        public static ApplicationSettingsV3 DeepCopy(this ApplicationSettingsV3 obj)
        {
            ApplicationSettingsV3 copy = null;
            try
            {
                string jsonString = JsonConvert.SerializeObject(obj, Formatting.Indented);
                copy = JsonConvert.DeserializeObject<ApplicationSettingsV3>(jsonString);
            }
            catch (JsonSerializationException ex)
            {
                // Only JsonSerializationException is logged here, and the bare throw rethrows it
                // with its stack trace intact; other exceptions pass through unlogged.
                Console.WriteLine("Serialization error: " + ex.Message);
                throw;
            }
            return copy;
        }
    }
}
