/*
 * Wraps a logical drive as a dropdown value; the setter stores it in DataValue and builds its
 * display text.
 */
using System;
using Infragistics.Win;
using SybeVan.ImageManager.Interface;
using SybeVan.ImageManager.Client.Support;

namespace SybeVan.ImageManager.Client.Controls
{
    public class LogicalDriveValueListItem : ValueListItem
    {
        public LogicalDriveValueListItem(LogicalDrive drive)
        {
            LogicalDrive = drive;
        }
        public LogicalDrive LogicalDrive
        {
            get
            {
                return (LogicalDrive)DataValue;
            }
            set
            {
                DataValue = value;
                // Shows the label, the drive name in parentheses, then the size formatted by
                // ByteSize from megabytes, then the file system format.
                DisplayText = String.Format("{0} ({1}) - {2} {3}", value.Label, value.Name, new ByteSize(value.SizeMB, ByteUnit.MB), value.Format);
            }
        }
    }
}
