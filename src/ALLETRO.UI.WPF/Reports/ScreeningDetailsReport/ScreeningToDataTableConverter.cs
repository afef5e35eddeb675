/*
 * Turns a ProjectV3 into the rows of a screening details report, as a one-way WPF binding
 * converter. For each entry in the screening's informativity table it finds the matching marker by
 * SNPID in the recipient and donor samples, and adds one ScreeningDetailReShaper row. The rows are
 * returned sorted by InformativeFor. Null input, a missing screening, or a project that fails
 * InitializeProjectIfValid all yield null.
 */
using ZALMERA.Model;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace ALLETRO.UI.WPF.Reports.ScreeningDetailsReport
{
    public class ScreeningToDataTableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return null;
            }
            {
                ProjectV3 project = value as ProjectV3;

                // The null check on Screening short-circuits, so InitializeProjectIfValid only
                // runs when a screening exists.
                if (project.Screening == null || !project.InitializeProjectIfValid())
                {
                    return null;
                }
                else
                {
                    List<ScreeningDetailReShaper> markerInfos = new List<ScreeningDetailReShaper>();

                    foreach (Informativity info in project.Screening.InformativityTable)
                    {
                        ScreeningSampleMarkerV3? donor2Marker = null;
                        // Find returns the first marker whose SNPID equals the row's MarkerID, or
                        // the type's default when no marker matches.
                        ScreeningSampleMarkerV3? donor1Marker = project.Screening.Donor1.ScreeningSample.Markers.Find(marker => marker.SNPID == info.MarkerID);
                        ScreeningSampleMarkerV3? recipientMarker = project.Screening.Recipient.ScreeningSample.Markers.Find(marker => marker.SNPID == info.MarkerID);
                        // Donor2 is only searched in dual-donor projects; otherwise its marker
                        // stays null.
                        if (project.Screening.DualDonor)
                        {
                            donor2Marker = project.Screening.Donor2.ScreeningSample.Markers.Find(marker => marker.SNPID == info.MarkerID);
                        }
                        string marker = info.MarkerID;
                        bool isInformative = IsInformative(info);
                        string combinedStat = GetCombinedStat(info);
                        InformativeFor informativeFor = GetForDonor(info);
                        markerInfos.Add(new ScreeningDetailReShaper(marker, isInformative, informativeFor, combinedStat, recipientMarker, donor1Marker, donor2Marker));
                    }
                    // OrderBy is a stable sort, so rows with equal InformativeFor keep their
                    // informativity table order.
                    List<ScreeningDetailReShaper> sortedRows = markerInfos.OrderBy(q => q.InformativeFor).ToList();
                    return sortedRows;
                }
            }
        }

        private InformativeFor GetForDonor(Informativity pCARD)
        {
            InformativeFor t = pCARD.InformativeFor;
            return t;
        }

        /// <summary>
        /// Non-informative markers show "-" in place of their combined statistic.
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
        /// <summary>
        /// Reverse conversion is not supported and always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
