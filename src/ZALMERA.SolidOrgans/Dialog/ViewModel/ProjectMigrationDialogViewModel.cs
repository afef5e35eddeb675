/*
 * Backs the dialog shown for a project created with ZALMERA version 1, offering Migrate, Open
 * read-only and Cancel with fixed explanatory text. Migration stays unavailable until the user
 * confirms that it is irreversible: the ImpactConfirmed flag drives CanMigrate.
 */
using System;

namespace ZALMERA.SolidOrgans.Dialog.ViewModel
{
    internal class ProjectMigrationDialogViewModel : ZALMERA.Common.ViewModelBase
    {
        private bool _ImpactConfirmed;

        public String DialogMessage =>
            "This project was created with ZALMERA version 1. To edit it in ZALMERA version 2, you must migrate it.\n\nMigration cannot be undone. After migration, the project can no longer be opened in ZALMERA version 1.";

        public String ConfirmationText =>
            "I understand that migration cannot be undone and that the project can no longer be opened in ZALMERA version 1.";

        public String MigrateText
        {
            get { return "Migrate"; }
        }

        public String ReadOnlyText
        {
            get { return "Open read-only"; }
        }

        public String CancelText
        {
            get { return "Cancel"; }
        }

        public String WindowTitle
        {
            get { return ConfigurationProvider.GetApplicationConfguration().ApplicationName; }
        }

        public bool ImpactConfirmed
        {
            get { return _ImpactConfirmed; }
            // Both notifications are needed because CanMigrate has no setter of its own, so
            // without the second call a view bound to it would not see the change.
            set
            {
                _ImpactConfirmed = value;
                RaisePropertyChanged("ImpactConfirmed");
                RaisePropertyChanged("CanMigrate");
            }
        }

        /// <summary>
        /// Mirrors ImpactConfirmed: for example, false when the dialog opens and true once the
        /// confirmation is set.
        /// </summary>
        public bool CanMigrate
        {
            get { return ImpactConfirmed; }
        }

        public ProjectMigrationDialogViewModel()
        {
        }
    }
}
