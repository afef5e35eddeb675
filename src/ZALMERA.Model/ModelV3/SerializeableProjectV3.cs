/*
 * Holds a project's state as five strings and seven DataTable references, each exposed through a
 * get/set property over its own private field with no checks. Because DataTable is a reference
 * type, the properties share the caller's table objects rather than copying them, so edits made
 * through either reference show up in both.
 */
using System.Data;

namespace ZALMERA.Model.ModelV3;

// Serializeable Project V3
public class SerializeableProjectV3
{
    private string _applicationVersion;

    private string _projectId;
    private string _comments;

    private string _projectMode;
    private string _selectedIndividual;

    // DataTables Individuals
    private DataTable _individuals;
    /// <summary>
    /// Like every table field here, this stays null until a caller assigns a table, and reading the
    /// property before then returns null.
    /// </summary>
    private DataTable _screeningDetails;
    private DataTable _monitoringSummary;
    private DataTable _monitoringDetailsRecipient;
    private DataTable _monitoringDetailsDonor1;
    private DataTable _monitoringDetailsDonor2;
    private DataTable _monitoringDetailsUninformative;

    public string ApplicationVersion { get => _applicationVersion; set => _applicationVersion = value; }
    public string Project_Id { get => _projectId; set => _projectId = value; }
    public string Comments { get => _comments; set => _comments = value; }
    public string Project_Mode { get => _projectMode; set => _projectMode = value; }
    /// <summary>
    /// This is stored as a plain string, and nothing here checks that it matches any row in
    /// Individuals.
    /// </summary>
    public string SelectedIndividual { get => _selectedIndividual; set => _selectedIndividual = value; }
    public DataTable Individuals { get => _individuals; set => _individuals = value; }
    public DataTable Screening_Details { get => _screeningDetails; set => _screeningDetails = value; }
    public DataTable Monitoring_Summary { get => _monitoringSummary; set => _monitoringSummary = value; }
    public DataTable Monitoring_Details_Recipient { get => _monitoringDetailsRecipient; set => _monitoringDetailsRecipient = value; }
    public DataTable Monitoring_Details_Donor1 { get => _monitoringDetailsDonor1; set => _monitoringDetailsDonor1 = value; }
    public DataTable Monitoring_Details_Donor2 { get => _monitoringDetailsDonor2; set => _monitoringDetailsDonor2 = value; }
    public DataTable Monitoring_Details_Uninformative { get => _monitoringDetailsUninformative; set => _monitoringDetailsUninformative = value; }
}
