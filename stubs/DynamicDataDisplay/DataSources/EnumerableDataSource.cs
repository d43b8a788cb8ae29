// Stand-in for the chart renderer (see XmlnsDefinitions.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace Microsoft.Research.DynamicDataDisplay.DataSources
{
    /// <summary>
    /// Points taken from a sequence of items: X and Y of each item come from the two mappings.
    /// When the sequence tells of changes (an ObservableCollection), the line follows them.
    /// </summary>
    public class EnumerableDataSource<T> : IPointDataSource
    {
        private readonly IEnumerable<T> data;

        public EnumerableDataSource(IEnumerable<T> data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }
            this.data = data;
            if (data is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged += (sender, e) => RaiseDataChanged();
            }
        }

        public EnumerableDataSource(IEnumerable data)
            : this(data is IEnumerable<T> typed ? typed : (data ?? throw new ArgumentNullException(nameof(data))).Cast<T>())
        {
            if (!(data is IEnumerable<T>) && data is INotifyCollectionChanged observable)
            {
                observable.CollectionChanged += (sender, e) => RaiseDataChanged();
            }
        }

        public Func<T, double> XMapping { get; set; }

        public Func<T, double> YMapping { get; set; }

        public event EventHandler DataChanged;

        public void SetXMapping(Func<T, double> mapping)
        {
            XMapping = mapping;
            RaiseDataChanged();
        }

        public void SetYMapping(Func<T, double> mapping)
        {
            YMapping = mapping;
            RaiseDataChanged();
        }

        /// <summary>The items' points; none until both mappings are set.</summary>
        public IEnumerable<Point> GetPoints()
        {
            if (XMapping == null || YMapping == null)
            {
                return Enumerable.Empty<Point>();
            }
            // A copy, so a collection filled from another thread is not read while it changes.
            return data.ToList().Select(item => new Point(XMapping(item), YMapping(item)));
        }

        private void RaiseDataChanged()
        {
            DataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
