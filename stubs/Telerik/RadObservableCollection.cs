// Stand-in for Telerik UI for WPF: RadObservableCollection<T> (Telerik.Windows.Data), an
// ObservableCollection whose change notifications can be suspended and resumed.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Telerik.Windows.Data
{
    /// <summary>
    /// An ObservableCollection that holds back its change notifications between
    /// SuspendNotifications and ResumeNotifications, then raises one Reset if anything changed.
    /// </summary>
    public class RadObservableCollection<T> : ObservableCollection<T>
    {
        private bool suspended;
        private bool changedWhileSuspended;

        /// <summary>Holds back CollectionChanged and PropertyChanged until ResumeNotifications.</summary>
        public void SuspendNotifications()
        {
            suspended = true;
        }

        /// <summary>Raises one Reset (with Count and indexer changes) if the items changed meanwhile.</summary>
        public void ResumeNotifications()
        {
            suspended = false;
            if (!changedWhileSuspended)
                return;
            changedWhileSuspended = false;
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>Adds the items with one notification.</summary>
        public void AddRange(IEnumerable<T> items)
        {
            SuspendNotifications();
            foreach (T item in items)
                Add(item);
            ResumeNotifications();
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (suspended)
                changedWhileSuspended = true;
            else
                base.OnCollectionChanged(e);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (suspended)
                changedWhileSuspended = true;
            else
                base.OnPropertyChanged(e);
        }
    }
}
