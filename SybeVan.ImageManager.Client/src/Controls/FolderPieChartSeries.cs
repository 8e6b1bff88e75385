/*
 * Builds a three-slice pie series for a folder's volume: free space, space used by everything
 * else, and the folder's own used space. Each slice is labelled with its size formatted from
 * megabytes.
 */
using System.Diagnostics.CodeAnalysis;

using SybeVan.ImageManager.Client.Properties;
using SybeVan.ImageManager.Client.Support;
using SybeVan.ImageManager.Interface;

namespace SybeVan.ImageManager.Client.Controls
{
    /// <summary>
    /// Represents sizes taken by a managed folder relative to other volume data.
    /// </summary>
    public class FolderPieChartSeries : Infragistics.UltraChart.Resources.Appearance.NumericSeries
    {
        /// <summary>
        /// Instantiates a new instance of this control with the specified folder.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public FolderPieChartSeries(ManagedFolder folder)
        {
            // Free space
            Infragistics.UltraChart.Resources.Appearance.NumericDataPoint freePoint = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
            freePoint.Value = folder.VolumeFreeSpaceMB;
            freePoint.Label = string.Format(Strings.FolderPieChart_Series_Free, new ByteSize(freePoint.Value, ByteUnit.MB));

            // Other space
            Infragistics.UltraChart.Resources.Appearance.NumericDataPoint otherPoint = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
            // Other space is the volume's used space minus the folder's: capacity 1000, free 300
            // and folder 500 give 200 MB.
            otherPoint.Value = (folder.VolumeCapacityMB - folder.VolumeFreeSpaceMB) - folder.FolderUsedSpaceMB;
            // Negative results are clamped to zero. With a folder of 800 in the example above, the
            // slices then add up to 1100 rather than the 1000 capacity.
            otherPoint.Value = otherPoint.Value < 0 ? 0 : otherPoint.Value;
            otherPoint.Label = string.Format(Strings.FolderPieChart_Series_Other, new ByteSize(otherPoint.Value, ByteUnit.MB));

            // Folder space
            Infragistics.UltraChart.Resources.Appearance.NumericDataPoint folderPoint = new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint();
            folderPoint.Value = folder.FolderUsedSpaceMB;
            folderPoint.Label = string.Format(Strings.FolderPieChart_Series_Folder, new ByteSize(folderPoint.Value, ByteUnit.MB));

            // Assemble pie chart
            this.Points.AddRange(new Infragistics.UltraChart.Resources.Appearance.NumericDataPoint[] { freePoint, otherPoint, folderPoint });
        }
    }
}
