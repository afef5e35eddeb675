/*
 * Wraps a ProjectSO with a document type string and schema version; new instances default to the
 * expected type and current version.
 */
namespace ZALMERA.Model
{
    /// <summary>
    /// Canonical file envelope for ZALMERA.SolidOrgans.
    /// </summary>
    public sealed class ProjectSOFileEnvelopeV2
    {
        public const string ExpectedDocumentType = "ZALMERA.SolidOrgans.ProjectSO";
        public const int CurrentSchemaVersion = 2;

        /// <summary>
        /// The default matches ExpectedDocumentType character for character.
        /// </summary>
        public string DocumentType { get; set; } = "ZALMERA.SolidOrgans.ProjectSO";
        public int SchemaVersion { get; set; } = ProjectSOFileEnvelopeV2.CurrentSchemaVersion;
    
        public ProjectSO Project { get; set; }
    }
}
