/*
 * Reads and writes a binary key file made of a 4-byte signature, a 16-byte set GUID, a 4-byte
 * password length and the password bytes, all as little-endian values through BinaryWriter and
 * BinaryReader. It also declares CryptoAPI imports from advapi32 and helpers that turn a failed
 * call into an exception built from the last Win32 error.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace SybeVan.ShadowProtect
{
	public class ShadowProtectKeyFileLayout
	{
		/// <summary>
		/// Value the leading UInt32 of a key file must equal, or ReadKeyFile rejects the file.
		/// </summary>
		private const UInt32 KeyFileSignature = 1179340883;
		private const int SetGuidLength = 16;

		public UInt32 Signature;
		public Byte[] SetGuid;
		public UInt32 NumPasswordBytes;
		public Byte[] PasswordBytes;
		
		public void WriteKeyFile( string strFilePath, bool bOverwriteExistingKeyFile )
		{
			FileStream fs = null;
			BinaryWriter bw = null;
	
			try
			{
				// With overwriting off, CreateNew throws an IOException when the file already
				// exists instead of replacing it.
				fs = new FileStream( strFilePath, bOverwriteExistingKeyFile ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None );
				bw = new BinaryWriter( fs );
			
				// using fixed-size vars to be safe

				bw.Write( Signature );      // 4 bytes
				bw.Write( SetGuid );        // 16 bytes
				// The length prefix comes from the array itself, not from NumPasswordBytes, so the
				// field is not needed before writing.
				bw.Write( (UInt32)PasswordBytes.Length );       // 4 bytes
				bw.Write( PasswordBytes );
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if( bw != null )
				{
					// Closing the BinaryWriter also closes the underlying stream, so the later
					// fs.Close has nothing left to release.
					bw.Close();

				}

				if( fs != null )
				{
					fs.Close();
				}

			}
		}

		public void ReadKeyFile( string strFilePath )
		{
			FileStream fs = null;
			BinaryReader br = null;

			try
			{
				fs = new FileStream( strFilePath, FileMode.Open, FileAccess.Read, FileShare.Read );
				br = new BinaryReader( fs );

				Signature = br.ReadUInt32();

				// The signature is checked before reading further, so a file of another type fails
				// before any GUID or password bytes are read.
				if( KeyFileSignature != Signature )
					throw new Exception( "Invalid file type.  The file signature is not a valid keyfile signature." );

				SetGuid = br.ReadBytes( SetGuidLength );
				NumPasswordBytes = br.ReadUInt32();
				// The stored length prefix decides how many password bytes are read; a shorter
				// file yields a shorter array without an error.
				PasswordBytes = br.ReadBytes( (int)NumPasswordBytes );
			}
			catch( Exception e )
			{
				throw e;
			}
			finally
			{
				if( br != null )
				{
					br.Close();
				}

				if( fs != null )
				{
					fs.Close();

				}
			}
		}
	}

	public class Win32
	{
		private const int NoError = 0;

		/// <summary>
		/// SetLastError is what lets the TestWin32Result helpers read the failing call's error code
		/// afterwards.
		/// </summary>
		[DllImport( "advapi32.dll", SetLastError = true, CharSet = CharSet.Auto )]
		public static extern bool CryptAcquireContextW( ref UIntPtr phProv, string pszContainer, string pszProvider, uint dwProvType, uint dwFlags );
		[DllImport( "advapi32.dll", SetLastError = true, CharSet = CharSet.Auto )]
		public static extern bool CryptImportKey( UIntPtr hProv, byte[] pbData, uint dwDataLen, UIntPtr hPubKey, uint dwFlags, ref UIntPtr phKey );
		[DllImport( "advapi32.dll", SetLastError = true, CharSet = CharSet.Auto )]
		public static extern bool CryptEncrypt( UIntPtr hKey, UIntPtr hHash, Int32 Final, uint dwFlags, byte[] pbData, ref uint pdwDataLen, uint dwBufLen );
		[DllImport( "advapi32.dll", SetLastError = true, CharSet = CharSet.Auto )]
		public static extern bool CryptDecrypt( UIntPtr hKey, UIntPtr hHash, Int32 Final, uint dwFlags, byte[] pbData, ref uint pdwDataLen );
		[DllImport( "advapi32.dll", SetLastError = true, CharSet = CharSet.Auto )]
		public static extern bool CryptDestroyKey( UIntPtr hKey );
		[DllImport( "advapi32.dll", SetLastError = true, CharSet = CharSet.Auto )]
		public static extern bool CryptReleaseContext( UIntPtr hProv, uint dwFlags ); 

		public static void TestWin32Result( int win32Result )
		{
			if( NoError != win32Result )
			{
				// Any nonzero value counts as failure, but the exception comes from the last Win32
				// error rather than from win32Result itself.
				Marshal.ThrowExceptionForHR( Marshal.GetHRForLastWin32Error() );
			}

		}

		public static void TestWin32Result( bool success )
		{
			if( false == success )
			{
				Marshal.ThrowExceptionForHR( Marshal.GetHRForLastWin32Error() );
			}
		}
	}
}
