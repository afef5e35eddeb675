/*
 * Fills a TimepointSummaryReportSource for one monitoring timepoint from a project, the
 * application settings and the application configuration. MapToDataSource creates the result and
 * passes it by reference through four steps in turn: the general report header, the timepoint
 * details, the project ids, and then the screening and patient data. Every date goes through
 * ToEvreraDate with the selected culture date format. Screening data come from the timepoint's own
 * screening profile when it has one. Otherwise they come from the project's screening, with marker
 * counts taken from the timepoint's informativity table.
 */
using System;
using System.Linq;
using ZALMERA.Model;
using ZALMERA.Model.Reports;

namespace ZALMERA.Reports.Timepoint.Summary;

/// <summary>
///     Report report data models
/// </summary>
public class MapProjectToReport
{
    /// <summary>
    ///     Mapping project (V3) to repor source
    /// </summary>
    /// <param name="projectV3">Project</param>
    /// <param name="timepoint">Selected timepoint</param>
    /// <param name="selectedIndividual">Shows that user select "All", "Donor1" or "Donor2"</param>
    /// <param name="settings">Application's settings</param>
    /// <param name="appConfig">Application's configuration</param>
    public TimepointSummaryReportSource MapToDataSource(ProjectV3 projectV3, Model.Timepoint timepoint, string selectedIndividual, ApplicationSettingsV3 settings,
        ApplicationConfiguration appConfig)
    {
        // Each call builds a new result, so nothing carries over from one report to the next.
        var result = new TimepointSummaryReportSource();

        MapGeneralInformation(projectV3, settings, selectedIndividual, appConfig, ref result);

        MapTimepointInformation(projectV3, timepoint, settings, ref result);

        MapProjectDetails(projectV3, ref result);

        MapScreeningData(timepoint, projectV3, appConfig, settings, ref result);

        return result;
    }

    /// <summary>
    /// Both branches set the same patient, donor and screening fields, so the report gets them
    /// whichever source is used.
    /// </summary>
    private void MapScreeningData(Model.Timepoint timepoint, ProjectV3 projectV3, ApplicationConfiguration appConfig, ApplicationSettingsV3 settings,
        ref TimepointSummaryReportSource result)
    {
        // With a profile, its stored counts are used as they are, and the informativity table is
        // not read.
        if (timepoint.ScreeningProfile != null)
        {
            result.ScreeningInformation.Id = timepoint.ScreeningProfile.DisplayID;
            result.ScreeningInformation.UsedKit = appConfig.UsedKit;

            result.ScreeningInformation.NumberOfMarkersInformativeForRecipient = timepoint.ScreeningProfile.RecipientInformativeCount.ToString();
            result.ScreeningInformation.NumberOfMarkersInformativeForDonor1 = timepoint.ScreeningProfile.Donor1InformativeCount.ToString();
            result.ScreeningInformation.NumberOfMarkersInformativeForDonor2 = timepoint.ScreeningProfile.Donor2InformativeCount.ToString();
            result.ScreeningInformation.UninformativeMarkers = timepoint.ScreeningProfile.UninformativeCount.ToString();

            result.ProjectInformation.PatientName = timepoint.ScreeningProfile.Recipient.FullName;
            result.ProjectInformation.DiseaseInfo = timepoint.ScreeningProfile.Recipient.MoreInfo;
            result.ProjectInformation.DonorId = timepoint.ScreeningProfile.Donor1.ID;

            // The mode text follows the profile's DualDonor flag, while the second donor's id and
            // date below depend on the timepoint's DualDonorTimepoint flag.
            result.ProjectInformation.TransplantaionMode = timepoint.ScreeningProfile.DualDonor ? "Dual donor" : "Single donor";
            result.ProjectInformation.TransplantationType = timepoint.ScreeningProfile.Donor1.TransplantationType.ID;
            result.ProjectInformation.TransplantationDate =
                timepoint.ScreeningProfile.Donor1.TransplantationDate.ToEvreraDate(settings.CultureSettings.SelectedDateFormat);

            if (timepoint.DualDonorTimepoint)
            {
                result.ProjectInformation.Donor2Id = timepoint.ScreeningProfile.Donor2.ID;
                result.ProjectInformation.TransplantationDate2 = timepoint.ScreeningProfile.Donor2.TransplantationDate.ToEvreraDate(settings.CultureSettings.SelectedDateFormat);
            }

            // Returning here keeps the project-level fallback below from overwriting the values
            // taken from the profile.
            return;
        }

        // This is the fallback for a timepoint with no screening profile, so patient and donor
        // data come from the project's screening.
        result.ProjectInformation.PatientName = projectV3.Screening.Recipient.FullName;
        result.ProjectInformation.DiseaseInfo = projectV3.Screening.Recipient.MoreInfo;
        result.ProjectInformation.DonorId = projectV3.Screening.Donor1.ID;

        result.ProjectInformation.TransplantaionMode = projectV3.Screening.DualDonor ? "Dual donor" : "Single donor";
        result.ProjectInformation.TransplantationType = projectV3.Screening.Donor1.TransplantationType.ID;
        result.ProjectInformation.TransplantationDate = projectV3.Screening.Donor1.TransplantationDate.ToEvreraDate(settings.CultureSettings.SelectedDateFormat);

        // Second donor fields are set only in dual donor mode; in single donor mode Donor2Id and
        // TransplantationDate2 keep whatever the new result started with.
        if (projectV3.Screening.DualDonor)
        {
            result.ProjectInformation.Donor2Id = projectV3.Screening.Donor2.ID;
            result.ProjectInformation.TransplantationDate2 = projectV3.Screening.Donor2.TransplantationDate.ToEvreraDate(settings.CultureSettings.SelectedDateFormat);
        }

        // Only the first eight characters of the id's text form are shown, and a text shorter than
        // eight characters makes the range throw ArgumentOutOfRangeException.
        result.ScreeningInformation.Id = timepoint.ScreeningProfileID.ToString()[..8];
        result.ScreeningInformation.UsedKit = appConfig.UsedKit;

        // Count() returns an int, so the ?? with float.NaN makes the whole expression a float:
        // three matching markers give "3", and a null table gives "NaN" rather than "0".
        result.ScreeningInformation.NumberOfMarkersInformativeForRecipient =
            (timepoint.InformativityTable?.Where(static x => x.InformativeFor == InformativeFor.Recipient).Count() ?? float.NaN).ToString();

        result.ScreeningInformation.NumberOfMarkersInformativeForDonor1 =
            (timepoint.InformativityTable?.Where(static x => x.InformativeFor == InformativeFor.Donor1).Count() ?? float.NaN).ToString();

        result.ScreeningInformation.NumberOfMarkersInformativeForDonor2 =
            (timepoint.InformativityTable?.Where(static x => x.InformativeFor == InformativeFor.Donor2).Count() ?? float.NaN).ToString();

        // Markers marked Uninformative are counted as uninformative. Each marker falls into exactly one of
        // the four counts.
        result.ScreeningInformation.UninformativeMarkers =
            (timepoint.InformativityTable?.Where(static x => x.InformativeFor == InformativeFor.Uninformative).Count() ?? float.NaN).ToString();
    }

    private void MapProjectDetails(ProjectV3 projectV3, ref TimepointSummaryReportSource result)
    {
        result.ProjectInformation.ProjectId = projectV3.ProjectDetails.ProjectId;
        result.ProjectInformation.RecipientId = projectV3.Screening.Recipient.ID;
    }

    /// <summary>
    /// Only the timepoint and the date format are read here; projectV3 is not used.
    /// </summary>
    private void MapTimepointInformation(ProjectV3 projectV3, Model.Timepoint timepoint, ApplicationSettingsV3 settings, ref TimepointSummaryReportSource result)
    {
        result.TimepointInformation.Date = timepoint.Date.ToEvreraDate(settings.CultureSettings.SelectedDateFormat);
        // DNASource is dereferenced without a null check, so a timepoint without one throws here.
        result.TimepointInformation.DNASourceId = timepoint.DNASource.ID;
        result.TimepointInformation.Id = timepoint.Name;
        result.TimepointInformation.Comment = timepoint.Comments;
    }

    private void MapGeneralInformation(ProjectV3 projectV3, ApplicationSettingsV3 settings, string selectedIndividual, ApplicationConfiguration appConfig,
        ref TimepointSummaryReportSource result)
    {
        // The title is fixed, whatever individual was selected.
        result.GeneralReportInfo.ReportName = "Monitoring timepoint summary report";
        result.GeneralReportInfo.InstituteName = settings.OrganizationSettings.InstituteName;
        result.GeneralReportInfo.DepartmentName = settings.OrganizationSettings.DepartmentName;
        result.GeneralReportInfo.MoreInfo = settings.OrganizationSettings.MoreInfo;
        result.GeneralReportInfo.ApplicationVersion = appConfig.ApplicationVersion;
        result.GeneralReportInfo.ApplicationName = appConfig.ApplicationName;
        result.GeneralReportInfo.SelectedIndividual = selectedIndividual;
        // The report date is today's local date with the time dropped, written in the user's
        // selected date format.
        result.GeneralReportInfo.ReoprtDate = DateTime.Now.Date.ToEvreraDate(settings.CultureSettings.SelectedDateFormat);
    }
}
