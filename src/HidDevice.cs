using System;
using System.Runtime.InteropServices;
using static lanlaNor.C_SDK_IMPORT;

namespace lanlaNor
{
    /// <summary>
    /// Base of the HID device wrappers. It holds the native handle that a derived class's
    /// constructor sets, and every call passes DeviceHandle to the native library.
    /// </summary>
    public class HidDevice : IDisposable
    {
        public IntPtr DeviceHandle { get; protected set; }

        /// <summary>
        /// Copied out of the native buffer with Marshal.PtrToStringAnsi, as HidDevice_path asks.
        /// </summary>
        public string Path
        {
            get => Marshal.PtrToStringAnsi(HidDevice_path(this.DeviceHandle));
            set => HidDevice_setPath(this.DeviceHandle, value);
        }
        public bool IsOpen
        {
            get => HidDevice_isOpen(this.DeviceHandle) != 0;
        }
        public bool IsConnected
        {
            get => HidDevice_isConnected(this.DeviceHandle) != 0;
        }
        public bool Open()
        {
            return HidDevice_open(this.DeviceHandle) != 0;
        }
        public void Close()
        {
            HidDevice_close(this.DeviceHandle);
        }
        /// <summary>
        /// Releases the native handle; the device must not be used afterwards.
        /// </summary>
        public void Dispose()
        {
            HidDevice_destroy(this.DeviceHandle);
            this.DeviceHandle = IntPtr.Zero;
        }
    }
}
