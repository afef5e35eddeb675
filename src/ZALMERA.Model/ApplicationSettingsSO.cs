/*
 * Extends ApplicationSettingsBase with activation machine and version values, donor/recipient
 * selections with their subject lists, and its own SoftwareSettingsSO. The properties only pass
 * values to and from private fields, with no validation.
 */
using ZALMERA.Model.OtherModels;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
namespace ZALMERA.Model
{
    public class ApplicationSettingsSO : ApplicationSettingsBase
    {
        private string _activatedMachineId;

        /// <summary>
        /// Setting this leaves the inherited IsActivated unchanged, so callers must update both
        /// together.
        /// </summary>
        public string ActivatedMachineId
        {
            get { return _activatedMachineId; }
            set { _activatedMachineId = value; }
        }


        private int _activationVersion;

        public int ActivationVersion
        {
            get { return _activationVersion; }
            set { _activationVersion = value; }
        }


        public string DonorRecipientSelected;

        public string DonorRecipientSelectedMultiTransplant;

        /// <summary>
        /// Starts empty, and nothing here checks that DonorRecipientSelected is one of its entries.
        /// </summary>
        public ObservableCollection<string> Subjects = new ObservableCollection<string>();

        //Collections
        public ObservableCollection<string> SubjectsMultiTransplant = new ObservableCollection<string>();

        public SoftwareSettingsSO SoftwareSettings = new SoftwareSettingsSO();
    }
}
