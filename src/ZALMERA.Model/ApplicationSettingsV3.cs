/*
 * Holds application state as public fields: activation and product identity, option lists, nested
 * organization, culture and software settings, the project path and the current selections.
 * Collection and nested-settings fields start as empty instances, so callers can add to them at
 * once. String fields start null and ApplicationID starts as Guid.Empty.
 */
using ZALMERA.Model.OtherModels;
using System;
using System.Collections.ObjectModel;

namespace ZALMERA.Model
{
    public class ApplicationSettingsV3
    {
        #region Constructor

        public ApplicationSettingsV3()
        {
        }

        #endregion Constructor

        #region Fields

        public bool IsActivated;
        public string ProductCode;
        public Guid ApplicationID;
        /// <summary>
        /// ObservableCollection raises change events when items are added or removed, but assigning
        /// a new collection to the field raises none.
        /// </summary>
        public ObservableCollection<CellType> CellTypes = new ObservableCollection<CellType>();
        public ObservableCollection<DNASource> DNASources = new ObservableCollection<DNASource>();
        public ObservableCollection<TransplantationType> TransplantationTypes = new ObservableCollection<TransplantationType>();
        public ObservableCollection<string> Individuals = new ObservableCollection<string>();
        public ObservableCollection<string> IndividualsDualDonor = new ObservableCollection<string>();
        public ObservableCollection<int> PossibleDecimalPoint = new ObservableCollection<int>();

        /// <summary>
        /// The specific organization settings
        /// </summary>
        public OrganizationSettings OrganizationSettings = new OrganizationSettings();

        /// <summary>
        /// The specific culture settings
        /// </summary>
        public CultureSettings CultureSettings = new CultureSettings();

        /// <summary>
        /// The specific software settings
        /// </summary>
        public SoftwareSettings SoftwareSettings = new SoftwareSettings();
        public string ProjectPath;
        /// <summary>
        /// Nothing here ties this value to the entries in PossibleDecimalPoint.
        /// </summary>
        public int SelectedNumberOfDecimalPoints;
        public string DonorRecipientSelected;
        public string DonorRecipientSelectedDualDonor;


        #endregion Fields

    }
}
