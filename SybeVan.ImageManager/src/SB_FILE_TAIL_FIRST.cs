/*
 * Holds two unsigned 32-bit values and one flag as public fields, with no behavior.
 */
using System;
namespace SybeVan.ImageManager
{
	public class SB_FILE_TAIL_FIRST
	{
		public  UInt32 MustBeZero;
		public  UInt32 Crc32;
		public  bool   LastInSpanSet;

	};
}
