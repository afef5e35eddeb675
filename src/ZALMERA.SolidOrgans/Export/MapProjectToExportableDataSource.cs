/*
 * Turns a solid-organ project held by a project view model into serializable report data sources
 * for three exports: the full project, one timepoint, and monitoring details. Each public entry
 * point first rejects a missing project or an invalid screening. It then copies the project, the
 * decimal-place count and the selected individual from the view model into fields, and the private
 * builders read only those fields, so no builder works before that copy. The builders produce
 * general project details, a recipient-and-donor subject table, a per-marker screening table,
 * per-timepoint summaries, and a monitoring table whose columns follow the sample categories it
 * finds. Single and multi transplant projects take separate branches throughout, and the multi
 * branch adds a second donor.
 */
using System;
using System.Linq;
using ZALMERA.Model;
using ZALMERA.Model.Exports;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.View.ProjectPage;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace ZALMERA.SolidOrgans.Export
{
  /// <summary>
  /// One instance can serve many exports: settings and configuration are fixed at construction,
  /// while the project state is replaced by every public call, so the extract methods read
  /// whichever view model was passed most recently.
  /// </summary>
  public class MapProjectToExportableDataSource
  {
    /// <summary>
    /// Null until a public method has run SetPrimaryExportSources; every builder below dereferences
    /// it without a check.
    /// </summary>
    private ProjectSO _project;
    private readonly ApplicationSettingsSO _settings;
    private readonly ApplicationConfiguration _appConfig;
    /// <summary>
    /// Passed to every ToEvreraFloat call in this class and to the timepoint information service,
    /// so it sets how many decimals each exported number shows.
    /// </summary>
    private int _numberOfDecimalPoints { get; set; }

    /// <summary>
    /// Chooses whose average chimerism fills the monitoring summary cells, is handed to the sample
    /// read averages, and is written as text into the report header.
    /// </summary>
    private SelectedIndividual _selectedIndividual { get; set; }

    /// <summary>
    /// Settings supply the organization texts and the date format; configuration supplies the
    /// application name, version and kit shown in each header.
    /// </summary>
    public MapProjectToExportableDataSource(
      ApplicationSettingsSO settings,
      ApplicationConfiguration appConfig)
    {
      this._settings = settings;
      this._appConfig = appConfig;
    }

    /// <summary>
    /// Must run after the validity check and before any builder, because the builders read these
    /// three fields rather than the view model.
    /// </summary>
    private void SetPrimaryExportSources(ProjectViewModel projectViewModel)
    {
      this._project = projectViewModel.ProjectSO;
      this._numberOfDecimalPoints = projectViewModel.NumberOfDecimalPoints;
      this._selectedIndividual = projectViewModel.selectedIndividual;
    }

    /// <summary>
    /// True for a null view model, for a view model without a project, and for a project whose
    /// screening fails its own validity check.
    /// </summary>
    private bool IsInputInvalid(ProjectViewModel projectViewModel)
    {
      if (projectViewModel == null)
        return true;

      return projectViewModel.ProjectSO == null || !projectViewModel.ProjectSO.Screening.CheckIfScreeningIsValid();
    }

    public FullProjectDataSourceSO GetFullProjectSerializableObject(
      ProjectViewModel projectViewModel)
    {
      // Throws a plain exception with no message before any field is set, so a rejected call
      // leaves the fields from the previous call untouched.
      if (this.IsInputInvalid(projectViewModel))
        throw new System.Exception();
      this.SetPrimaryExportSources(projectViewModel);

      return ExtractFullProjectSO();
    }

    public TimepointDataSourceSO GetTimepointSerializableObject(
      ProjectViewModel projectViewModel,
      TimepointSO timepoint)
    {
      // The timepoint argument is not checked here; when it carries a screening profile, that
      // profile replaces the project's screening in the profile section.
      if (this.IsInputInvalid(projectViewModel))
        throw new System.Exception();
      this.SetPrimaryExportSources(projectViewModel);

      return ExtractTimepointSO(timepoint);
    }

    public MonitoringDetailsDataSourceSO GetMonitoringDetailsSerializableObject(
      ProjectViewModel projectViewModel,
      ObservableCollection<TimepointSO> displayedTimepoints,
      DataTable informatives,
      DataTable uninformatives)
    {
      // The informative and uninformative tables arrive ready-made from the caller; only the
      // displayed timepoints are mapped inside this class.
      if (this.IsInputInvalid(projectViewModel))
        throw new System.Exception();
      this.SetPrimaryExportSources(projectViewModel);

      return ExtractMonitoringDetailsSO(displayedTimepoints, informatives, uninformatives);
    }

    /// <summary>
    /// The two monitoring parts are null when the project has no monitoring timepoints, so the
    /// report must accept null for them.
    /// </summary>
    private FullProjectDataSourceSO ExtractFullProjectSO()
    {
      return new FullProjectDataSourceSO()
      {
        GeneralProjectInfo = GetGeneralProjectInfoSO("Full project export"),
        ScreeningProfileInfo = GetScreeningProfileInfoSO(),
        ScreeningDetailsTable = GetScreeningDetailsDataTable(),
        MonitoringSummaryTable = GetMonitoringSummaryDataTable(),
        MonitoringSummaryDetails = GetMonitoringSummaryDetailsSO()
      };
    }

    /// <summary>
    /// The report name string is the only part of the header that differs between export kinds; the
    /// header's project mode still follows the project's screening, not the timepoint's.
    /// </summary>
    private TimepointDataSourceSO ExtractTimepointSO(TimepointSO t)
    {
      return new TimepointDataSourceSO()
      {
        GeneralProjectInfo = GetGeneralProjectInfoSO("Timepoint export"),
        ScreeningProfileInfo = GetScreeningProfileInfoSO(t),
        GeneralTimepointInfo = GetGeneralTimepointInfoSO(t),
        SampleSummaries = GetSampleSummariesSO(t)
      };
    }

    private MonitoringDetailsDataSourceSO ExtractMonitoringDetailsSO(
      ObservableCollection<TimepointSO> displayedTimepoints,
      DataTable informatives,
      DataTable uninformatives)
    {
      var dataSource = new MonitoringDetailsDataSourceSO();
      dataSource.GeneralProjectInfo = GetGeneralProjectInfoSO("Monitoring details export");
      dataSource.ScreeningProfileInfo = GetScreeningProfileInfoSO();

      // The service is built on each call with the current decimal count and subject, so its
      // timepoint data matches the formatting of the rest of this report.
      var mapper = new TimepointInformationService(_settings, _numberOfDecimalPoints, _selectedIndividual);
      dataSource.SelectedTimepoints = mapper.GetTimepointInformations(displayedTimepoints);
      // The caller's tables are assigned directly to the data source, with no columns or rows
      // changed here.
      dataSource.MonitoringDetailsInformativeMarkers = informatives;
      dataSource.MonitoringDetailsUninformativeMarkers = uninformatives;

      return dataSource;
    }
    /// <summary>
    /// Null comment and organization texts become empty strings. ProjectMode follows the project's
    /// screening flag. ReportDate is today's date with the time dropped, formatted with the
    /// selected date format.
    /// </summary>
    private GeneralProjectInfoSO GetGeneralProjectInfoSO(string reportName)
    {
      return new GeneralProjectInfoSO()
      {
        ProjectId = this._project.ProjectDetails.ProjectId,
        Comments = this._project.ProjectDetails.Comment == null ? string.Empty : this._project.ProjectDetails.Comment,
        ProjectMode = this._project.Screening.MultiTransplant ? "Multi transplant" : "Single transplant",
        ReportName = reportName,
        InstituteName = this._settings.OrganizationSettings.InstituteName == null ? string.Empty : this._settings.OrganizationSettings.InstituteName,
        DepartmentName = this._settings.OrganizationSettings.DepartmentName == null ? string.Empty : this._settings.OrganizationSettings.DepartmentName,
        Address = this._settings.OrganizationSettings.Address == null ? string.Empty : this._settings.OrganizationSettings.Address,
        ApplicationVersion = _appConfig.ApplicationVersion,
        ApplicationName = _appConfig.ApplicationName,
        SelectedSubject = this._selectedIndividual.ToString(),
        ReportDate = DateTime.Now.Date.ToEvreraDate(_settings.CultureSettings.SelectedDateFormat),
        UsedKit = _appConfig.UsedKitForReport,
      };
    }

    private ScreeningProfileInfoSO GetScreeningProfileInfoSO()
    {
      return this.GetScreeningProfileInfoSO(this._project.Screening);
    }

    /// <summary>
    /// Falls back to the project's screening when the timepoint is null or has no profile of its
    /// own.
    /// </summary>
    private ScreeningProfileInfoSO GetScreeningProfileInfoSO(TimepointSO timepoint)
    {
      return this.GetScreeningProfileInfoSO(timepoint?.ScreeningProfile ?? this._project.Screening);
    }

    /// <summary>
    /// The MultiTransplant flag decides between a two-row and a three-row subject table.
    /// </summary>
    private ScreeningProfileInfoSO GetScreeningProfileInfoSO(ScreeningSO screeningProfile)
    {
      if (screeningProfile.MultiTransplant)
        return this.GetScreeningInfoMultiTransplant(screeningProfile);
      return this.GetScreeningInfoSingleTransplant(screeningProfile);
    }

    /// <summary>
    /// Builds a recipient row and one donor row, both showing Donor1InformativeCount. The recipient
    /// row fills DiseaseInfo and leaves both transplantation fields null; the donor row fills
    /// MoreInfo, Related as "Yes" or "No", and the formatted transplantation date and type.
    /// </summary>
    private ScreeningProfileInfoSO GetScreeningInfoSingleTransplant(ScreeningSO screening)
    {
      return new ScreeningProfileInfoSO()
      {
        SubjectInformationTable =
          new List<SubjectInformationSO>()
          {
            new SubjectInformationSO()
            {
              Id = screening.Recipient.ID,
              Name = screening.Recipient.FullName == null ? string.Empty : screening.Recipient.FullName,
              DNASource = screening.Recipient.DNASource.ID,
              SampleName = screening.Recipient.ScreeningSample.SampleName,
              DiseaseInfo = screening.Recipient.MoreInfo == null ? string.Empty : screening.Recipient.MoreInfo,
              NumberOfInformativeMarkers = screening.Donor1InformativeCount.ToString(),
              TransplantationDate = null,
              TransplantationType = null
            },
            new SubjectInformationSO()
            {
              Id = screening.Transplant1.ID,
              Name = screening.Transplant1.FullName == null ? string.Empty : screening.Transplant1.FullName,
              DNASource = screening.Transplant1.DNASource.ID,
              SampleName = screening.Transplant1.ScreeningSample.SampleName,
              MoreInfo = screening.Transplant1.MoreInfo == null ? string.Empty : screening.Transplant1.MoreInfo,
              Related = screening.Transplant1.Related ? "Yes" : "No",
              TransplantationDate = screening.Transplant1.TransplantationDate.ToEvreraDate(_settings.CultureSettings.SelectedDateFormat),
              TransplantationType = screening.Transplant1.TransplantationType.ID,
              NumberOfInformativeMarkers = screening.Donor1InformativeCount.ToString()
            }
          },
        NumberOfUninformativeMarkers = screening.UninformativeCount.ToString(),
        TransplantationMode = "Single transplant"
      };
    }

    /// <summary>
    /// Same layout as the single case plus a Transplant2 row. Here the recipient row shows
    /// RecipientInformativeCount and each donor row shows its own count, Donor1 or Donor2, while
    /// the uninformative count is shared by the whole table.
    /// </summary>
    private ScreeningProfileInfoSO GetScreeningInfoMultiTransplant(ScreeningSO screening)
    {
      return new ScreeningProfileInfoSO()
      {
        SubjectInformationTable =
          new List<SubjectInformationSO>()
          {
            new SubjectInformationSO()
            {
              Id = screening.Recipient.ID,
              Name = screening.Recipient.FullName == null ? string.Empty : screening.Recipient.FullName,
              DNASource = screening.Recipient.DNASource.ID,
              SampleName = screening.Recipient.ScreeningSample.SampleName,
              DiseaseInfo = screening.Recipient.MoreInfo == null ? string.Empty : screening.Recipient.MoreInfo,
              NumberOfInformativeMarkers = screening.RecipientInformativeCount.ToString(),
              TransplantationDate = null,
              TransplantationType = null
            },
            new SubjectInformationSO()
            {
              Id = screening.Transplant1.ID,
              Name = screening.Transplant1.FullName == null ? string.Empty : screening.Transplant1.FullName,
              DNASource = screening.Transplant1.DNASource.ID,
              SampleName = screening.Transplant1.ScreeningSample.SampleName,
              MoreInfo = screening.Transplant1.MoreInfo == null ? string.Empty : screening.Transplant1.MoreInfo,
              Related = screening.Transplant1.Related ? "Yes" : "No",
              TransplantationDate = screening.Transplant1.TransplantationDate.ToEvreraDate(_settings.CultureSettings.SelectedDateFormat),
              TransplantationType = screening.Transplant1.TransplantationType.ID,
              NumberOfInformativeMarkers = screening.Donor1InformativeCount.ToString()
            },
            new SubjectInformationSO()
            {
              Id = screening.Transplant2.ID,
              Name = screening.Transplant2.FullName == null ? string.Empty : screening.Transplant2.FullName,
              DNASource = screening.Transplant2.DNASource.ID,
              SampleName = screening.Transplant2.ScreeningSample.SampleName,
              MoreInfo = screening.Transplant2.MoreInfo == null ? string.Empty : screening.Transplant2.MoreInfo,
              Related = screening.Transplant2.Related ? "Yes" : "No",
              TransplantationDate = screening.Transplant2.TransplantationDate.ToEvreraDate(_settings.CultureSettings.SelectedDateFormat),
              TransplantationType = screening.Transplant2.TransplantationType.ID,
              NumberOfInformativeMarkers = screening.Donor2InformativeCount.ToString()
            }
          },
        NumberOfUninformativeMarkers = screening.UninformativeCount.ToString(),
        TransplantationMode = "Multi transplant"
      };
    }
    
    /// <summary>
    /// Builds a table of string columns with one row per informativity-table entry: the marker id,
    /// whom it is informative for, and, for each subject, the genotype from the entry plus the VAF
    /// and three warning texts looked up in that subject's screening sample.
    /// </summary>
    private DataTable GetScreeningDetailsDataTable()
    {
      var screeningDetailsDataTable = new DataTable() { TableName = "ScreeningDetails" };
      screeningDetailsDataTable.Clear();
      screeningDetailsDataTable.Columns.Add("MarkerId");
      screeningDetailsDataTable.Columns.Add("InformativeFor");
      screeningDetailsDataTable.Columns.Add("RecipientGenotype");
      screeningDetailsDataTable.Columns.Add("RecipientVAF");
      screeningDetailsDataTable.Columns.Add("RecipientWarningLC");
      screeningDetailsDataTable.Columns.Add("RecipientWarningBN");
      screeningDetailsDataTable.Columns.Add("RecipientWarningUV");
      // The column set and the row branch below both key on this one flag, so every row writes
      // only columns that were added.
      var multiTransplantTimepoint = _project.Screening.MultiTransplant;
      if (multiTransplantTimepoint)
      {
        screeningDetailsDataTable.Columns.Add("Donor1Genotype");
        screeningDetailsDataTable.Columns.Add("Donor1VAF");
        screeningDetailsDataTable.Columns.Add("Donor1WarningLC");
        screeningDetailsDataTable.Columns.Add("Donor1WarningBN");
        screeningDetailsDataTable.Columns.Add("Donor1WarningUV");
        screeningDetailsDataTable.Columns.Add("Donor2Genotype");
        screeningDetailsDataTable.Columns.Add("Donor2VAF");
        screeningDetailsDataTable.Columns.Add("Donor2WarningLC");
        screeningDetailsDataTable.Columns.Add("Donor2WarningBN");
        screeningDetailsDataTable.Columns.Add("Donor2WarningUV");
      }
      else
      {
        // In single mode the one donor gets unprefixed Donor columns instead of Donor1 columns.
        screeningDetailsDataTable.Columns.Add("DonorGenotype");
        screeningDetailsDataTable.Columns.Add("DonorVAF");
        screeningDetailsDataTable.Columns.Add("DonorWarningLC");
        screeningDetailsDataTable.Columns.Add("DonorWarningBN");
        screeningDetailsDataTable.Columns.Add("DonorWarningUV");
      }
      using (var enumerator = this._project.Screening.InformativityTable.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          // The lambdas below capture this variable, which is fresh on each pass, so each lookup
          // matches the current entry's MarkerID.
          var i = enumerator.Current;
          var row = screeningDetailsDataTable.NewRow();
          row["MarkerId"] = (object)(i.MarkerID);
          row["RecipientGenotype"] = (object)(i.RecipientStat);
          row["InformativeFor"] = (object)(i.InformativeFor);
          // Each cell runs its own List.Find over the recipient's sample markers, matching SNPID
          // to the entry's MarkerID. The result is dereferenced directly, so the sample is
          // expected to hold every informative marker. The VAF percentage is turned into text and
          // then reformatted with the decimal count.
          row["RecipientVAF"] = (object)this._project.Screening.Recipient.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).VAFInPercentage.ToString().ToEvreraFloat(_numberOfDecimalPoints);
          // The three warning columns take the marker's low-coverage, background-noise and
          // unexpected-VAF flags, converted to text by their own extension methods.
          row["RecipientWarningLC"] = (object)this._project.Screening.Recipient.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).HasLowCoverage.HasLowCoverageToString();
          row["RecipientWarningBN"] = (object)this._project.Screening.Recipient.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).HasBackgroundNoise.HasBackgroundNoiseToString();
          row["RecipientWarningUV"] = (object)this._project.Screening.Recipient.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).HasUnexpectedVaf.HasUnexpectedVafToString();
          if (multiTransplantTimepoint)
          {
            // Donor genotypes come from the entry's Donor1Stat and Donor2Stat, and the marker
            // values come from Transplant1 and Transplant2 respectively.
            row["Donor1Genotype"] = (object)(i.Donor1Stat);
            row["Donor1VAF"] = (object)this._project.Screening.Transplant1.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).VAFInPercentage.ToString().ToEvreraFloat(_numberOfDecimalPoints);
            row["Donor1WarningLC"] = (object)this._project.Screening.Transplant1.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).HasLowCoverage.HasLowCoverageToString();
            row["Donor1WarningBN"] = (object)this._project.Screening.Transplant1.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).HasBackgroundNoise.HasBackgroundNoiseToString();
            row["Donor1WarningUV"] = (object)this._project.Screening.Transplant1.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).HasUnexpectedVaf.HasUnexpectedVafToString();
            row["Donor2Genotype"] = (object)(i.Donor2Stat);
            row["Donor2VAF"] = (object)this._project.Screening.Transplant2.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).VAFInPercentage.ToString().ToEvreraFloat(_numberOfDecimalPoints);
            row["Donor2WarningLC"] = (object)this._project.Screening.Transplant2.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).HasLowCoverage.HasLowCoverageToString();
            row["Donor2WarningBN"] = (object)this._project.Screening.Transplant2.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).HasBackgroundNoise.HasBackgroundNoiseToString();
            row["Donor2WarningUV"] = (object)this._project.Screening.Transplant2.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).HasUnexpectedVaf.HasUnexpectedVafToString();
          }
          else
          {
            // The single donor's cells read Donor1Stat and Transplant1, the same sources as the
            // Donor1 columns in multi mode.
            row["DonorGenotype"] = (object)(i.Donor1Stat);
            row["DonorVAF"] = (object)this._project.Screening.Transplant1.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).VAFInPercentage.ToString().ToEvreraFloat(_numberOfDecimalPoints);
            row["DonorWarningLC"] = (object)this._project.Screening.Transplant1.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).HasLowCoverage.HasLowCoverageToString();
            row["DonorWarningBN"] = (object)this._project.Screening.Transplant1.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).HasBackgroundNoise.HasBackgroundNoiseToString();
            row["DonorWarningUV"] = (object)this._project.Screening.Transplant1.ScreeningSample.Markers.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.ScreeningSampleMarkerSO>)(marker => ((SampleMarkerSO)marker).SNPID == i.MarkerID)).HasUnexpectedVaf.HasUnexpectedVafToString();
          }
          screeningDetailsDataTable.Rows.Add(row);
        }
      }
      return screeningDetailsDataTable;
    }

    /// <summary>
    /// The timepoint's Name becomes the Id and its ID becomes the Guid text. A single timepoint
    /// gets one day count, while a multi timepoint gets two.
    /// </summary>
    private GeneralTimepointInfoSO GetGeneralTimepointInfoSO(TimepointSO timepoint)
    {
      var multiTransplantTimepoint = timepoint.MultiTransplantTimepoint;
      var generalTimepointInfo = new GeneralTimepointInfoSO()
      {
        Id = timepoint.Name,
        Guid = timepoint.ID.ToString(),
        Date = timepoint.Date.ToEvreraDate(_settings.CultureSettings.SelectedDateFormat),
        DNASourceId = timepoint.DNASource.ID,
        Comment = timepoint.Comments
      };
      if (!multiTransplantTimepoint)
      {
        generalTimepointInfo.DaysAfterTransplantation = timepoint.DaysAfterTranplantation.ToString();
      }
      else
      {
        // The first count reuses the timepoint's stored DaysAfterTranplantation value and is not
        // recomputed here.
        generalTimepointInfo.DaysAfterTransplantation1 = timepoint.DaysAfterTranplantation.ToString();
        // Times are dropped before subtracting: a timepoint at 14:00 on the day after a second
        // transplantation recorded at 09:00 gives 1, and a timepoint before that transplantation
        // gives a negative count. The result is empty when the timepoint has no profile or no
        // second transplant.
        generalTimepointInfo.DaysAfterTransplantation2 = timepoint.ScreeningProfile?.Transplant2 == null ? string.Empty : (timepoint.Date.Date - timepoint.ScreeningProfile.Transplant2.TransplantationDate.Date).Days.ToString();
      }
      return generalTimepointInfo;
    }

    /// <summary>
    /// Produces one summary per monitoring sample, in the timepoint's sample order. Each summary
    /// repeats the timepoint's date and mode.
    /// </summary>
    private List<SampleSummarySO> GetSampleSummariesSO(TimepointSO timepoint)
    {
      var sampleSummaryList = new List<SampleSummarySO>();
      using (var enumerator = timepoint.MonitoringSamples.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          var i = enumerator.Current;
          var sampleSummarySo = new SampleSummarySO()
          {
            Name = i.Name,
            CategoryId = i.Category.ID,
            Date = timepoint.Date.ToEvreraDate(_settings.CultureSettings.SelectedDateFormat),
            Mode = timepoint.MultiTransplantTimepoint ? "Multi" : "Single",
            HasPossibleMixup = BoolToHasMixup.ToHasMixup(i.HasPossibleMixup),
            AverageTotalReads = i.GetSampleAverageCleanReads(this._selectedIndividual).ToString("F0"),
            AverageNoisyReads = i.GetSampleAverageNoisyReads(this._selectedIndividual).ToString("F0"),
            cfDNARecipient = i.AVGChimerismForRecipient.ToString().ToEvreraFloat(_numberOfDecimalPoints),
            StandardDeviationRecipient = i.SDChimerismForRecipient.ToString().ToEvreraFloat(_numberOfDecimalPoints),
            CoefficientOfVariationRecipient = i.CVChimerismForRecipient.ToString().ToEvreraFloat(_numberOfDecimalPoints),
            cfDNADonor1 = i.AVGChimerismForDonor1.ToString().ToEvreraFloat(_numberOfDecimalPoints),
            StandardDeviationDonor1 = i.SDChimerismForDonor1.ToString().ToEvreraFloat(_numberOfDecimalPoints),
            CoefficientOfVariationDonor1 = i.CVChimerismForDonor1.ToString().ToEvreraFloat(_numberOfDecimalPoints)
          };
          // Donor2 figures are filled only for multi timepoints, and "NA" replaces a missing
          // value. Single timepoints leave these three fields unset.
          if (timepoint.MultiTransplantTimepoint)
          {
            sampleSummarySo.cfDNADonor2 = i.AVGChimerismForDonor2.HasValue ? i.AVGChimerismForDonor2.Value.ToEvreraFloat(_numberOfDecimalPoints) : "NA";
            sampleSummarySo.StandardDeviationDonor2 = i.SDChimerismForDonor2.HasValue ? i.SDChimerismForDonor2.Value.ToEvreraFloat(_numberOfDecimalPoints) : "NA";
            sampleSummarySo.CoefficientOfVariationDonor2 = i.CVChimerismForDonor2.HasValue ? i.CVChimerismForDonor2.Value.ToEvreraFloat(_numberOfDecimalPoints) : "NA";
          }
          sampleSummaryList.Add(sampleSummarySo);
        }
      }
      return sampleSummaryList;
    }

    /// <summary>
    /// Builds a wide table with one row per monitoring timepoint: four fixed columns, then one
    /// column per sample category found in any timepoint. Each category cell holds the selected
    /// individual's average chimerism from that category's sample.
    /// </summary>
    private DataTable GetMonitoringSummaryDataTable()
    {
      var monitoringSummaryDataTable = new DataTable() { TableName = "MonitoringSummary" };
      monitoringSummaryDataTable.Clear();
      // Returns null rather than an empty table when there are no timepoints; the table created
      // above is then not used.
      if (_project.Monitoring.MonitoringTimepoints == null || _project.Monitoring.MonitoringTimepoints.Count == 0)
        return null;
      // Collects distinct category IDs in first-seen order. For example, timepoints with
      // categories X,Y and then Y,Z give the columns X, Y, Z.
      var stringList = new List<string>();
      using (var enumerator = _project.Monitoring.MonitoringTimepoints.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          foreach (MonitoringSampleSO i in enumerator.Current.MonitoringSamples)
          {
            if (!stringList.Contains(i.Category.ID))
            {
              stringList.Add(i.Category.ID);
            }
          }
        }
      }
      monitoringSummaryDataTable.Columns.Add("TimepointId");
      monitoringSummaryDataTable.Columns.Add("DNASource");
      monitoringSummaryDataTable.Columns.Add("Date");
      monitoringSummaryDataTable.Columns.Add("DaysAfterTransplantation");
      using (List<string>.Enumerator enumerator = stringList.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          string str = enumerator.Current;
          // Category IDs become column names here and are used again as row indexers below, so
          // cells land under the matching category.
          monitoringSummaryDataTable.Columns.Add(str);
        }
      }
      using (IEnumerator<TimepointSO> enumerator = _project.Monitoring.MonitoringTimepoints.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          var current = enumerator.Current;
          var row = monitoringSummaryDataTable.NewRow();
          row["TimepointId"] = (object)(current.Name);
          row["DNASource"] = (object)(current.DNASource.ID);
          row["Date"] = (object)(current.Date.ToEvreraDate(_settings.CultureSettings.SelectedDateFormat));
          row["DaysAfterTransplantation"] = (object)current.DaysAfterTranplantation.ToString();
          using (List<string>.Enumerator enumerator1 = stringList.GetEnumerator())
          {
            while (enumerator1.MoveNext())
            {
              string i = enumerator1.Current;
              // Categories the timepoint lacks are skipped, so their cells stay DBNull; in the
              // example, the first timepoint's Z cell stays empty. When several samples share a
              // category, Find uses the first.
              if (!current.MonitoringSamples.Exists(sample => sample.Category.ID == i))
                continue;
              var monitoringSample = current.MonitoringSamples.Find((Predicate<ZALMERA.Model.ModelSolidOrgans.MonitoringSampleSO>)(sample => sample.Category.ID == i));
              // The selected individual's text picks the figure: "Recipient" and any unmatched
              // text give the recipient average, "Donor1" and "Donor" give the first donor, and
              // "Donor2" gives the second donor, or "-" when that value is missing.
              var str1 = this._selectedIndividual.ToString();
              row[i] = (object)(str1 == "Recipient" 
                ? monitoringSample.AVGChimerismForRecipient.ToString().ToEvreraFloat(_numberOfDecimalPoints) 
                : str1 == "Donor1" 
                  ? monitoringSample.AVGChimerismForDonor1.ToString().ToEvreraFloat(_numberOfDecimalPoints) : str1 == "Donor" 
                    ? monitoringSample.AVGChimerismForDonor1.ToString().ToEvreraFloat(_numberOfDecimalPoints) : str1 == "Donor2" 
                      ? (monitoringSample.AVGChimerismForDonor2.HasValue ? monitoringSample.AVGChimerismForDonor2.ToString().ToEvreraFloat(_numberOfDecimalPoints) : "-") : monitoringSample.AVGChimerismForRecipient.ToString().ToEvreraFloat(_numberOfDecimalPoints));
            }
          }
          monitoringSummaryDataTable.Rows.Add(row);
        }
      }
      return monitoringSummaryDataTable;
    }

    /// <summary>
    /// Produces one summary entry per timepoint, each with its sample overview; returns null when
    /// there are no timepoints, like the monitoring table.
    /// </summary>
    private List<MonitoringSummarySO> GetMonitoringSummaryDetailsSO()
    {
      if (_project.Monitoring.MonitoringTimepoints == null || _project.Monitoring.MonitoringTimepoints.Count == 0)
        return null;
      var timepointDetailsList = new List<MonitoringSummarySO>();
      using (var enumerator = this._project.Monitoring.MonitoringTimepoints.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          var current = enumerator.Current;
          var timepointDetails = new MonitoringSummarySO()
          {
            TimepointId = current.Name,
            TimepointMode = current.MultiTransplantTimepoint ? "Multi" : "Single",
            DNASource = current.DNASource.ID,
            Date = current.Date.ToEvreraDate(_settings.CultureSettings.SelectedDateFormat),
            SampleOverview = GetSampleOverview(current)
          };
          // Single timepoints fill one day count; multi timepoints fill two, the same way as the
          // timepoint header.
          if (!current.MultiTransplantTimepoint)
          {
            timepointDetails.DaysAfterTransplantation = current.DaysAfterTranplantation.ToString();
          }
          else
          {
            timepointDetails.DaysAfterTransplantation1 = current.DaysAfterTranplantation.ToString();
            // Uses the same date-only day count as the timepoint header: empty when the timepoint
            // has no profile or no second transplant, otherwise whole days from the second
            // transplantation to the timepoint.
            timepointDetails.DaysAfterTransplantation2 = (string)(current.ScreeningProfile?.Transplant2 == null ? (object)string.Empty : (object)(current.Date.Date - current.ScreeningProfile.Transplant2.TransplantationDate.Date).Days.ToString());
          }
          timepointDetailsList.Add(timepointDetails);
        }
      }
      return timepointDetailsList;
    }

    /// <summary>
    /// Lists each sample's average, standard deviation and coefficient of variation for the
    /// recipient and the first donor, formatted with the decimal count. Second-donor figures are
    /// added only on multi timepoints.
    /// </summary>
    private List<MonitoringSummarySampleSO> GetSampleOverview(TimepointSO timepoint)
    {
      var monitoringSummarySampleList = new List<MonitoringSummarySampleSO>();
      using (var enumerator = timepoint.MonitoringSamples.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          var current = enumerator.Current;
          var chimerismSo = new MonitoringSummarySampleSO()
          {
            Name = current.Name,
            Category = current.Category.ID,
            cfDNARecipient = current.AVGChimerismForRecipient.ToString().ToEvreraFloat(_numberOfDecimalPoints),
            StandardDeviationRecipient = current.SDChimerismForRecipient.ToString().ToEvreraFloat(_numberOfDecimalPoints),
            CoefficientOfVariationRecipient = current.CVChimerismForRecipient.ToString().ToEvreraFloat(_numberOfDecimalPoints),
            cfDNADonor1 = current.AVGChimerismForDonor1.ToString().ToEvreraFloat(_numberOfDecimalPoints),
            StandardDeviationDonor1 = current.SDChimerismForDonor1.ToString().ToEvreraFloat(_numberOfDecimalPoints),
            CoefficientOfVariationDonor1 = current.CVChimerismForDonor1.ToString().ToEvreraFloat(_numberOfDecimalPoints)
          };
          bool multiTransplantTimepoint = timepoint.MultiTransplantTimepoint;
          if (multiTransplantTimepoint)
          {
            // "NA" stands in for any second-donor figure without a value, matching the timepoint
            // export's sample summaries.
            chimerismSo.cfDNADonor2 = current.AVGChimerismForDonor2.HasValue ? current.AVGChimerismForDonor2.Value.ToEvreraFloat(_numberOfDecimalPoints) : "NA";
            chimerismSo.StandardDeviationDonor2 = current.SDChimerismForDonor2.HasValue ? current.SDChimerismForDonor2.Value.ToEvreraFloat(_numberOfDecimalPoints) : "NA";
            chimerismSo.CoefficientOfVariationDonor2 = current.CVChimerismForDonor2.HasValue ? current.CVChimerismForDonor2.Value.ToEvreraFloat(_numberOfDecimalPoints) : "NA";
          }
          monitoringSummarySampleList.Add(chimerismSo);
        }
      }
      return monitoringSummarySampleList;
    }
  }
}
