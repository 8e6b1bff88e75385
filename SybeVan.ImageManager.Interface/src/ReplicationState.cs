/*
 * Bit flags that combine, so Sent|ExistsRemotely is 5 and 0 means none.
 */
using System;

namespace SybeVan.ImageManager.Interface
{
	[Flags]
	public enum ReplicationState
	{
		Sent = 0x1,
		ExistsLocally = 0x2,
		ExistsRemotely = 0x4
	}
}
