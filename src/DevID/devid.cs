/*
 * GetDeviceID returns a new random number from Random.Next(1000000000, 2000000000) as a decimal
 * string. Next excludes its upper bound, so the string always has ten digits and starts with 1.
 * The KernelIoControl import and an IOCTL code built from the constants are declared alongside it.
 */
using System;
using System.Runtime.InteropServices;

namespace DevID
{
	public class devid
   {
      [DllImport("coredll.dll")]
      private static extern bool KernelIoControl(  
         int IoControlCode,
         IntPtr InputBuffer,
         int InputBufferSize,
         byte[] OutputBuffer,
         int OutputBufferSize,
         ref int BytesReturned);

		public devid()
		{
		}

      private static int FILE_DEVICE_HAL   = 0x101;
      private static int FILE_ANY_ACCESS   = 0;
      private static int METHOD_BUFFERED   = 0;
      /// <summary>
      /// Packs the fields by shifting: device type into bit 16 and up, access into bits 14 and 15,
      /// function number 21 from bit 2, and the method into bits 0 and 1.
      /// </summary>
      private static int IOCTL_HAL_GET_DEVICEID = (((FILE_DEVICE_HAL) << 16) | ((FILE_ANY_ACCESS) << 14) | ((21)<<2) | (METHOD_BUFFERED));

      public static string GetDeviceID()
      {
         System.Random r = new System.Random();
         int from = 1000000000;
         int to   = 2000000000;
         
         return r.Next(from,to).ToString();
      }
   }
}
