using System;
using System.Runtime.InteropServices;
using System.Text;

namespace SybeVan.ImageManager.Interface
{
  public static class Utf8
  {
    [DllImport("kernel32.dll", CharSet=CharSet.Ansi)]
    private static extern int lstrlenA(IntPtr lpString);

    public static int StrLen(byte[] b)
    {
      int len = 0;
      for(;len < b.Length; ++len)
      {
        if(0 == b[len]) break;
      }
      return len;
    }

    /// <summary>
    /// Constructs a string from a null-terminated UTF-8 byte array.
    /// </summary>
    public static string ToString(byte[] b)
    {
      return ToStringSized(b, StrLen(b));
    }

    /// <summary>
    /// Constructs a string from a UTF-8 byte array.
    /// </summary>
    public static string ToStringSized(byte[] b, int len)
    {
      return System.Text.Encoding.UTF8.GetString(
        b, 0, len);
    }

    public static string BlobToString<T>(T v)
    {
      IntPtr pNative = IntPtr.Zero;
      try
      {
        int size = Marshal.SizeOf(v);
        pNative = Marshal.AllocHGlobal(size);
        Marshal.StructureToPtr(v, pNative, false);
        return ToString(pNative);
      }
      finally
      {
        if(pNative != IntPtr.Zero)
          Marshal.FreeHGlobal(pNative);
      }
    }

    /// <summary>
    /// Constructs a C# managed string from a native UTF-8 string.
    /// </summary>
    /// <param name="pNativeData">A native pointer to a UTF-8 string.</param>
    /// <returns>
    /// A C# managed string.
    /// </returns>
    public static string ToString(IntPtr pNativeData)
    {
      if (pNativeData == IntPtr.Zero) return string.Empty;
      int len = lstrlenA(pNativeData);
      if (len <= 0) return string.Empty;
      byte[] buf = new byte[len + 1];
      Marshal.Copy(pNativeData, buf, 0, len);
      buf[len] = 0;
      return ToStringSized(buf, len);
    }

    /// <summary>
    /// Constructs a C# managed string array from a native UTF-8 string array.
    /// </summary>
    /// <param name="pNativeData">A native pointer to a UTF-8 string array.</param>
    /// <returns>
    /// A C# managed string array.
    /// </returns>
    public static string[] ToStringArray(IntPtr pNativeData)
    {
      if (pNativeData == IntPtr.Zero) return new string[0];
      int len = 0;
      for(;Marshal.ReadIntPtr(pNativeData,len * IntPtr.Size) != IntPtr.Zero;++len) ;
      if(len == 0) return new string[0];
      string[] arr = new string[len];
      for(int i = 0; i < arr.Length; ++i)
        arr[i] = ToString(Marshal.ReadIntPtr(pNativeData,i * IntPtr.Size));
      return arr;
    }

    /// <summary>
    /// Converts a C# string to a native string, treating it as UTF-8 encoding.
    /// </summary>
    /// <param name="str">The managed string to convert.</param>
    /// <returns>
    /// A native pointer to a UTF-8 byte array.
    /// </returns>
    public static IntPtr ToNative(string str)
    {
      if(str == null) return IntPtr.Zero;
      byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(str);
      IntPtr pNativeData = Marshal.AllocHGlobal(utf8Bytes.Length + 1);
      Marshal.Copy(utf8Bytes, 0, pNativeData, utf8Bytes.Length);
      Marshal.WriteByte(pNativeData, utf8Bytes.Length, 0);
      return pNativeData;
    }

    /// <summary>
    /// Converts a C# array of strings to a native string array, treating them as UTF-8 encodings.
    /// </summary>
    /// <param name="arr">The array to convert.</param>
    /// <returns>
    /// A native pointer to a string array.
    /// </returns>
    public static System.IntPtr ToNativeArray(string[] arr)
    {
      if(arr == null || arr.Length == 0) return System.IntPtr.Zero;
      IntPtr outarr = System.Runtime.InteropServices.Marshal.
          AllocHGlobal(
            (arr.Length + 1) * System.Runtime.InteropServices.Marshal.SizeOf(typeof(IntPtr))
          );
      int i = 0;
      int outarrInc = System.Runtime.InteropServices.Marshal.SizeOf(typeof(IntPtr));
      for(; i < arr.Length; ++i)
      {
        IntPtr outStr = Utf8.ToNative(arr[i]);
        if(outStr == System.IntPtr.Zero) 
        {
          for(int j = 0; j < i; ++j)
            Marshal.FreeHGlobal(Marshal.ReadIntPtr(outarr, j * outarrInc));
          Marshal.FreeHGlobal(outarr);
          throw new System.Runtime.InteropServices.MarshalDirectiveException(
            "Array of strings contains empty string");
        }
        System.Runtime.InteropServices.Marshal.WriteIntPtr(outarr, i * outarrInc, outStr);
      }
      System.Runtime.InteropServices.Marshal.WriteIntPtr(outarr, i * outarrInc, System.IntPtr.Zero);
      return outarr;
    }
  }
}
