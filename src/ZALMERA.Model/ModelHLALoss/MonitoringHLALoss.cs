/*
 * Holds the dated timepoints of one HLA loss monitoring and provides lookups, selection and sample
 * edits over them. AddNewTimepoint keeps the list in newest-date-first order, and
 * getTimepointWasChanged and getSampleWasChanged read the first entry of that list.
 * SelectTimepoint and SelectLatestTimepointWithSamples clear every IsSelected flag before setting
 * at most one. Sample additions and removals are handed to the matching timepoint, which is found
 * by ID, by name or by whether it holds the sample.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZALMERA.Common;

namespace ZALMERA.Model.ModelHLALoss
{
    public class MonitoringHLALoss : CommonBase
    {
        /// <summary>
        /// AddNewTimepoint swaps in a new instance each time, so code holding an earlier reference
        /// to this collection does not see later additions.
        /// </summary>
        public ObservableCollection<TimepointHLALoss> MonitoringTimepoints { get; set; }

        public MonitoringHLALoss()
        {
            MonitoringTimepoints = new ObservableCollection<TimepointHLALoss>();
        }

        internal void AddNewTimepoint(TimepointHLALoss newtp)
        {
            if (MonitoringTimepoints == null)
            {
                MonitoringTimepoints = new ObservableCollection<TimepointHLALoss>();
            }

            MonitoringTimepoints.Add(newtp);

            // Rebuilding the collection sorted by descending Date puts the newest first, e.g. days
            // 9 and 5 plus a new day 7 give 9, 7, 5. The property change is raised by hand because
            // the instance itself is replaced.
            MonitoringTimepoints = new ObservableCollection<TimepointHLALoss>(MonitoringTimepoints.OrderByDescending(tp => tp.Date));
            RaisePropertyChanged("MonitoringTimepoints");
        }

        internal TimepointHLALoss getTimepointWasChanged()
        {
            // Returns the first entry in list order, which is the newest after AddNewTimepoint, or
            // null when the list is empty.
            return MonitoringTimepoints.FirstOrDefault();
        }

        internal MonitoringSampleHLALoss getSampleWasChanged()
        {
            // Needs at least one timepoint, since the member access runs on the result of
            // getTimepointWasChanged.
            return getTimepointWasChanged().MonitoringSamples.FirstOrDefault();
        }

        /// <summary>
        /// Removes the sample from the first timepoint that holds it.
        /// </summary>
        internal void RemoveSample(MonitoringSampleHLALoss sampleToBeRemoved)
        {
            foreach (TimepointHLALoss tp in MonitoringTimepoints)
            {
                if (tp.MonitoringSamples.Contains(sampleToBeRemoved))
                {
                    tp.RemoveSample(sampleToBeRemoved);
                    // Only the first timepoint in list order that holds the sample loses it, so
                    // the same sample listed under two timepoints stays in the later one.
                    break; //da Liste bei Erstellung neuer Probe angepasst werden muss
                }
            }
        }

        internal List<TimepointHLALoss> getSelectedTimepoints()
        {
            return MonitoringTimepoints.Where(tp => tp.IsSelected).ToList();
        }

        internal bool IsAnyTimepointSelected()
        {
            return MonitoringTimepoints.Where(tp => tp.IsSelected).Any();
        }

        internal void SelectTimepoint(TimepointHLALoss timepoint)
        {
            if (MonitoringTimepoints == null)
            {
                return;
            }

            MonitoringTimepoints.ToList()
                .ForEach(tp => tp.IsSelected = false);

            if (timepoint != null)
            {
                // The match is by ID, so the stored instance is selected even when a copy is
                // passed. Single throws if no timepoint, or more than one, has that ID.
                MonitoringTimepoints.Single(tp => tp.ID == timepoint.ID).IsSelected = true;
            }
        }

        internal void AddSample(TimepointHLALoss timepoint, MonitoringSampleHLALoss sample, bool answer)
        {
            if (sample != null)
            {
                // A null sample is ignored, but an unknown timepoint ID makes First throw.
                MonitoringTimepoints.First(tp => tp.ID == timepoint.ID).AddSample(sample, answer);
            }
        }

        internal void RemoveTimepoint(TimepointHLALoss timepoint)
        {
            // Removal keeps the remaining order, so no re-sort is needed, and it does nothing when
            // the timepoint is absent.
            MonitoringTimepoints.Remove(timepoint);
        }

        internal void AddSample(SampleFileNameDetailHLALoss samplenamedetails, bool answer)
        {
            // Matches by Name; with duplicate names the first in list order gets the sample.
            MonitoringTimepoints.First(tp => tp.Name == samplenamedetails.TimePointName).AddSample(samplenamedetails.MonitoringSample, answer);
        }

        internal TimepointHLALoss getNewestTimepoint()
        {
            if (MonitoringTimepoints.Count > 0)
            {
                // Walks newest first and returns the first timepoint that has samples, e.g. day 9
                // with no samples, then day 7 with two, gives day 7.
                foreach (TimepointHLALoss timepoint in MonitoringTimepoints.OrderByDescending(tp => tp.Date))
                {
                    if (timepoint.MonitoringSamples.Count() > 0)
                    {
                        return timepoint;
                    }
                }
                return null;
            }
            return null;
        }

        internal TimepointHLALoss getOldestTimepoint()
        {
            if (MonitoringTimepoints.Count > 0)
            {
                // Taking the last match of a descending sort gives the earliest-dated timepoint
                // that has samples.
                return MonitoringTimepoints.OrderByDescending(tp => tp.Date).LastOrDefault(tp => tp.MonitoringSamples.Count > 0);
            }
            return null;
        }

        internal void UpdateTimepoint(TimepointHLALoss tp)
        {
            // Copies four fields onto the stored instance matched by ID. The list is not
            // re-sorted, so a changed Date can leave it out of newest-first order.
            TimepointHLALoss tochange = MonitoringTimepoints.First(tp_ => tp_.ID == tp.ID);
            tochange.Name = tp.Name;
            tochange.Date = tp.Date;
            tochange.Comments = tp.Comments;
            tochange.DNASource = tp.DNASource;
        }

        internal List<string> getDNAsources()
        {
            if (MonitoringTimepoints == null)
            {
                return new List<string>();
            }
            else
            {
                if (MonitoringTimepoints.Count == 0)
                {
                    return new List<string>();
                }
                else
                {
                    // Returns each timepoint's Name, duplicates included.
                    return MonitoringTimepoints.Select(tp => tp.Name).ToList();
                }
            }
        }

        internal List<TimepointHLALoss> getTimepointsByDNASource(string dnasourceID)
        {
            if (String.IsNullOrEmpty(dnasourceID))
            {
                return new List<TimepointHLALoss>();
            }
            else
            {
                if (MonitoringTimepoints == null)
                {
                    return new List<TimepointHLALoss>();
                }

                // Matches the argument against Name, not DNASource; an unmatched value gives an
                // empty list.
                if (MonitoringTimepoints.Any(tp => tp.Name == dnasourceID))
                {
                    return MonitoringTimepoints.Where(tp => tp.Name == dnasourceID).ToList();
                }
                else
                {
                    return new List<TimepointHLALoss>();
                }
            }
        }

        internal bool TimepointHasDNASource(string timepointname, string dnasourceID)
        {
            if (String.IsNullOrEmpty(timepointname) || String.IsNullOrEmpty(dnasourceID))
            {
                return false;
            }
            else
            {
                if (MonitoringTimepoints == null || MonitoringTimepoints.Count == 0)
                {
                    return false;
                }

                if (MonitoringTimepoints.Any(tp => tp.Name == timepointname))
                {
                    // True when any timepoint with that name has a DNASource whose ID equals
                    // dnasourceID.
                    return MonitoringTimepoints.Where(tp => tp.Name == timepointname).ToList().Any(tp => tp.DNASource.ID == dnasourceID);
                }
                else
                {
                    return false;
                }
            }
        }

        internal List<string> getCellTypes()
        {
            List<string> types = new List<string>();
            foreach (TimepointHLALoss tp in MonitoringTimepoints)
            {
                foreach (MonitoringSampleHLALoss sample in tp.MonitoringSamples)
                {
                    // Collects distinct cell type IDs in first-seen order across all timepoints.
                    if (!types.Contains(sample.CellType.ID))
                    {
                        types.Add(sample.CellType.ID);
                    }
                }
            }
            if (types.Count > 1)
            {
                // "All" is prepended only when there are at least two types, e.g. A, B becomes
                // All, A, B, while a single A stays alone.
                types.Insert(0, "All");
            }
            return types;
        }

        internal void SelectLatestTimepointWithSamples()
        {
            // Clearing first keeps the selection to at most one timepoint.
            MonitoringTimepoints?.ToList()
                .ForEach(tp => tp.IsSelected = false);
            // Nothing is selected when no timepoint has samples, since getNewestTimepoint then returns null.
            TimepointHLALoss newest = getNewestTimepoint();
            if (newest != null)
            {
                newest.IsSelected = true;
            }
        }

        internal TimepointHLALoss GetTimepointBySampleId(Guid sampleId)
        {
            foreach (TimepointHLALoss tp in MonitoringTimepoints)
            {
                // Returns the first timepoint in list order that holds a sample with this ID, or
                // null if none does.
                if (tp.MonitoringSamples.Any(sp => sp.SampleID == sampleId))
                {
                    return tp;
                }
            }
            return null;
        }

        public int GetNumberOfSamples()
        {
            int numberofsamples = 0;
            foreach (TimepointHLALoss tp in MonitoringTimepoints)
            {
                // Sums each timepoint's own count, giving 0 for an empty list.
                numberofsamples = numberofsamples + tp.NumberOfSamples;
            }
            return numberofsamples;
        }
    }
}
