/*
 * Builds one settings object from a default and a user settings object, with user values taking
 * precedence. Scalar fields and organization settings are copied from the user object onto the
 * default object. The three ID-keyed lists are merged so that user entries come first and default
 * entries fill in only IDs that are missing. The default instance is changed in place and
 * returned, so callers holding it see the merged values.
 */
using ZALMERA.Model;
using ZALMERA.Model.OtherModels;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALMERA.DataServices;

/// <summary>
/// Helper class hold logic to merge the settings from multiple sources into flattened ApplicationSettings.
/// </summary>
public static class SettingsMergeHelper
{
    /// <summary>
    /// Core logic of the combination for application settings from mutiple sources.
    /// </summary>
    /// <param name="defaultSettings"></param>
    /// <param name="userSettings"></param>
    /// <returns></returns>
    public static ApplicationSettingsSO MergeDefaultsWithUserSettings(
        ApplicationSettingsSO defaultSettings,
        ApplicationSettingsSO userSettings)
    {
        // NOTE: Right side should override left side for all aspects.

        if (defaultSettings == null)
        {
            // When either side is null the other is returned unchanged, and two nulls give null.
            return userSettings;
        }
        else if (userSettings == null)
        {
            return defaultSettings;
        }
        else
        {
            // This aliases the defaults rather than copying them, so every assignment below also
            // changes the object passed as defaultSettings.
            ApplicationSettingsSO combinedSettings = defaultSettings;

            // Copy certain settings
            combinedSettings.IsActivated = userSettings.IsActivated;
            combinedSettings.ProductCode = userSettings.ProductCode;
            combinedSettings.ApplicationID = userSettings.ApplicationID;

            combinedSettings.ProjectPath = userSettings.ProjectPath;
            combinedSettings.ActivatedMachineId = userSettings.ActivatedMachineId;
            combinedSettings.ActivationVersion = userSettings.ActivationVersion;
            combinedSettings.SelectedNumberOfDecimalPoints = userSettings.SelectedNumberOfDecimalPoints;
            combinedSettings.DonorRecipientSelected = userSettings.DonorRecipientSelected;
            combinedSettings.DonorRecipientSelectedMultiTransplant = userSettings.DonorRecipientSelectedMultiTransplant;

            // Replaced wholesale by reference, even when the user's value is null.
            combinedSettings.OrganizationSettings = userSettings.OrganizationSettings;

            combinedSettings.SoftwareSettings.MultiThreadConversion = userSettings.SoftwareSettings.MultiThreadConversion;
            combinedSettings.SoftwareSettings.DisplaySubjectSelector = userSettings.SoftwareSettings.DisplaySubjectSelector;
            combinedSettings.SoftwareSettings.DisplayCVPercent = userSettings.SoftwareSettings.DisplayCVPercent;
            combinedSettings.SoftwareSettings.UseOnlineLoginMode = userSettings.SoftwareSettings.UseOnlineLoginMode;
            // Keeps the default's value when the user has no culture settings or the selected
            // value is null.
            combinedSettings.CultureSettings.SelectedDateFormat = userSettings.CultureSettings?.SelectedDateFormat ?? combinedSettings.CultureSettings.SelectedDateFormat;
            combinedSettings.CultureSettings.SelectedLanguage = userSettings.CultureSettings?.SelectedLanguage ?? combinedSettings.CultureSettings.SelectedLanguage;

            // Combined Categories
            combinedSettings.Categories = CombineByIdentifier<Category>(
                defaultSettings.Categories,
                userSettings.Categories,
                category => category.ID);

            // Combined DNASource
            combinedSettings.DNASources = CombineByIdentifier<DNASource>(
                defaultSettings.DNASources,
                userSettings.DNASources,
                source => source.ID);

            // Combined TransplantationType
            combinedSettings.TransplantationTypes = CombineByIdentifier<TransplantationType>(
                defaultSettings.TransplantationTypes,
                userSettings.TransplantationTypes,
                item => item.ID);

            return combinedSettings;
        }
    }

    /// <summary>
    /// Merges two lists keyed by a string ID that is compared case-insensitively. For example,
    /// override [A, b] and default [B, C] give [A, b, C]; B is dropped because b matches it.
    /// </summary>
    private static ObservableCollection<T> CombineByIdentifier<T>(ObservableCollection<T> defaultList, ObservableCollection<T> overrideList, Func<T, string> idSelector)
    {
        var combinedCollection = new ObservableCollection<T>();

        if (overrideList != null)
        {
            foreach (var overrideItem in overrideList)
            {
                // Null entries are skipped, but duplicate IDs within the override list are all
                // kept.
                if (overrideItem != null)
                {
                    combinedCollection.Add(overrideItem);
                }
            }
        }

        if (defaultList != null)
        {
            foreach (var defaultItem in defaultList)
            {
                // Checks against everything added so far, including earlier defaults, so only the
                // first default with a given ID survives; this scan makes the merge quadratic in
                // list size.
                if (defaultItem != null && !combinedCollection.Any(existingItem => string.Equals(idSelector(existingItem), idSelector(defaultItem), StringComparison.OrdinalIgnoreCase)))
                {
                    combinedCollection.Add(defaultItem);
                }
            }
        }

        // A new collection is always returned, and it is empty when both inputs are null or hold
        // only nulls.
        return combinedCollection;
    }
}
