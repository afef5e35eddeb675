/*
 * Holds settings for the HLALoss edition as public fields. It does not derive from
 * ApplicationSettingsBase, so it repeats the activation, project path and decimal-place fields and
 * uses OrganizationSettings where the base uses OrganizationSettings2. Every collection and nested
 * settings object starts as a new empty instance.
 */
using ZALMERA.Model.OtherModels;
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
namespace ZALMERA.Model
{
    public class ApplicationSettingsHLALoss
    {
        public bool IsActivated;
        public string ProductCode;
        public Guid ApplicationID;

        public string ProjectPath;

        public int SelectedNumberOfDecimalPoints;

        /// <summary>
        /// This is a plain string, and nothing here checks that it names an entry in Individuals.
        /// </summary>
        public string DonorRecipientSelected;

        public string SelectedCorrectionArrayId;

        /// <summary>
        /// This flag and SelectedCorrectionArrayId are independent fields, and nothing here makes
        /// one depend on the other.
        /// </summary>
        public bool UseGlobalCorrectionArray;

        public ObservableCollection<CellType> CellTypes = new ObservableCollection<CellType>();

        //Collections
        public ObservableCollection<DNASource> DNASources = new ObservableCollection<DNASource>();

        public ObservableCollection<TransplantationType> TransplantationTypes = new ObservableCollection<TransplantationType>();

        public ObservableCollection<string> Individuals = new ObservableCollection<string>();

        public ObservableCollection<int> PossibleDecimalPoint = new ObservableCollection<int>();

        public OrganizationSettings OrganizationSettings = new OrganizationSettings();

        public CultureSettings CultureSettings = new CultureSettings();

        public SoftwareSettingsHLALoss SoftwareSettings = new SoftwareSettingsHLALoss();
    }
}
