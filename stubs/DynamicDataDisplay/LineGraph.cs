// Stand-in for the chart renderer (see XmlnsDefinitions.cs).
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace Microsoft.Research.DynamicDataDisplay
{
    /// <summary>
    /// One series, drawn as a plain line through its points, scaled so that all lines of the
    /// plotter share one range.
    /// </summary>
    public class LineGraph : FrameworkElement, IPlotterElement
    {
        private readonly IPointDataSource dataSource;
        private readonly Pen pen;

        internal LineGraph(IPointDataSource dataSource, Color color, double thickness, string description)
        {
            this.dataSource = dataSource;
            pen = new Pen(new SolidColorBrush(color), thickness);
            pen.Freeze();
            Description = new Description(description);
            IsHitTestVisible = false;
            dataSource.DataChanged += OnDataChanged;
            // A line shown or hidden changes the range the other lines share.
            IsVisibleChanged += (sender, e) => Plotter?.InvalidatePlot();
        }

        public Description Description { get; private set; }

        public ChartPlotter Plotter { get; private set; }

        internal IPointDataSource DataSource
        {
            get { return dataSource; }
        }

        /// <summary>Puts this line into the plotter (reachable without the extensions' namespace).</summary>
        public void AddToPlotter(ChartPlotter plotter)
        {
            IPlotterElementExtensions.AddToPlotter(this, plotter);
        }

        /// <summary>Takes this line out of the plotter it is in.</summary>
        public void RemoveFromPlotter()
        {
            IPlotterElementExtensions.RemoveFromPlotter(this);
        }

        public void OnPlotterAttached(ChartPlotter plotter)
        {
            Plotter = plotter;
            plotter.PlotArea.Children.Add(this);
            plotter.AddToLegend(this);
            plotter.InvalidatePlot();
        }

        public void OnPlotterDetaching(ChartPlotter plotter)
        {
            plotter.PlotArea.Children.Remove(this);
            plotter.RemoveFromLegend(this);
            Plotter = null;
            plotter.InvalidatePlot();
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            ChartPlotter plotter = Plotter;
            if (plotter == null)
            {
                return;
            }
            if (plotter.Dispatcher.CheckAccess())
            {
                plotter.InvalidatePlot();
            }
            else
            {
                plotter.Dispatcher.BeginInvoke(new Action(plotter.InvalidatePlot));
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            if (Plotter == null || ActualWidth <= 0 || ActualHeight <= 0)
            {
                return;
            }
            Rect bounds = Plotter.GetDataBounds();
            if (bounds.IsEmpty)
            {
                return;
            }
            // A range of one value still gets a height, so a flat line lies in the middle.
            double width = bounds.Width > 0 ? bounds.Width : 1;
            double height = bounds.Height > 0 ? bounds.Height : 1;
            double left = bounds.Width > 0 ? bounds.Left : bounds.Left - 0.5;
            double bottom = bounds.Height > 0 ? bounds.Top : bounds.Top - 0.5;

            Point[] screen = dataSource.GetPoints()
                .Where(p => !double.IsNaN(p.X) && !double.IsNaN(p.Y) && !double.IsInfinity(p.X) && !double.IsInfinity(p.Y))
                .Select(p => new Point((p.X - left) / width * ActualWidth, ActualHeight - (p.Y - bottom) / height * ActualHeight))
                .ToArray();
            if (screen.Length < 2)
            {
                return;
            }
            StreamGeometry geometry = new StreamGeometry();
            using (StreamGeometryContext context = geometry.Open())
            {
                context.BeginFigure(screen[0], false, false);
                context.PolyLineTo(screen.Skip(1).ToArray(), true, true);
            }
            geometry.Freeze();
            drawingContext.DrawGeometry(null, pen, geometry);
        }
    }
}
