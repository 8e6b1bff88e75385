/*
 * Upload stages numbered 0 to 3, with Idle as the default value.
 */
namespace SybeVan.ImageManager.Interface
{
	public enum UploadState
	{
		Idle,
		Queued,
		Uploading,
		Uploaded
	}
}
