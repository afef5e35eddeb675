using ZALMERA.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace ALLETRO.UI.WPF.Reports.ScreeningDetailsReport
{
    /// <summary>
    /// One-way converter from a project to a list of report rows. ConvertBack always throws.
    /// </summary>
    public class ScreeningToDataTableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            {
                ProjectV3 proj = value as ProjectV3;

                // Short-circuit means InitializeProjectIfValid runs only when Screening exists.
                // Either failure yields null, so the report gets no rows.
                if (proj.Screening == null || !proj.InitializeProjectIfValid())
                {
                    return null;
                }
                else
                {
                    List<ScreeningDetailReShaper> markerInfos = new List<ScreeningDetailReShaper>();

                    foreach (Informativity info in proj.Screening.InformativityTable)
                    {
                        ScreeningSampleMarkerV3? dONoR2 = null;
                        // Find returns null when a sample lacks this marker. The row is still
                        // added, with that sample's marker empty.
                        ScreeningSampleMarkerV3? dOR1 = proj.Screening.Donor1.ScreeningSample.Markers.Find(marker => marker.SNPID == info.MarkerID); ;
                        ScreeningSampleMarkerV3? rEC = proj.Screening.Recipient.ScreeningSample.Markers.Find(marker => marker.SNPID == info.MarkerID);
                        // Donor2 is searched only for dual-donor screenings. Otherwise the row's
                        // second donor marker stays null.
                        if (proj.Screening.DualDonor)
                        {
                            dONoR2 = proj.Screening.Donor2.ScreeningSample.Markers.Find(marker => marker.SNPID == info.MarkerID);
                        }
                        string marker = info.MarkerID;
                        bool isInformative = IsInformative(info);
                        string combinedStat = GetCombinedStat(info);
                        InformativeFor informativeFor = GetForDonor(info);
                        markerInfos.Add(new ScreeningDetailReShaper(marker, isInformative, informativeFor, combinedStat, rEC, dOR1, dONoR2));
                    }
                    // OrderBy is stable, so rows sharing an InformativeFor value keep their
                    // InformativityTable order. Groups follow the enum's underlying values.
                    List<ScreeningDetailReShaper> ski = markerInfos.OrderBy(q => q.InformativeFor).ToList();
                    return ski;
                }
            }
        }

        private InformativeFor GetForDonor(Informativity pCARD)
        {
            InformativeFor t = pCARD.InformativeFor;
            return t;
        }

        /// <summary>
        /// Non-informative markers always show "-", whatever CombinedStat holds.
        /// </summary>
        private string GetCombinedStat(Informativity informativity)
        {
            string stat = null;
            if (informativity.IsInformative)
            {
                stat = informativity.CombinedStat;
            }
            else
            {
                stat = "-";
            }
            return stat;
        }

        private bool IsInformative(Informativity informativity)
        {
            bool t = informativity.IsInformative;
            return t;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
