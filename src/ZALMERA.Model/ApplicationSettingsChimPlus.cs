/*
 * Holds one group of application settings as public fields: organization, culture and software
 * sub-settings, lookup collections, and selected values, with no logic tying them together.
 */
using ZALMERA.Model.OtherModels;
using System;
using System.Collections.ObjectModel;

namespace ZALMERA.Model;

/// <summary>
/// Represents the ApplicationSettingsChimPlus.
/// </summary>
public class ApplicationSettingsChimPlus
{
    /// <summary>
    /// Each sub-settings object and collection is created by its initializer, so a new instance has
    /// them non-null and empty; only reassignment could make them null.
    /// </summary>
    public OrganizationSettings OrganizationSettings = new OrganizationSettings();

    public CultureSettings CultureSettings = new CultureSettings();

    public SoftwareSettingsChimPlus SoftwareSettings = new SoftwareSettingsChimPlus();

    public ObservableCollection<CellType> CellTypes = new ObservableCollection<CellType>();

    public ObservableCollection<DNASource> DNASources = new ObservableCollection<DNASource>();

    public ObservableCollection<TransplantationType> TransplantationTypes = new ObservableCollection<TransplantationType>();

    public bool IsActivated;

    public ObservableCollection<string> Individuals = new ObservableCollection<string>();

    public ObservableCollection<string> IndividualsDualDonor = new ObservableCollection<string>();

    public string ProductCode;

    public Guid ApplicationID;

    public string ProjectPath;

    public string DirectoryStamp;

    /// <summary>
    /// Starts at 0; nothing here checks it against PossibleDecimalPoint.
    /// </summary>
    public int SelectedNumberOfDecimalPoints;

    public ObservableCollection<int> PossibleDecimalPoint = new ObservableCollection<int>();

    public string DonorRecipientSelected;

    public string DonorRecipientSelectedDualDonor;
}
