/*
 * Describes a project record whose recipient and donor identifiers carry DataAnnotations
 * validation rules and display labels, while the remaining descriptive fields carry only labels.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace ZALMERA.Model.V2
{
    public class ProjectV2
    {
        /// <summary>
        /// The pattern accepts only letters, digits and hyphens, so "R-01" passes and "R_01" fails;
        /// the pattern check lets an empty value through, so Required is what rejects it, and
        /// StringLength caps the length at 30 characters.
        /// </summary>
        [RegularExpression(@"^[A-Za-z0-9-]+$", ErrorMessage = "Special characters are not allowed in the Recipient ID.")]
        [Required(ErrorMessage = "Recipient ID can not be empty.")]
        [StringLength(30)]
        [DisplayName("Recipient ID")]
        public string RecipientID { get; set; }

        [DisplayName("Project ID")]
        [Key]
        public string projectId { get; set; }

        [Required(ErrorMessage = "Donor ID can not be empty.")]
        [DisplayName("Donor ID")]
        [RegularExpression(@"^[A-Za-z0-9-]+$", ErrorMessage = "Special characters are not allowed in the Donor ID.")]
        [StringLength(30)]
        public string DonorID { get; set; }

        [DisplayName("Relation R/D")]
        public string type { get; set; }

        [DisplayName("Primary Transplantation")]
        public string newTransplant { get; set; }

        [DisplayName("Transplantation Type")]
        public string tptype { get; set; }

        [DisplayName("DNA Source")]
        public string DNASource { get; set; }

        [DisplayName("Comments")]
        public string comment { get; set; }
    }
}
