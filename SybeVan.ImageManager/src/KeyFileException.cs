/*
 * An application exception whose ToString returns only its message, with no type name or stack
 * trace.
 */
using System;

namespace SybeVan.ImageManager
{
	public class KeyFileException : ApplicationException
	{
		public KeyFileException()
		{
		}

		public KeyFileException(string str): base(str)
		{
		}

		public override string ToString()
		{
			return Message;
		}
	}
}
