/*
 * Keeps a list of timepoints, each holding monitoring samples, and offers the operations that add,
 * edit, select, remove and query timepoints and their samples. AddTimepoint swaps in a new
 * newest-first collection and raises a change notification, while the other changes update the
 * existing collection or its items in place. Selection is single: both selecting methods clear
 * every IsSelected flag before setting one. Many members expect MonitoringTimepoints to be
 * non-null and to contain the IDs or names they look up.
 */
using ZALMERA.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ZALMERA.Model.ModelSolidOrgans
{
    public class MonitoringSO : CommonBase
    {
        public ObservableCollection<TimepointSO> MonitoringTimepoints
        {
            get;
            set;
        }

        public MonitoringSO() : base()
        {
            MonitoringTimepoints = new ObservableCollection<TimepointSO>();
        }

        internal void AddTimepoint(TimepointSO timepoint)
        {
            if (MonitoringTimepoints == null)
                MonitoringTimepoints = new ObservableCollection<TimepointSO>();

            MonitoringTimepoints.Add(timepoint);
            // A new collection sorted by Date descending replaces the old one, putting the newest
            // first. Because the instance changes, the notification on the next line is what lets
            // bound views see it. Handlers attached to the old collection stay on the old
            // instance.
            MonitoringTimepoints = new ObservableCollection<TimepointSO>(MonitoringTimepoints.OrderByDescending(x => x.Date));
            this.RaisePropertyChanged("MonitoringTimepoints");
        }

        /// <summary>
        /// Returns null when empty. Order is set only in AddTimepoint; EditMonitoringTimepoint
        /// changes Date in place without reordering, so the first item follows the last sort.
        /// </summary>
        internal TimepointSO GetMonitoringFirstTimepoint()
        {
            return MonitoringTimepoints.FirstOrDefault();
        }

        internal List<TimepointSO> GetSelectedMonitoringTimepoints()
        {
            return MonitoringTimepoints.Where(x => x.IsSelected == true).ToList();
        }

        internal bool HasSelectedTimePoints()
        {
            return MonitoringTimepoints.Where(x => x.IsSelected == true).Any();
        }
        
        internal void SelectMonitoringTimepoint(TimepointSO timepoint)
        {
            if (MonitoringTimepoints == null)
                return;

            // Every item's flag is cleared first; a null timepoint therefore leaves nothing
            // selected.
            MonitoringTimepoints.ToList().ForEach(x => x.IsSelected = false);

            if (timepoint == null)
                return;

            // Single throws if no item, or more than one item, carries this ID.
            MonitoringTimepoints.Single(x => x.ID == timepoint.ID).IsSelected = true;
        }

        internal void DeleteMonitoringTimepoint(TimepointSO timepoint)
        {
            // Removing an item that is not in the collection does nothing.
            MonitoringTimepoints.Remove(timepoint);
        }

        internal TimepointSO GetLatestTimepointWithSamples()
        {
            if (MonitoringTimepoints.Count > 0)
            {
                // Sorts by Date here rather than trusting stored order. Example: timepoints dated
                // day 20 without samples and day 10 with samples give the day 10 one.
                foreach (TimepointSO timepointSO in MonitoringTimepoints.OrderByDescending(x => x.Date))
                {
                    if (timepointSO.MonitoringSamples.Count() > 0)
                    {
                        return timepointSO;
                    }
                }
            }
            return null;
        }

        internal TimepointSO GetEarliestTimepointWithSamples()
        {
            if (MonitoringTimepoints.Count > 0)
            {
                // Newest-first order plus LastOrDefault with the filter yields the oldest
                // timepoint that has samples, or null if none has any.
                return MonitoringTimepoints.OrderByDescending(x => x.Date).LastOrDefault(x => x.MonitoringSamples.Count > 0);
            }
            return null;
        }

        internal void EditMonitoringTimepoint(TimepointSO timepoint)
        {
            // First throws when no item has this ID. Values are copied onto the stored item, so
            // the argument may be a separate copy; its position in the collection is not changed.
            TimepointSO timepointToUpdate = MonitoringTimepoints.First(x => x.ID == timepoint.ID);
            timepointToUpdate.Name = timepoint.Name;
            timepointToUpdate.Date = timepoint.Date;
            timepointToUpdate.Comments = timepoint.Comments;
            timepointToUpdate.DNASource = timepoint.DNASource;
        }


        internal List<string> GetMonitoringSampleCategories()
        {
            if (MonitoringTimepoints != null)
            {
                if (MonitoringTimepoints.Count == 0)
                {
                    return new List<string>();
                }

                // One entry per timepoint in collection order; repeated names are kept.
                return MonitoringTimepoints.Select(x => x.Name).ToList();
            }

            return new List<string>();
        }

        internal List<TimepointSO> GetMonitoringTimepointsByName(string name)
        {
            if (MonitoringTimepoints != null)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    // Name matching is exact and case-sensitive; a null or empty name or a null
                    // collection gives an empty list.
                    if (!MonitoringTimepoints.Any(x => x.Name == name))
                    {
                        return new List<TimepointSO>();
                    }
                    else
                    {
                        return MonitoringTimepoints.Where(x => x.Name == name).ToList();
                    }
                }
                else
                {
                    return new List<TimepointSO>();
                }
            }

            return new List<TimepointSO>();
        }

        /// <summary>
        /// True only when one timepoint has both this name and a DNASource whose ID equals
        /// dnaSource. A null collection, null or empty arguments, or an empty collection all give
        /// false.
        /// </summary>
        internal bool GetMonitoringTimepointsByNameAndDNASource(string name, string dnaSource)
        {
            if (MonitoringTimepoints != null)
            {
                if (!string.IsNullOrEmpty(name))
                {
                    if (!string.IsNullOrEmpty(dnaSource))
                    {
                        if (MonitoringTimepoints.Count != 0)
                        {
                            if (MonitoringTimepoints.Any(x => x.Name == name))
                            {
                                if (MonitoringTimepoints.Where(x => x.Name == name).ToList().Any(y => y.DNASource.ID == dnaSource)) return true;
                                else
                                    return false;
                            }
                            else return false;
                        }
                        else
                            return false;
                    }
                    return false;
                }

                return false;
            }

            return false;
        }

        internal void SelectLatestTimepointWithSamples()
        {
            if (MonitoringTimepoints != null)
            {
                MonitoringTimepoints.ToList().ForEach(x => x.IsSelected = false);
            }

            // Nothing is selected when no timepoint has samples.
            TimepointSO latest = GetLatestTimepointWithSamples();
            if (latest != null)
            {
                latest.IsSelected = true;
            }
        }

        internal TimepointSO GetMonitoringSampleByID(Guid sampleID)
        {
            // Returns the timepoint that contains the sample, not the sample itself; the first
            // match in collection order wins, null if none.
            foreach (TimepointSO tsm in MonitoringTimepoints)
            {
                if (tsm.MonitoringSamples.Any(x => x.SampleID == sampleID))
                {
                    return tsm;
                }
            }

            return null;
        }

        public bool HasAnyMultiTransplantTimepoints()
        {
            return MonitoringTimepoints.Any(x => x.MultiTransplantTimepoint == true);
        }

        internal MonitoringSampleSO GetMonitoringFirstSampleTimepoint()
        {
            // Needs at least one timepoint, since GetMonitoringFirstTimepoint returns null for an
            // empty collection; gives null when the first timepoint has no samples.
            return GetMonitoringFirstTimepoint().MonitoringSamples.FirstOrDefault();
        }

        internal void DeleteMonitoringSample(MonitoringSampleSO sample)
        {
            // Stops at the first timepoint containing the sample, removing it through that
            // timepoint's RemoveSample.
            foreach (TimepointSO timepoint in MonitoringTimepoints)
            {
                if (timepoint.MonitoringSamples.Contains(sample))
                {
                    timepoint.RemoveSample(sample);
                    break;
                }
            }

            return;
        }

        internal void AddSampleToTimepoint(TimepointSO timepoint, MonitoringSampleSO sample)
        {
            if (sample != null)
            {
                // A null sample is ignored; the timepoint is found by ID and First throws if none
                // matches.
                MonitoringTimepoints.First(x => x.ID == timepoint.ID).AddSample(sample);
            }
        }

        internal void AddSample(SampleFileNameDetailSO sample)
        {
            // The target is found by name, so when several timepoints share a name the first in
            // collection order receives the sample; First throws if none matches.
            MonitoringTimepoints.First(x => x.Name == sample.TimePointName).AddSample(sample.MonitoringSample);
        }

        /// <summary>
        /// Method to get the Number of samples.
        /// </summary>
        /// <returns>Integer value.</returns>
        public int GetNumberOfSamples()
        {
            int number = 0;
            // Sums each timepoint's NumberOfSamples: timepoints with 2 and 3 give 5.
            foreach (TimepointSO timepoint in MonitoringTimepoints)
            {
                number = number + timepoint.NumberOfSamples;
            }
            return number;
        }

        internal List<string> GetMonitoringCategoryXAxis()
        {
            List<string> categories = new List<string>();

            foreach (TimepointSO timepoint in MonitoringTimepoints)
            {
                foreach (MonitoringSampleSO sample in timepoint.MonitoringSamples)
                {
                    // Collects distinct category IDs in the order first seen across timepoints and
                    // samples.
                    if (!categories.Contains(sample.Category.ID))
                    {
                        categories.Add(sample.Category.ID);
                    }
                }
            }

            // "All" is added at the front only with two or more categories: A and B become All, A,
            // B, while a single A stays alone and an empty list stays empty.
            if (categories.Count > 1)
            {
                categories.Insert(0, "All");
            }

            return categories;
        }
    }
}
