/*
 * Makes an independent copy of an ApplicationSettingsHLALoss through a Json.NET round trip with
 * default settings, so no property is excluded by name. A JsonSerializationException is logged to
 * the console and then rethrown.
 */
using System;
using ZALMERA.Model;
using Newtonsoft.Json;

namespace ZALMERA.DataServices.Helper;

public static class DeepCopyHelperHLALoss
{
    public static ApplicationSettingsHLALoss DeepCopy(ApplicationSettingsHLALoss obj)
    {
        try
        {
            var serializedText = JsonConvert.SerializeObject(obj, Formatting.Indented);
            return JsonConvert.DeserializeObject<ApplicationSettingsHLALoss>(serializedText);
        }
        catch (JsonSerializationException ex)
        {
            Console.WriteLine("Serialization error: " + ex.Message);
            throw;
        }
    }
}
