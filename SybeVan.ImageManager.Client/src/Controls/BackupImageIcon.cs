/*
 * Chooses a 16x16 backup icon resource for a volume snapshot and loads it, tracing an error when
 * no such resource exists.
 */
using System.Drawing;
using SybeVan.ImageManager.Interface;
using SybeVan.ImageManager.Client.Support;

namespace SybeVan.ImageManager.Client.Controls
{
	public class BackupImageIcon
	{
		public BackupImageIcon(VolumeSnapshot snapshot)
		{
			if (snapshot == null)
			{
				ResourceId = "Backups_Deleted_16x16";
			}
			else if (snapshot.IsDamaged)
			{
				ResourceId = "Backups_Failure_16x16";
			}
			else if (snapshot.IsEncrypted)
			{
				ResourceId = "Backups_Encrypted_16x16";
			}
			else
			{
				ResourceId = "Backups_16x16";
			}

			Image = (Image)Properties.Resources.ResourceManager.GetObject(ResourceId);
			if (Image == null)
			{
				Tracer.Instance.WriteLine("ERROR: Cannot find image icon: {0}", ResourceId);
			}
		}

		public string ResourceId { get; private set; }
		public Image Image { get; private set; }
	}
}
