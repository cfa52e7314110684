/*
 * Wraps a native switches-device handle held in the inherited DeviceHandle. A constructor adopts
 * an existing pointer or gets one from the native create calls. Both state readers take an
 * ArrayStruct from native code, copy its bytes into a managed list, then release the native buffer
 * with freeArray.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using static lanlaNor.C_SDK_IMPORT;

namespace lanlaNor
{
    public class SwitchesDevice : HidDevice
    {
        /// <summary>
        /// Six groups, in this order: front lights, rear lights, turn signals, rear wiper, wiper
        /// sensitivity and front wiper. They hold 3, 3, 3, 3, 5 and 5 members. The outer index
        /// picks the group, so SwitchesGroups[2][0] is TurnRight.
        /// </summary>
        public static readonly SwitchesIndex[][] SwitchesGroups = new SwitchesIndex[][]
        {
            // 灯光-前组 3
            new[]{
                SwitchesIndex.HeadlightOff,
                SwitchesIndex.HeadlightPark,
                SwitchesIndex.HeadlightHigh,
            },
            // 灯光-后组 3
            new[]{
                SwitchesIndex.HighBeam,
                SwitchesIndex.FlasherOff,
                SwitchesIndex.Flasher,
            },
            // 转向灯 3
            new[]{
                SwitchesIndex.TurnRight,
                SwitchesIndex.TurnSignalOff,
                SwitchesIndex.TurnLeft,
            },
            // 后雨刷 3
            new[]{
                SwitchesIndex.RearWiperOff,
                SwitchesIndex.RearWiperSpray,
                SwitchesIndex.RearWiperWash,
            },
            // 灵敏度 5
            new[]{
                SwitchesIndex.WiperSensitivity1,
                SwitchesIndex.WiperSensitivity2,
                SwitchesIndex.WiperSensitivity3,
                SwitchesIndex.WiperSensitivity4,
                SwitchesIndex.WiperSensitivity5,
            },
            // 前雨刷 5
            new[]{
                SwitchesIndex.FrontWiperSingle,
                SwitchesIndex.FrontWiperOff,
                SwitchesIndex.FrontWiperInterval,
                SwitchesIndex.FrontWiperLow,
                SwitchesIndex.FrontWiperHigh,
            }
        };

        /// <summary>
        /// Adopts an already created native handle instead of asking native code to make one.
        /// </summary>
        public SwitchesDevice(IntPtr cDevice)
        {
            this.DeviceHandle = cDevice;
        }
        public SwitchesDevice()
        {
            this.DeviceHandle = SwitchesDevice_create();
        }
        public SwitchesDevice(string path)
        {
            this.DeviceHandle = SwitchesDevice_createWithPath(path);
        }
        public bool IsRotarySwitchStateReady
        {
            // Any nonzero native result reads as true.
            get => SwitchesDevice_isRotarySwitchStateReady(this.DeviceHandle) != 0;
        }
        public List<byte> GetStateInfo(out ERRORCODE err)
        {
            ArrayStruct stateInfo = SwitchesDevice_getStateInfo(this.DeviceHandle, out var errInt);
            // err is set before the emptiness check, so a caller gets the native code even when an
            // empty list comes back.
            err = (ERRORCODE)errInt;
            // A zero length or a null data pointer returns a new empty list, and freeArray is not
            // called on that path.
            if (stateInfo.length == 0 || stateInfo.data == IntPtr.Zero)
            {
                return new List<byte>();
            }

            var result = new byte[stateInfo.length];
            var ptr = stateInfo.data;
            // Reads one byte at a time and moves the pointer forward by one. With length 3 it
            // reads data+0, data+1 and data+2.
            for (int i = 0; i < stateInfo.length; i++)
            {
                result[i] = Marshal.ReadByte(ptr);
                ptr = IntPtr.Add(ptr, 1);
            }

            // The copy finishes before the buffer is freed, so the returned list does not depend
            // on native memory.
            freeArray(stateInfo);

            return new List<byte>(result);
        }
        /// <summary>
        /// Same copy-and-free path as GetStateInfo, but it gives no error code. An empty list is
        /// the only sign of no data.
        /// </summary>
        public List<byte> GetStateInfoByHid()
        {
            var stateInfo = SwitchesDevice_getStateInfoByHid(this.DeviceHandle);
            if (stateInfo.length == 0 || stateInfo.data == IntPtr.Zero)
            {
                return new List<byte>();
            }

            var result = new byte[stateInfo.length];
            var ptr = stateInfo.data;
            for (int i = 0; i < stateInfo.length; i++)
            {
                result[i] = Marshal.ReadByte(ptr);
                ptr = IntPtr.Add(ptr, 1);
            }

            freeArray(stateInfo);

            return new List<byte>(result);
        }
    }
}
