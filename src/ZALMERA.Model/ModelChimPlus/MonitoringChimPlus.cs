/*
 * Keeps the monitoring timepoints, each holding its own samples, and offers queries and edits
 * across all of them. Adding a timepoint re-sorts the collection newest date first, swaps in a new
 * collection instance and raises a property change so that bindings pick up the new object. The
 * selection helpers clear IsSelected on every timepoint before marking one. Sample edits are
 * handed to the owning timepoint, which is found by ID, by name or by containing the sample.
 */
using ZALMERA.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALMERA.Model.ModelChimPlus
{
    public class MonitoringChimPlus : CommonBase
    {
        private ObservableCollection<TimepointChimPlus> _monitoring;
        public ObservableCollection<TimepointChimPlus> MonitoringTimepoints
        {
            get { return _monitoring; }
            set { _monitoring = value; }
        }

        public MonitoringChimPlus()
        {
            MonitoringTimepoints = new ObservableCollection<TimepointChimPlus>();
        }

        internal void AddMonitoringChimPlus(TimepointChimPlus newMonitoring)
        {
            if (MonitoringTimepoints == null)
            {
                MonitoringTimepoints = new ObservableCollection<TimepointChimPlus>();
            }
            MonitoringTimepoints.Add(newMonitoring);
            // Rebuilding the collection keeps it sorted by date, newest first. For example,
            // timepoints dated day 5 and day 1 plus a new day 3 become day 5, day 3, day 1. Code
            // still holding the old collection reference will not see later changes.
            MonitoringTimepoints = new ObservableCollection<TimepointChimPlus>(MonitoringTimepoints.OrderByDescending(f => f.Date));
            // The property setter raises no notification, so the change is announced here after
            // the swap.
            RaisePropertyChanged(nameof(MonitoringTimepoints));
        }

        internal TimepointChimPlus GetFirstTimepoint()
        {
            // This is the newest timepoint only if AddMonitoringChimPlus built the current
            // collection. It returns null when the collection is empty.
            return MonitoringTimepoints.FirstOrDefault();
        }

        internal MonitoringSampleChimPlus GetFirstSampleOfFirstTimepoint()
        {
            // Callers must ensure that at least one timepoint exists, because the result of
            // GetFirstTimepoint is dereferenced without a null check.
            return GetFirstTimepoint().MonitoringSamples.FirstOrDefault();
        }

        internal void RemoveSample(MonitoringSampleChimPlus monitoringSample)
        {
            // Stops at the first timepoint that contains the sample. A sample found in no
            // timepoint leaves everything unchanged.
            foreach (TimepointChimPlus timepoint in MonitoringTimepoints)
            {
                if (timepoint.MonitoringSamples.Contains(monitoringSample))
                {
                    timepoint.RemoveSample(monitoringSample);
                    break;
                }
            }
        }

        internal List<TimepointChimPlus> GetSelectedTimepoints()
        {
            return MonitoringTimepoints.Where(x => x.IsSelected).ToList();
        }

        internal bool AreSelectedTimePoints()
        {
            return MonitoringTimepoints.Where(x => x.IsSelected).Any();
        }

        internal void SelectFirstTimePoint(TimepointChimPlus timepoint)
        {
            if (MonitoringTimepoints == null) return;
            // Every timepoint is cleared first, so at most one stays selected. A null argument
            // therefore just deselects all of them.
            MonitoringTimepoints.ToList().ForEach(y => y.IsSelected = false);
            if (timepoint == null) return;
            // Single throws if no timepoint has this ID, or if more than one does.
            MonitoringTimepoints.Single(x => x.ID == timepoint.ID).IsSelected = true;
        }

        internal void AddSample(TimepointChimPlus parentTimePoint, MonitoringSampleChimPlus monitoringSample)
        {
            if (monitoringSample != null)
            {
                // A null sample is skipped. First throws if no timepoint has the parent's ID.
                MonitoringTimepoints.First(x => x.ID == parentTimePoint.ID).AddSample(monitoringSample);
            }
        }

        internal void RemoveTimepoint(TimepointChimPlus timepoint)
        {
            MonitoringTimepoints.Remove(timepoint);
        }

        internal void SelectLatestTimepointWithSamples()
        {
            (MonitoringTimepoints?.ToList())?.ForEach(x => x.IsSelected = false);
            // Picks the newest timepoint that has samples. If none has samples, all timepoints
            // stay deselected.
            TimepointChimPlus selected = GetLatestTimepointWithSamples();
            if (selected != null) selected.IsSelected = true;
        }

        internal void AddSampleFromFileNaming(SampleFileNameDetailChimPlus timepointFileNameDetail)
        {
            MonitoringTimepoints.First(x => x.Name == timepointFileNameDetail.TimePointName)
                .AddSample(timepointFileNameDetail.MonitoringSample);
        }

        internal TimepointChimPlus GetLatestTimepointWithSamples()
        {
            if (MonitoringTimepoints.Count <= 0) return null;
            // Sorting here again means the result does not depend on the current collection order.
            foreach (TimepointChimPlus timepoint in MonitoringTimepoints.OrderByDescending(t => t.Date))
            {
                if (timepoint.MonitoringSamples.Count <= 0) continue;
                return timepoint;
            }
            return null;
        }

        internal TimepointChimPlus GetEarliestTimepointWithSamples()
        {
            if (MonitoringTimepoints.Count <= 0) return null;
            // Taking the last match in a newest-first order gives the oldest timepoint with
            // samples. For example, day 5 with 2 samples, day 3 with 0 and day 1 with 0 returns
            // day 5.
            return MonitoringTimepoints.OrderByDescending(x => x.Date).LastOrDefault(y => y.MonitoringSamples.Count > 0);
        }

        internal void UpdateTimepoint(TimepointChimPlus selectedTimepoint)
        {
            TimepointChimPlus timepoint = MonitoringTimepoints.First(x => x.ID == selectedTimepoint.ID);
            timepoint.Name = selectedTimepoint.Name;
            timepoint.Date = selectedTimepoint.Date;
            timepoint.Comments = selectedTimepoint.Comments;
            timepoint.DNASource = selectedTimepoint.DNASource;
        }

        internal List<string> GetUniqueCellTypes()
        {
            List<string> celltypes = new List<string>();
            foreach (TimepointChimPlus timepoint in MonitoringTimepoints)
            {
                foreach (MonitoringSampleChimPlus sample in timepoint.MonitoringSamples)
                {
                    // IDs are collected without duplicates, in the order they are first met.
                    if (celltypes.Contains(sample.CellType.ID)) continue;
                    celltypes.Add(sample.CellType.ID);
                }
            }

            if (celltypes.Count > 1)
            {
                // "All" is prepended only when there are two or more distinct types. One type
                // yields just that ID, and no samples yield an empty list.
                celltypes.Insert(0, "All");
            }

            return celltypes;
        }

        internal List<TimepointChimPlus> GetUnselectedTPsWithName(string name)
        {
            if (string.IsNullOrEmpty(name)) return new List<TimepointChimPlus>();

            // Returns every timepoint whose name matches exactly. IsSelected is not consulted.
            if (MonitoringTimepoints?.Any(x => x.Name == name) == true)
            {
                return MonitoringTimepoints.Where(x => x.Name == name).ToList();
            }

            return new List<TimepointChimPlus>();
        }

        internal bool IsSameDNASource(string name, string dnaSourceId)
        {
            if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(dnaSourceId)) return false;
            if (MonitoringTimepoints == null || MonitoringTimepoints.Count == 0) return false;

            if (MonitoringTimepoints.Any(x => x.Name == name))
            {
                // True when any timepoint with this name uses the given DNA source ID.
                return MonitoringTimepoints.Where(x => x.Name == name).ToList().Any(x => x.DNASource.ID == dnaSourceId);
            }
            return false;
        }

        internal List<string> GetAllTimepointNames()
        {
            if (this.MonitoringTimepoints != null)
                return this.MonitoringTimepoints.Select(x => x.Name).ToList();
            else
                return new List<string>();
        }

        internal TimepointChimPlus GetTimepointWithGuidInAnySample(Guid guid)
        {
            TimepointChimPlus tp = null;
            // Returns the first timepoint in collection order that holds a sample with this ID, or
            // null if there is none.
            foreach (TimepointChimPlus timepoint in MonitoringTimepoints)
            {
                if (timepoint.MonitoringSamples.Any(x => x.SampleID == guid))
                {
                    tp = timepoint;
                    break;
                }
            }

            return tp;
        }

        /// <summary>
        /// Number of Samples of all Timepoints
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfSamples()
        {
            int numberOfSamples = 0;
            // Adds up each timepoint's NumberOfSamples. An empty collection gives 0.
            foreach (TimepointChimPlus tp in MonitoringTimepoints)
            {
                numberOfSamples = numberOfSamples + tp.NumberOfSamples;
            }

            return numberOfSamples;
        }
    }
}
