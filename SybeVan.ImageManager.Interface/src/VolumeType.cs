/*
 * File-system kinds of a volume; Fat12 is 0 and the default.
 */
namespace SybeVan.ImageManager.Interface
{
	public enum VolumeType
	{
		Fat12,
		Fat16,
		Fat32,
		Ntfs
	}
}
