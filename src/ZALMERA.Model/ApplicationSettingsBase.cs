/*
 * Holds settings shared across editions as public fields: activation data, the project path,
 * category, DNA source and transplantation type lists, decimal-place choices and nested
 * organization and culture settings. Every collection and nested object starts as a new empty
 * instance.
 */
using ZALMERA.Model.OtherModels;
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace ZALMERA.Model
{
    public class ApplicationSettingsBase
    {
        #region ActivationAtributes

        public bool IsActivated;
        public string ProductCode;
        public Guid ApplicationID;

        #endregion

        #region Attributes

        public string ProjectPath;

        public ObservableCollection<Category> Categories = new ObservableCollection<Category>();

        //Collections
        public ObservableCollection<DNASource> DNASources = new ObservableCollection<DNASource>();
        public ObservableCollection<TransplantationType> TransplantationTypes = new ObservableCollection<TransplantationType>();

        /// <summary>
        /// SelectedNumberOfDecimalPoints is a plain int, and nothing here checks that it appears in
        /// this list.
        /// </summary>
        public ObservableCollection<int> PossibleDecimalPoint = new ObservableCollection<int>();

        public int SelectedNumberOfDecimalPoints;

        //Models
        public OrganizationSettings2 OrganizationSettings = new OrganizationSettings2();

        public CultureSettings CultureSettings = new CultureSettings();

        #endregion
    }
}
