/*
 * Declares kit loading, either a whole Kits2 collection read from a path or a single KitObject
 * chosen by id, by either of two configuration types, from text or as the default.
 */
using ZALMERA.Common;
using ZALMERA.Model;
using ZALMERA.Model.V2;
using Newtonsoft.Json;

namespace ZALMERA.DataServices.Kit
{
    public interface IKitRepository
    {
        Kits2 GetKits(string path);
        Task<KitObject> GetKitById(ApplicationConfiguration appConfig);
        Task<KitObject> GetKitById(ApplicationConfigurationHLALoss appConfig);
        Task<KitObject> GetDefaultKit();
        KitObject GetKitFromText(string path, string KitId);
        Kits2 GetKitsFromText(string path);
        Task<KitObject> GetDefaultKitConsole(string pathToKitObject);
    }
}
