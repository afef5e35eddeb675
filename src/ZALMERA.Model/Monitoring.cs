/*
 * Keeps a collection of timepoints, each holding monitoring samples, and provides the lookups and
 * edits run against it: adding timepoints in descending date order, selecting one timepoint,
 * adding, removing and finding samples, and listing names and cell types. Selection is stored in
 * each timepoint's IsSelected flag, so the selecting methods clear every flag before setting one.
 * Most lookups match by ID or Name and expect a match to exist. Adding a timepoint replaces the
 * collection instance, so anything holding the old collection sees the change only through the
 * property-change notification.
 */
using ZALMERA.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALMERA.Model
{
    public class Monitoring : CommonBase
    {
        /// <summary>
        /// Assigning through the setter raises no notification; only AddTimepoint announces the
        /// replaced collection.
        /// </summary>
        private ObservableCollection<Timepoint> _monitoringTimepoints;
        public ObservableCollection<Timepoint> MonitoringTimepoints
        {
            get { return _monitoringTimepoints; }
            set { _monitoringTimepoints = value; }
        }

        public Monitoring()
        {
            MonitoringTimepoints = new ObservableCollection<Timepoint>();
        }

        /// <summary>
        /// Adding a new Timepoint to the Monitoring collection and ordering the collection by date.
        /// </summary>
        /// <param name="tp">The new Timepoint to be added</param>
        internal void AddTimepoint(Timepoint tp)
        {
            //first checking if MonitoringTimepoints needs initializing
            if (this.MonitoringTimepoints == null)
            {
                this.MonitoringTimepoints = new ObservableCollection<Timepoint>();
            }
            // The add, the rebuild into a new descending-date collection and the notification
            // belong together: adding days 3, 9 and then 5 leaves the order 9, 5, 3.
            if (this.MonitoringTimepoints != null)
            {
                //adding the Timepoint to whatever is currently in the collection
                this.MonitoringTimepoints.Add(tp);
                //ordering the collection by sample collection date
                this.MonitoringTimepoints = new ObservableCollection<Timepoint>(this.MonitoringTimepoints.OrderByDescending(mtp => mtp.Date));
                // finally: raising the OnPropertyChanged event to inform View
                this.RaisePropertyChanged("MonitoringTimepoints");
            }
        }

        /// <summary>
        /// Returns the first Timepoint of the collection
        /// </summary>
        /// <returns>First Timepoint. NULL if the collection is empty.</returns>
        internal Timepoint GetSelectedTimepoint()
        {
            // Because AddTimepoint keeps the order descending, this is the newest-dated timepoint.
            return MonitoringTimepoints.FirstOrDefault();
        }
        /// <summary>
        /// Returns the first MonitoringSampleV3 of the first Timepoint
        /// </summary>
        /// <returns>First MonitoringSampleV3. NULL if the Timepoint has no samples.</returns>
        internal MonitoringSampleV3 GetSelectedSample()
        {
            // Needs at least one timepoint, since the selected timepoint is dereferenced directly.
            return GetSelectedTimepoint().MonitoringSamples.FirstOrDefault();
        }

        internal void RemoveDeleted(MonitoringSampleV3 removedMonitoringSampleV3)
        {
            // Only the first timepoint containing the sample has it removed, because the loop
            // stops there.
            foreach (Timepoint tp in this.MonitoringTimepoints)
            {
                if (tp.MonitoringSamples.Contains(removedMonitoringSampleV3))
                {
                    tp.RemoveSample(removedMonitoringSampleV3);
                    break;
                }
            }
        }

        internal List<Timepoint> GetSelectedTimepoints()
        {
            return this.MonitoringTimepoints.Where(mtp => mtp.IsSelected).ToList();
        }

        internal bool IsAnyTimepointSelected()
        {
            return this.MonitoringTimepoints.Where(mtp => mtp.IsSelected).Any();
        }

        internal void SetTimepointSelected(Timepoint selectedTimepoint)
        {
            if (this.MonitoringTimepoints == null) return;

            //deselecting all currently selected Timepoints
            this.MonitoringTimepoints.ToList().ForEach(mtp => mtp.IsSelected = false);

            if (selectedTimepoint == null) return;

            // Single throws unless exactly one stored timepoint has this ID; the stored instance
            // is flagged, not the argument.
            this.MonitoringTimepoints.Single(mtp => mtp.ID == selectedTimepoint.ID).IsSelected = true;
        }

        internal void AddSampleToTimepoint(Timepoint timepoint, MonitoringSampleV3 sample)
        {
            if (sample == null) return;

            // The sample goes to the stored timepoint with the matching ID, and First throws if
            // none matches.
            this.MonitoringTimepoints.First(mtp => mtp.ID == timepoint.ID).AddSample(sample);
        }

        internal void RemoveTimepoint(Timepoint timepoint)
        {
            // Removal uses Timepoint equality, so the argument must match a stored instance.
            this.MonitoringTimepoints.Remove(timepoint);
        }

        internal void AddSampleFromFileNameDetail(SampleFileNameDetail detail)
        {
            // With duplicate names, only the first matching timepoint gets the sample; with no
            // match, First throws.
            this.MonitoringTimepoints.First(mtp => mtp.Name == detail.TimePointName).AddSample(detail.MonitoringSample);
        }

        internal Timepoint GetLatestTimepoint()
        {
            if (this.MonitoringTimepoints.Count > 0)
            {
                // Sorting here ignores the stored order and skips timepoints without samples: days
                // 9 (no samples), 5 (two samples) and 3 return day 5.
                foreach (Timepoint tp in this.MonitoringTimepoints.OrderByDescending(mtp => mtp.Date))
                {
                    if (tp.MonitoringSamples.Count() > 0)
                        return tp;
                }
            }

            return null;
        }
        internal void EditTimepoint(Timepoint editedTimepoint)
        {
            // The four fields are copied onto the stored instance, so its ID and samples stay in
            // place.
            var timepoint = this.MonitoringTimepoints.First(mtp => mtp.ID == editedTimepoint.ID);
            timepoint.Name = editedTimepoint.Name;
            timepoint.Date = editedTimepoint.Date;
            timepoint.Comments = editedTimepoint.Comments;
            timepoint.DNASource = editedTimepoint.DNASource;
        }

        internal List<string> GetTimepointNamesList()
        {
            if (this.MonitoringTimepoints == null || this.MonitoringTimepoints.Count == 0)
                return new List<string>();

            return this.MonitoringTimepoints.Select(tp => tp.Name).ToList();
        }

        internal List<Timepoint> GetTimepointsByName(string timepointName)
        {
            if (String.IsNullOrEmpty(timepointName)) 
                return new List<Timepoint>();
            if (this.MonitoringTimepoints == null) 
                return new List<Timepoint>();
            if (!MonitoringTimepoints.Any(tp => tp.Name == timepointName)) 
                return new List<Timepoint>();

            return this.MonitoringTimepoints.Where(tp => tp.Name == timepointName).ToList();
        }
        internal List<string> GetTimepointNameCellTypes()
        {
            List<string> cellTypes = new List<string>();
            foreach(Timepoint tp in this.MonitoringTimepoints)
            {
                foreach (MonitoringSampleV3 ms in tp.MonitoringSamples)
                {
                    // Collects distinct cell type IDs in first-seen order: samples A, B, A give
                    // "All", A, B, while only A gives just A.
                    if (cellTypes.Contains(ms.CellType.ID)) continue;
                    cellTypes.Add(ms.CellType.ID);
                }
            }

            // "All" is prepended only when there are at least two cell types to choose between.
            if (cellTypes.Count > 1)
                cellTypes.Insert(0, "All");
            return cellTypes;
        }
        public int GetNumberOfSamples()
        {
            int samples = 0;
            foreach(Timepoint tp in MonitoringTimepoints)
            {
                // Adds up each timepoint's own sample count; an empty collection gives 0.
                samples += tp.NumberOfSamples;
            }
            return samples;
        }

        internal void SetNewMonitoringTimepointSelected()
        {
            // Every flag is cleared first, so when no timepoint has samples, none ends up
            // selected.
            this.MonitoringTimepoints?.ToList().ForEach(mtp => mtp.IsSelected = false);

            Timepoint latestTimepoint = GetLatestTimepoint();
            if (latestTimepoint != null)
                latestTimepoint.IsSelected = true;
        }

        internal bool IsTimepointNameWithCellTypeExists(string timepointName, string cellType)
        {
            if (this.MonitoringTimepoints == null) 
                return false;
            if (this.MonitoringTimepoints.Count == 0) 
                return false;
            if (String.IsNullOrEmpty(timepointName)) 
                return false;
            if (String.IsNullOrEmpty(cellType)) 
                return false;
            if (!MonitoringTimepoints.Any(mtp => mtp.Name == timepointName)) 
                return false;

            // The cell type is compared with the timepoint's DNASource ID, not with the samples'
            // cell types.
            return MonitoringTimepoints.Where(mtp => mtp.Name == timepointName).ToList().Any(mtp => mtp.DNASource.ID == cellType);
        }

        internal Timepoint GetTimepointBySampleID(Guid guid)
        {
            foreach(Timepoint tp in MonitoringTimepoints)
            {
                // Returns the first timepoint, in collection order, holding a sample with this ID,
                // or null if none does.
                if (tp.MonitoringSamples.Any(ms => ms.SampleID == guid))
                    return tp;
            }

            return null;
        }

        internal Timepoint GetEarliestTimepoint()
        {
            // The last element of a descending-date order that has samples is the oldest such
            // timepoint, or null if no timepoint has samples.
            if(MonitoringTimepoints.Count > 0)
                return MonitoringTimepoints.OrderByDescending(mtp => mtp.Date).LastOrDefault(mtp => mtp.MonitoringSamples.Count > 0);
            else 
                return null;
        }
    }
}
