/*
 * Makes an independent copy of an ApplicationSettingsChimPlus by serializing it to JSON text with
 * Json.NET and deserializing that text into a new instance. The nested contract resolver leaves
 * out any property named CultureSettings, so the copy does not receive the original's value for
 * it. A JsonSerializationException is written to the console and then rethrown to the caller.
 */
using System;
using ZALMERA.Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace ZALMERA.DataServices.Helper;

public static class DeepCopyHelperChimPlus
{
    public static ApplicationSettingsChimPlus DeepCopy(ApplicationSettingsChimPlus obj)
    {
        try
        {
            // Reference preservation writes each object once with an $id and writes later
            // occurrences of the same object as $ref markers.
            JsonSerializerSettings settings = new()
            {
                PreserveReferencesHandling = PreserveReferencesHandling.Objects,
                ContractResolver = new ShouldSerializeContractResolver()
            };

            var serializedText = JsonConvert.SerializeObject(obj, Formatting.Indented, settings);
            return JsonConvert.DeserializeObject<ApplicationSettingsChimPlus>(serializedText);
        }
        catch (JsonSerializationException ex)
        {
            Console.WriteLine("Serialization error: " + ex.Message);
            throw;
        }
    }

    public class ShouldSerializeContractResolver : DefaultContractResolver
    {
        protected override JsonProperty CreateProperty(System.Reflection.MemberInfo member, MemberSerialization memberSerialization)
        {
            JsonProperty property = base.CreateProperty(member, memberSerialization);
            if (property.PropertyName == "CultureSettings")
            {
                // The property stays in the contract, but returning false keeps it out of the JSON
                // on every serialization.
                property.ShouldSerialize = _ => false;
            }
            return property;
        }
    }
}
