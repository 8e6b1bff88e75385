// Stand-in for the Infragistics chart data classes NumericSeries, NumericDataPoint and their collection,
// written from the client's calls (FolderPieChartSeries): a series of labelled numeric values. No chart control
// is part of the client.
using System.Collections.Generic;

namespace Infragistics.UltraChart.Resources.Appearance
{
    public class NumericDataPoint
    {
        public double Value { get; set; }

        public string Label { get; set; }
    }

    public class NumericDataPointCollection : List<NumericDataPoint>
    {
    }

    public class NumericSeries
    {
        private readonly NumericDataPointCollection points = new NumericDataPointCollection();

        public NumericDataPointCollection Points
        {
            get { return points; }
        }
    }
}
