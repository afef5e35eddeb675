/*
 * Turns a collection of solid-organ timepoints into export records. Each timepoint becomes a
 * TimepointInformationSO with formatted dates and transplant data, plus one SampleInformationSO
 * per monitoring sample. Each sample in turn carries its markers, split into informative and
 * uninformative lists. Control runs top-down from GetTimepointInformations through the private
 * builders, which all read the three constructor values: the culture's date format, the export
 * decimal places and the selected individual. At every level, the timepoint's
 * MultiTransplantTimepoint flag decides whether the single-donor fields or the numbered
 * Donor1/Donor2 fields are filled.
 */
using ZALMERA.Model;
using ZALMERA.Model.Exports;
using ZALMERA.Model.ModelSolidOrgans;
using ZALMERA.SolidOrgans.Export;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALMERA.SolidOrgans
{
    internal class TimepointInformationService
    {
        private readonly ApplicationSettingsSO _applicationSettings;
        /// <summary>
        /// Passed to every ToEvreraFloat call, so chimerism averages, SD, CV and VAF values all
        /// share one precision.
        /// </summary>
        private readonly int _exportDecimalPlacings;
        /// <summary>
        /// Passed to the per-sample read-average methods, so the exported read counts depend on
        /// which individual is selected.
        /// </summary>
        private readonly SelectedIndividual _selectedIndividual;

        public TimepointInformationService(ApplicationSettingsSO applicationSettings, int exportDecimalPlacings, SelectedIndividual selectedIndividual)
        {
            _applicationSettings = applicationSettings;
            _exportDecimalPlacings = exportDecimalPlacings;
            _selectedIndividual = selectedIndividual;
        }

        /// <summary>
        /// Output keeps the collection's order, one entry per timepoint; an empty collection gives
        /// an empty list.
        /// </summary>
        public List<TimepointInformationSO> GetTimepointInformations(ObservableCollection<TimepointSO> timepoints)
        {
            List<TimepointInformationSO> timepointInformations = new List<TimepointInformationSO>();
            foreach (var timepoint in timepoints)
            {
                timepointInformations.Add(GetTimepointInformation(timepoint));
            }

            return timepointInformations;
        }

        private TimepointInformationSO GetTimepointInformation(TimepointSO timepointSO)
        {
            // SampleInfos starts as an empty list so the sample loop below can append to it.
            TimepointInformationSO timepointInformationSO = new()
            {
                TimepointName = timepointSO.Name,
                TimepointDate = timepointSO.Date.ToEvreraDate(_applicationSettings.CultureSettings.SelectedDateFormat),
                TimepointMode = timepointSO.MultiTransplantTimepoint ? "Multi transplant" : "Single transplant",
                DNASourceId = timepointSO.DNASource.ID,
                TimepointId = timepointSO.ID.ToString(),
                TimepointComment = timepointSO.Comments,
                ScreeningProfileId = timepointSO.ScreeningProfileID.ToString(),
                SampleInfos = new List<SampleInformationSO>()

            };

            // Runs after the object is built because it only sets the transplant fields matching
            // the timepoint's mode.
            GetTransplantInformation(timepointInformationSO, timepointSO);

            foreach (var MonitoringSampleSO in timepointSO.MonitoringSamples)
            {
                timepointInformationSO.SampleInfos.Add(GetSampleInformation(timepointSO, MonitoringSampleSO));
            }

            return timepointInformationSO;
        }

        private void GetTransplantInformation(TimepointInformationSO timepointInformationSO, TimepointSO timepointSO)
        {
            // Single-transplant timepoints fill only the unsuffixed fields and leave the numbered
            // ones unset; the transplantation date is taken from ScreeningDate.
            if (!timepointSO.MultiTransplantTimepoint)
            {
                timepointInformationSO.DaysAfterTransplantation = timepointSO.DaysAfterTranplantation.ToString();
                timepointInformationSO.TransplantationDate = timepointSO.ScreeningDate.ToEvreraDate(_applicationSettings.CultureSettings.SelectedDateFormat);
                return;
            }
            // DaysAfterTransplantation1 reuses the same stored value that single mode writes to
            // DaysAfterTransplantation.
            timepointInformationSO.DaysAfterTransplantation1 = timepointSO.DaysAfterTranplantation.ToString();
            // Only calendar dates are subtracted, because .Date drops the time of day. For
            // example, a timepoint at 08:00 and a second transplant at 20:00 the previous day
            // gives "1", not "0". If there is no profile or no second transplant, the field is an
            // empty string.
            timepointInformationSO.DaysAfterTransplantation2 = timepointSO.ScreeningProfile?.Transplant2 is not null ? (timepointSO.Date.Date - timepointSO.ScreeningProfile.Transplant2.TransplantationDate.Date).Days.ToString() : string.Empty;
            timepointInformationSO.TransplantationDate1 = timepointSO.ScreeningDate.ToEvreraDate(_applicationSettings.CultureSettings.SelectedDateFormat);
            timepointInformationSO.TransplantationDate2 = timepointSO.ScreeningProfile?.Transplant2 is not null ? timepointSO.ScreeningProfile.Transplant2.TransplantationDate.ToEvreraDate(_applicationSettings.CultureSettings.SelectedDateFormat) : string.Empty;
        }

        private SampleInformationSO GetSampleInformation(TimepointSO timepointSO, MonitoringSampleSO MonitoringSampleSO)
        {
            // SampleDate comes from the timepoint, not the sample. The read averages use the "F0"
            // format, so they are rounded to whole numbers (1234.6 becomes "1235").
            // AverageTotalReads is filled from the clean-read average.
            SampleInformationSO sampleInformationSO = new()
            {
                SampleName = MonitoringSampleSO.Name,
                SampleDate = timepointSO.Date.ToEvreraDate(_applicationSettings.CultureSettings.SelectedDateFormat),
                CategoryId = MonitoringSampleSO.Category.ID,
                AVGcfDNAForRecipient = MonitoringSampleSO.AVGChimerismForRecipient.ToString().ToEvreraFloat(_exportDecimalPlacings),
                SDcfDNAForRecipient = MonitoringSampleSO.SDChimerismForRecipient.ToString().ToEvreraFloat(_exportDecimalPlacings),
                CVcfDNAForRecipient = MonitoringSampleSO.CVChimerismForRecipient.ToString().ToEvreraFloat(_exportDecimalPlacings),
                HasPossibleMixup = MonitoringSampleSO.HasPossibleMixup.ToHasMixup(),
                AverageNoisyReads = MonitoringSampleSO.GetSampleAverageNoisyReads(_selectedIndividual).ToString("F0"),
                AverageTotalReads = MonitoringSampleSO.GetSampleAverageCleanReads(_selectedIndividual).ToString("F0"),
                MarkerInfos = GetMarkerInformation(timepointSO, MonitoringSampleSO),
            };

            // Single mode writes the Donor1 statistics into the unsuffixed donor fields.
            if (!timepointSO.MultiTransplantTimepoint)
            {
                sampleInformationSO.AVGcfDNAForDonor = MonitoringSampleSO.AVGChimerismForDonor1.ToString().ToEvreraFloat(_exportDecimalPlacings);
                sampleInformationSO.SDcfDNAForDonor = MonitoringSampleSO.SDChimerismForDonor1.ToString().ToEvreraFloat(_exportDecimalPlacings);
                sampleInformationSO.CVcfDNAForDonor = MonitoringSampleSO.CVChimerismForDonor1.ToString().ToEvreraFloat(_exportDecimalPlacings);
            }
            else
            {
                sampleInformationSO.AVGcfDNAForDonor1 = MonitoringSampleSO.AVGChimerismForDonor1.ToString().ToEvreraFloat(_exportDecimalPlacings);
                sampleInformationSO.SDcfDNAForDonor1 = MonitoringSampleSO.SDChimerismForDonor1.ToString().ToEvreraFloat(_exportDecimalPlacings);
                sampleInformationSO.CVcfDNAForDonor1 = MonitoringSampleSO.CVChimerismForDonor1.ToString().ToEvreraFloat(_exportDecimalPlacings);
                // Second-donor statistics are nullable and are formatted from the value directly.
                // A missing value becomes "NA", unlike the missing transplant fields, which are
                // empty strings.
                sampleInformationSO.AVGcfDNAForDonor2 = MonitoringSampleSO.AVGChimerismForDonor2 is not null ? MonitoringSampleSO.AVGChimerismForDonor2.Value.ToEvreraFloat(_exportDecimalPlacings) : "NA";
                sampleInformationSO.SDcfDNAForDonor2 = MonitoringSampleSO.SDChimerismForDonor2 is not null ? MonitoringSampleSO.SDChimerismForDonor2.Value.ToEvreraFloat(_exportDecimalPlacings) : "NA";
                sampleInformationSO.CVcfDNAForDonor2 = MonitoringSampleSO.CVChimerismForDonor2 is not null ? MonitoringSampleSO.CVChimerismForDonor2.Value.ToEvreraFloat(_exportDecimalPlacings) : "NA";
            }

            return sampleInformationSO;
        }

        /// <summary>
        /// Each marker goes into exactly one list. adjustedChimerism is overwritten on every pass,
        /// so only the current marker's InformativeFor value decides where it goes.
        /// </summary>
        private MarkersInfoSO GetMarkerInformation(TimepointSO timepointSO, MonitoringSampleSO MonitoringSampleSO)
        {
            List<MarkerInformationSO> informativeMarkers = new();
            List<MarkerInformationSO> uninformativeMarkers = new();

            bool adjustedChimerism = false;
            foreach (var monitoringMarkerSO in MonitoringSampleSO.Markers)
            {
                var markerInformationSO = GetMarkerInformation(timepointSO, monitoringMarkerSO);
                adjustedChimerism = monitoringMarkerSO.InformativeFor == InformativeForSO.Uninformative;

                if (!adjustedChimerism)
                {
                    informativeMarkers.Add(markerInformationSO);
                }
                else
                {
                    uninformativeMarkers.Add(markerInformationSO);
                }
            }

            return new()
            {
                InformativeMarkers = informativeMarkers,
                UninformativeMarkers = uninformativeMarkers
            };
        }

        private MarkerInformationSO GetMarkerInformation(TimepointSO timepointSO, MonitoringSampleMarkerSO monitoringMarkerSO)
        {
            // First throws InvalidOperationException when the informativity table has no row for
            // this SNP ID; if there are duplicate rows, the earliest one is used.
            var informativityInfo = timepointSO.InformativityTable.First(info => info.MarkerID == monitoringMarkerSO.SNPID);
            MarkerInformationSO markerInformationSO = new()
            {
                MarkerId = monitoringMarkerSO.SNPID,
                RecipientStat = informativityInfo.RecipientStat,
                InformativeFor = monitoringMarkerSO.InformativeFor.ToString(),
                HasBackgroundNoise = monitoringMarkerSO.HasBackgroundNoise.ToString(),
                HasLowCoverage = monitoringMarkerSO.HasLowCoverage.ToString(),
                HasPossibleSmu = monitoringMarkerSO.PossibleSampleMixup.ToString(),
            };

            // Multi-transplant timepoints export both donor statistics; single ones map Donor1Stat
            // to DonorStat.
            if (timepointSO.MultiTransplantTimepoint)
            {
                markerInformationSO.Donor1Stat = informativityInfo.Donor1Stat;
                markerInformationSO.Donor2Stat = informativityInfo.Donor2Stat;
            }
            else
            {
                markerInformationSO.DonorStat = informativityInfo.Donor1Stat;
            }

            // Uninformative markers export only their VAF and return early, leaving the cfDNA
            // fields and IsUsed unset.
            if (monitoringMarkerSO.InformativeFor == InformativeForSO.Uninformative)
            {
                markerInformationSO.Vaf = monitoringMarkerSO.VAF.ToString().ToEvreraFloat(_exportDecimalPlacings);
                return markerInformationSO;
            }

            // In multi mode, only the combined Chimerism value is exported. In single mode,
            // recipient and donor chimerism go into separate fields, with Chimerism treated as the
            // donor value.
            if (timepointSO.MultiTransplantTimepoint)
            {
                markerInformationSO.cfDNA = monitoringMarkerSO.Chimerism.ToString().ToEvreraFloat(_exportDecimalPlacings);
            }
            else
            {
                markerInformationSO.cfDNARecipient = monitoringMarkerSO.ChimerismRecipient.ToString().ToEvreraFloat(_exportDecimalPlacings);
                markerInformationSO.cfDNADonor = monitoringMarkerSO.Chimerism.ToString().ToEvreraFloat(_exportDecimalPlacings);
            }

            // Reached only by informative markers, so IsUsed appears only in the informative list.
            markerInformationSO.IsUsed = monitoringMarkerSO.IsUsed.ToString();

            return markerInformationSO;
        }
    }
}
