/*
 * Declares the managed signatures for a native C library that drives a steering-wheel base, its
 * attached controls and their force-feedback effects, together with the struct layouts used to
 * pass data across that boundary. Most getters take a ref or out int that receives a status code,
 * while setters return an int status. Variable-length results come back as a count plus a raw
 * pointer, and each has a matching free import that should be called once the caller has copied
 * what it needs. Effects and devices are opaque IntPtr handles: a create call returns the handle,
 * other calls read or change it, and a free or destroy call releases it.
 */
using System;
using System.Runtime.InteropServices;

namespace lanlaNor
{
    /// <summary>
    /// Holds only static extern members and nested structs, so it is used purely as a namespace for
    /// the native entry points and never instantiated for state.
    /// </summary>
    public class C_SDK_IMPORT
    {
        /// <summary>
        /// Every import below names this constant and uses the Cdecl convention, so the library is
        /// resolved by this file name on the first call into any of them.
        /// </summary>
        private const string DLL_NAME = "VALDATRO_API_C.dll";

        /// <summary>
        /// Passed by ref, so the native side gets the address of the caller's struct and can read
        /// or clear its size and data fields. It is the release call for the CStringArray returned
        /// by getSteeringWheelShiftIndicatorColor_C.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void freeCStringArray_C(ref CStringArray strings);

        /// <summary>
        /// Releases the block returned by getHIDData_C. Copy the block with Marshal.PtrToStructure,
        /// and copy any values reached through its IntArray data pointers, before passing the
        /// pointer here.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void freeHiddata_C(IntPtr HidDataPtr);

        /// <summary>
        /// Releases a handle returned by one of the createWheelbaseET*_C imports. Calling any
        /// Effect_* or ET*_ import with the same handle afterwards uses a released pointer.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void freeEffectHandle_C(IntPtr handle);

        /// <summary>
        /// Returned by enumSwitchesDevices and the SwitchesDevice_getStateInfo imports, and handed
        /// back through freeArray. With Pack = 1 the pointer sits at offset 4, so the struct is 12
        /// bytes in a 64-bit process and 8 in a 32-bit one.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct ArrayStruct
        {
            /// <summary>
            /// Signed element count. Nothing in this struct gives the element type, so the caller
            /// must know what data points to before reading length entries.
            /// </summary>
            public int length;
            public IntPtr data;
        }

        /// <summary>
        /// Count-plus-pointer pair with one-byte packing: the uint at 0 and the pointer at 4, so 12
        /// bytes in 64-bit and 8 in 32-bit. This size is what drives the knob-field offsets in
        /// HIDData_C.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct IntArray
        {
            /// <summary>
            /// Unsigned, so it must be cast to int before Marshal.Copy, which takes an int length.
            /// A size of 0 means no elements, and data should not be read.
            /// </summary>
            public uint size;
            public IntPtr data;
        }


        /// <summary>
        /// Same layout as IntArray. The wrapper gives the native member its own type, and the Pack
        /// = 1 attribute keeps the nested field at the same offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HIDRocker_C
        {
            public IntArray rockerDatas;
        };
        /// <summary>
        /// Two ints, 8 bytes, with no padding under Pack = 1. The 128 inline copies in HIDData_C
        /// therefore take 1024 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HIDButton_C
        {
            public int startValue;
            public int changeNum;
        };
        /// <summary>
        /// Identical in shape to HIDRocker_C and HIDMultiSegmentKnob_C. Only the type name differs,
        /// so the three can be told apart in HIDData_C.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HIDKnob_C
        {
            public IntArray knobDatas;
        };
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HIDMultiSegmentKnob_C
        {
            public IntArray knobDatas;
        };

        /// <summary>
        /// Field order and types must match the native struct exactly, because it is copied
        /// byte-for-byte with one-byte packing. In a 64-bit process the offsets run like this: the
        /// float at 0, the eight Int16 axes at 4 through 19, buttons from 20 to 1043, then the
        /// nine IntArray-based fields at 12 bytes each. Inserting, reordering or resizing a field
        /// shifts everything after it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]

        public struct  HIDData_C
        {
            public float fSteeringWheelAngle;

            /// <summary>
            /// The eight axes are signed 16-bit values, so each raw reading lies between -32768 and
            /// 32767. Any scaling is left to the caller.
            /// </summary>
            public Int16 steeringWheelAxle;

            public Int16 clutchSynthesisShaft;

            public Int16 clutchIndependentShaftL;

            public Int16 clutchIndependentShaftR;

            public Int16 throttle;

            public Int16 clutch;

            public Int16 brake;

            public Int16 handbrake;

            /// <summary>
            /// ByValArray lays out the 128 elements inline instead of as a pointer. Because of this
            /// the struct is not blittable and must be read with Marshal.PtrToStructure, which
            /// always produces an array of exactly 128 elements.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public HIDButton_C[] buttons;

            /// <summary>
            /// Only a count and a pointer are stored inline. The rocker values themselves have to
            /// be copied from data with Marshal.Copy while the native block is still alive.
            /// </summary>
            public HIDRocker_C leftRocker5_8;

            public HIDRocker_C rightRocker9_12;

            /// <summary>
            /// Like the rocker fields, each knob field holds only an inline count and pointer.
            /// Nothing in this struct states how many values each one carries.
            /// </summary>
            public HIDKnob_C knobL45_46;

            public HIDKnob_C knobR47_48;

            /// <summary>
            /// The five multi-segment fields are consecutive IntArray-shaped fields of 12 bytes
            /// each in 64-bit. Together they take 60 bytes, from offset 1092 to 1151.
            /// </summary>
            public HIDMultiSegmentKnob_C multiSegmentKnob26_27or53_64;

            public HIDMultiSegmentKnob_C multiSegmentKnob28_29or65_76;

            public HIDMultiSegmentKnob_C multiSegmentKnob30_31or77_88;

            public HIDMultiSegmentKnob_C multiSegmentKnob39_40or89_100;

            public HIDMultiSegmentKnob_C multiSegmentKnob43_44or101_112;

            /// <summary>
            /// The two trailing ints sit right after the last knob field. In a 64-bit process that
            /// puts shift at offset 20 + 1024 + 9 × 12 = 1152 and buttonHandbrake at 1156.
            /// </summary>
            public int shift;

            /// <summary>
            /// Ends the struct. Marshal.SizeOf&lt;HIDData_C&gt;() is 1160 in a 64-bit process. In a
            /// 32-bit process each IntArray is 8 bytes, giving 20 + 1024 + 9 × 8 = 1116 for shift
            /// and a total of 1124.
            /// </summary>
            public int buttonHandbrake;

        };

        /// <summary>
        /// Carries no StructLayout attribute, so default sequential layout with natural alignment
        /// applies. The int sits at 0, four bytes of padding follow, and the pointer sits at 8,
        /// giving 16 bytes in 64-bit. Inside this class the name resolves to this struct rather
        /// than the generic collections type.
        /// </summary>
        public struct KeyValuePair {
            public int value;
            /// <summary>
            /// A raw pointer rather than a string, so the caller converts it. Value comes first in
            /// memory, ahead of key.
            /// </summary>
            public IntPtr key;
        };

        /// <summary>
        /// Unlike IntArray and ArrayStruct, this struct has no Pack = 1. The pointer therefore sits
        /// at offset 8 after padding in 64-bit, not at 4, and the native struct must use the same
        /// padded layout. If data is walked as KeyValuePair entries, step by
        /// Marshal.SizeOf&lt;KeyValuePair&gt;().
        /// </summary>
        public struct StringIntMap
        {
            public int size;
            public IntPtr data;              
        }

        /// <summary>
        /// Takes the map by ref. It releases maps returned by getMotorEqualizerAmp_C,
        /// getSteeringWheelScreenUIList_C and getDisplayScreenScreenUIList_C.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void freeStringIntMap_C(ref StringIntMap map);

        /// <summary>
        /// Takes the array by ref. It is the release call for IntArray values returned by
        /// getSteeringWheelShiftIndicatorLightRpm_C and the pedal and handbrake non-linear getters.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void freeIntArray_C(ref IntArray array);

        /// <summary>
        /// Takes no arguments and returns nothing, so failure cannot be observed through this
        /// signature. Pairs with removeValdatroSDK_C.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void installValdatroSDK_C();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void removeValdatroSDK_C();

        /// <summary>
        /// The six createWheelbaseET*_C imports share this shape: an id pointer in, an effect
        /// handle out, and a status written to err. Because err is ref, C# requires it to be
        /// assigned before the call. Check err before using the returned handle, and release the
        /// handle with freeEffectHandle_C.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr createWheelbaseETSine_C(IntPtr id, ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr createWheelbaseETConstantForce_C(IntPtr id, ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr createWheelbaseETSpring_C(IntPtr id, ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr createWheelbaseETDamper_C(IntPtr id, ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr createWheelbaseETInertia_C(IntPtr id, ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr createWheelbaseETFriction_C(IntPtr id, ref int err);

        /// <summary>
        /// Returns a pointer to a native HIDData_C. Read it with
        /// Marshal.PtrToStructure&lt;HIDData_C&gt; and then pass the same pointer to freeHiddata_C.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr getHIDData_C(ref int err);

        /// <summary>
        /// Takes the device as an int and returns a raw pointer. No free import here names this
        /// result.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr getDeviceParent_C(int dev, ref int err);

        /// <summary>
        /// Writes both angles through ref parameters as well as the status, so all three ints must
        /// be assigned before the call.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void getMotorLimitAngle_C(ref int anglefirst, ref int anglesecond, ref int err);

        /// <summary>
        /// Angle and speed cross as 4-byte floats, and the status comes back through err. The stop
        /// call below takes no handle and reports nothing.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void motorMoveTo_C(IntPtr id, float angle, float speed, ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void motorStopMove_C();

        /// <summary>
        /// The motor getters up to getMotorFfbReverse_C share one shape: the setting is the return
        /// value and the status goes to err. Read err to tell a failed read from a real value.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorRoadSensitivity_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorFfbStrength_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorLimitWheelSpeed_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorSpringStrength_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorNaturalDamper_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorNaturalFriction_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorSpeedDamping_C(ref int err);
        
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorPeakTorque_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorNaturalInertiaRatio_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorNaturalInertia_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorSpeedDampingStartPoint_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorHandsOffProtection_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getMotorFfbReverse_C(ref int err);



        /// <summary>
        /// The map is returned by value, so the caller receives only a count and a pointer into
        /// native memory. Pass it to freeStringIntMap_C after copying the entries.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern StringIntMap getMotorEqualizerAmp_C(ref int err);

        /// <summary>
        /// The setters here have no err parameter. Their int return is the only status they report.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorLimitAngle_C(int limitAngle, int gameMaximumAngle);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorRoadSensitivity_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorFfbStrength_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorLimitWheelSpeed_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorSpringStrength_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorNaturalDamper_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorNaturalFriction_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorSpeedDamping_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorPeakTorque_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorNaturalInertiaRatio_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorNaturalInertia_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorSpeedDampingStartPoint_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorHandsOffProtection_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorFfbReverse_C(int v);

        /// <summary>
        /// Only the size and pointer are copied into the call, so the memory behind data must stay
        /// valid for the whole call.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setMotorEqualizerAmp_C(StringIntMap amp);

        /// <summary>
        /// Both commands take no arguments and report only through the int return value.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SoftReboot_C();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CenterWheel_C();

        /// <summary>
        /// The steering-wheel getters follow the motor pattern: the setting comes back as the
        /// return value and the status goes to err.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getSteeringWheelShiftIndicatorBrightness_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getSteeringWheelClutchPaddleAxisMode_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getSteeringWheelClutchPaddleCombinePos_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getSteeringWheelKnobMode_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getSteeringWheelJoystickHatswitchMode_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getSteeringWheelShiftIndicatorSwitch_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getSteeringWheelShiftIndicatorMode_C(ref int err);

        /// <summary>
        /// Returns a CStringArray whose pointer belongs to native memory. Copy the strings out,
        /// then pass the struct by ref to freeCStringArray_C.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern CStringArray getSteeringWheelShiftIndicatorColor_C(ref int err);

        /// <summary>
        /// Returns a native-owned IntArray. Copy size ints out with Marshal.Copy, then release the
        /// array with freeIntArray_C.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntArray getSteeringWheelShiftIndicatorLightRpm_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getSteeringWheelSpeedUnit_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getSteeringWheelTemperatureUnit_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getSteeringWheelScreenBrightness_C(ref int err);

        /// <summary>
        /// Returns a map to be released with freeStringIntMap_C. The current-UI getter and setter
        /// below take a plain int.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern StringIntMap getSteeringWheelScreenUIList_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getSteeringWheelScreenCurrentUI_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelShiftIndicatorBrightness_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelClutchPaddleAxisMode_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelClutchPaddleCombinePos_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelKnobMode_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelJoystickHatswitchMode_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelShiftIndicatorSwitch_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelShiftIndicatorMode_C(int v);

        /// <summary>
        /// The struct carries raw pointers only, so the caller has to build the string block that
        /// data points to. That block must stay valid until the call returns.
        /// </summary>
        [DllImport(DLL_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelShiftIndicatorColor_C(CStringArray cStringArray);

        /// <summary>
        /// Passed by value. The buffer that data points to must hold size ints and outlive the
        /// call.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelShiftIndicatorLightRpm_C(IntArray v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelSpeedUnit_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelTemperatureUnit_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelScreenBrightness_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setSteeringWheelScreenCurrentUI_C(int v);

        /// <summary>
        /// Repeats the steering-wheel screen getters and setters for a separate display device,
        /// using the same signatures.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getDisplayScreenSpeedUnit_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getDisplayScreenTemperatureUnit_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getDisplayScreenScreenBrightness_C(ref int err);

        /// <summary>
        /// Returns a native-owned map, released with freeStringIntMap_C like the steering-wheel UI
        /// list.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern StringIntMap getDisplayScreenScreenUIList_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getDisplayScreenScreenCurrentUI_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setDisplayScreenSpeedUnit_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setDisplayScreenTemperatureUnit_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setDisplayScreenScreenBrightness_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setDisplayScreenScreenCurrentUI_C(int v);

        /// <summary>
        /// The pedal getters return the setting and write the status to err, like the
        /// steering-wheel getters.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getPedalClutchOutDir_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getPedalBrakeOutDir_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getPedalAccOutDir_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getPedalBrakePressCombine_C(ref int err);

        /// <summary>
        /// Each non-linear getter returns a native-owned IntArray that goes back through
        /// freeIntArray_C.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntArray getPedalClutchNonLinear_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntArray getPedalAccNonLinear_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntArray getPedalBrakeNonLinear_C(ref int err);

        /// <summary>
        /// Declared as start and finish pairs, one per pedal. Each call returns an int status and
        /// takes no arguments.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ClutchCalibrateStrat_C();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ClutchCalibrateFinish_C();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AccCalibrateStrat_C();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int AccCalibrateFinish_C();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int BrakeCalibrateStrat_C();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int BrakeCalibrateFinish_C();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setPedalClutchOutDir_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setPedalBrakeOutDir_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setPedalAccOutDir_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setPedalBrakePressCombine_C(int v);

        /// <summary>
        /// The non-linear setters take the IntArray by value, so the caller's buffer must stay
        /// valid for the duration of the call.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setPedalClutchNonLinear_C(IntArray v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setPedalAccNonLinear_C(IntArray v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setPedalBrakeNonLinear_C(IntArray v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getHandbrakeOutDir_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getHandbrakeApplicationMode_C(ref int err);

        /// <summary>
        /// Returns a native-owned IntArray, released with freeIntArray_C.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntArray getHandbrakeNonLinear_C(ref int err);

        /// <summary>
        /// Start and finish pair for handbrake calibration, returning int status like the pedal
        /// pairs.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HandbrakeCalibrateStart_C();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HandbrakeCalibrateFinish_C();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setHandbrakeOutDir_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setHandbrakeApplicationMode_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setHandbrakeNonLinear_C(IntArray v);

        /// <summary>
        /// The auto-blip settings use the same getter-with-err and int-returning setter pattern as
        /// the other controls.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getHandingShifterAutoBlipOutput_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getHandingShifterAutoBlipDuration_C(ref int err);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int getHandingShifterAutoBlipSwitch_C(ref int err);

        /// <summary>
        /// Start and finish pair for shifter calibration, each returning an int status.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ShifterCalibrateStart_C();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ShifterCalibrateFinish_C();

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setHandingShifterAutoBlipOutput_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setHandingShifterAutoBlipDuration_C(int v);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int setHandingShifterAutoBlipSwitch_C(int v);

        /// <summary>
        /// The Effect_* imports work on any effect handle, whether from the createWheelbaseET*_C
        /// imports or the ET*_create imports. Start and stop return nothing, so they give no
        /// status.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_start(IntPtr effect);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_stop(IntPtr effect);

        /// <summary>
        /// Envelope, timing, gain and trigger values cross as ulong, which is 8 bytes in every
        /// process. The native parameters must therefore be 64-bit for the values to line up.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setAttackLevel(IntPtr effect, ulong newAttackLevel);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong Effect_attackLevel(IntPtr effect);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setAttackTime(IntPtr effect, ulong newAttackTime);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong Effect_attackTime(IntPtr effect);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setFadeLevel(IntPtr effect, ulong newFadeLevel);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong Effect_fadeLevel(IntPtr effect);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setFadeTime(IntPtr effect, ulong newFadeTime);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong Effect_fadeTime(IntPtr effect);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setDuration(IntPtr effect, ulong newDuration);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong Effect_duration(IntPtr effect);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setSamplePeriod(IntPtr effect, ulong newSamplePeriod);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong Effect_samplePeriod(IntPtr effect);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setGain(IntPtr effect, ulong newGain);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong Effect_gain(IntPtr effect);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setTriggerButton(IntPtr effect, ulong newButtonIndex);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong Effect_triggerButton(IntPtr effect);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setTriggerRepeatInterval(IntPtr effect, ulong newRepeatInterval);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong Effect_triggerRepeatInterval(IntPtr effect);

        /// <summary>
        /// Count read before Effect_rgdAxes. It is a ulong here, while Effect_setRgdAxes takes an
        /// int size.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong Effect_rgdAxesCount(IntPtr effect);

        /// <summary>
        /// Returns a raw pointer whose element count comes from Effect_rgdAxesCount. No free
        /// function is declared for it.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Effect_rgdAxes(IntPtr effect);

        /// <summary>
        /// The caller supplies the buffer pointer and its element count. The buffer must hold at
        /// least size elements for the whole call.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setRgdAxes(IntPtr effect, IntPtr axes, int size);

        /// <summary>
        /// The direction is a signed 64-bit value, so negative degrees can be passed.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setXDirection(IntPtr effect, long newDegree);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long Effect_xDirection(IntPtr effect);

        /// <summary>
        /// With no CharSet given, the string is marshalled as a temporary null-terminated ANSI copy
        /// that lives only for the call. The native side must copy it if it keeps the name.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setEffectName(IntPtr effect, string newEffectName);

        /// <summary>
        /// Returned as IntPtr so the marshaller does not try to free the native buffer, as it would
        /// for a string return type. Read it with Marshal.PtrToStringAnsi.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr Effect_effectName(IntPtr effect);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void Effect_setIndex(IntPtr effect, uint newIndex);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int Effect_index(IntPtr effect);

        /// <summary>
        /// Creates a sine effect from a device pointer without an error out-parameter. This is a
        /// second creation path beside createWheelbaseETSine_C.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ETSine_create(IntPtr device);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong ETSine_magnitude(IntPtr etSine);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETSine_setMagnitude(IntPtr etSine, ulong newMagnitude);

        /// <summary>
        /// Offset is signed while magnitude, phase and period are unsigned. A negative offset
        /// therefore cannot be expressed through those unsigned fields.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETSine_offset(IntPtr etSine);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETSine_setOffset(IntPtr etSine, long newOffset);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong ETSine_phase(IntPtr etSine);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETSine_setPhase(IntPtr etSine, ulong newPhase);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong ETSine_period(IntPtr etSine);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETSine_setPeriod(IntPtr etSine, ulong newPeriod);

        /// <summary>
        /// Unlike ETSine_magnitude, the constant-force magnitude is a signed long.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ETConstantForce_create(IntPtr device);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETConstantForce_magnitude(IntPtr etConstantForce);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETConstantForce_setMagnitude(IntPtr etConstantForce, long newMagnitude);

        /// <summary>
        /// Spring, damper, inertia and friction share one set of six properties with a getter and a
        /// setter each. Offset, the two coefficients and the dead band are signed longs, while the
        /// two saturations are unsigned.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ETSpring_create(IntPtr device);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETSpring_offset(IntPtr etSpring);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETSpring_positiveCoefficient(IntPtr etSpring);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETSpring_negativeCoefficient(IntPtr etSpring);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong ETSpring_positiveSaturation(IntPtr etSpring);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong ETSpring_negativeSaturation(IntPtr etSpring);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETSpring_deadBand(IntPtr etSpring);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETSpring_setOffset(IntPtr etSpring, long offset);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETSpring_setPositiveCoefficient(IntPtr etSpring, long newPositiveCoefficient);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETSpring_setNegativeCoefficient(IntPtr etSpring, long newNegativeCoefficient);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETSpring_setPositiveSaturation(IntPtr etSpring, ulong newPositiveSaturation);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETSpring_setNegativeSaturation(IntPtr etSpring, ulong newNegativeSaturation);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETSpring_setDeadBand(IntPtr etSpring, long newDeadBand);

        /// <summary>
        /// Damper follows exactly the spring signatures, property for property.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ETDamper_create(IntPtr device);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETDamper_offset(IntPtr etDamper);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETDamper_positiveCoefficient(IntPtr etDamper);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETDamper_negativeCoefficient(IntPtr etDamper);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong ETDamper_positiveSaturation(IntPtr etDamper);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong ETDamper_negativeSaturation(IntPtr etDamper);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETDamper_deadBand(IntPtr etDamper);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETDamper_setOffset(IntPtr etDamper, long offset);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETDamper_setPositiveCoefficient(IntPtr etDamper, long newPositiveCoefficient);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETDamper_setNegativeCoefficient(IntPtr etDamper, long newNegativeCoefficient);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETDamper_setPositiveSaturation(IntPtr etDamper, ulong newPositiveSaturation);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETDamper_setNegativeSaturation(IntPtr etDamper, ulong newNegativeSaturation);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETDamper_setDeadBand(IntPtr etDamper, long newDeadBand);

        /// <summary>
        /// Inertia follows exactly the spring signatures, property for property.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ETInertia_create(IntPtr device);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETInertia_offset(IntPtr etInertia);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETInertia_positiveCoefficient(IntPtr etInertia);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETInertia_negativeCoefficient(IntPtr etInertia);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong ETInertia_positiveSaturation(IntPtr etInertia);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong ETInertia_negativeSaturation(IntPtr etInertia);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETInertia_deadBand(IntPtr etInertia);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETInertia_setOffset(IntPtr etInertia, long offset);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETInertia_setPositiveCoefficient(IntPtr etInertia, long newPositiveCoefficient);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETInertia_setNegativeCoefficient(IntPtr etInertia, long newNegativeCoefficient);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETInertia_setPositiveSaturation(IntPtr etInertia, ulong newPositiveSaturation);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETInertia_setNegativeSaturation(IntPtr etInertia, ulong newNegativeSaturation);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETInertia_setDeadBand(IntPtr etInertia, long newDeadBand);

        /// <summary>
        /// Friction follows exactly the spring signatures, property for property.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr ETFriction_create(IntPtr device);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETFriction_offset(IntPtr etFriction);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETFriction_positiveCoefficient(IntPtr etFriction);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETFriction_negativeCoefficient(IntPtr etFriction);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong ETFriction_positiveSaturation(IntPtr etFriction);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ulong ETFriction_negativeSaturation(IntPtr etFriction);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern long ETFriction_deadBand(IntPtr etFriction);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETFriction_setOffset(IntPtr etFriction, long offset);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETFriction_setPositiveCoefficient(IntPtr etFriction, long newPositiveCoefficient);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETFriction_setNegativeCoefficient(IntPtr etFriction, long newNegativeCoefficient);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETFriction_setPositiveSaturation(IntPtr etFriction, ulong newPositiveSaturation);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETFriction_setNegativeSaturation(IntPtr etFriction, ulong newNegativeSaturation);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void ETFriction_setDeadBand(IntPtr etFriction, long newDeadBand);

        /// <summary>
        /// Takes the struct by value, unlike the other free imports. The native side cannot clear
        /// the caller's copy, so the stale data pointer left in it must not be used again.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void freeArray(ArrayStruct array);

        /// <summary>
        /// err is an out parameter here, so it need not be assigned before the call. The returned
        /// ArrayStruct is released with freeArray.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ArrayStruct enumSwitchesDevices(out int err);

        /// <summary>
        /// A HidDevice handle is created, optionally given a path, opened and closed, and finally
        /// released with HidDevice_destroy.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr HidDevice_create();

        /// <summary>
        /// CharSet.Ansi sends the path as a temporary null-terminated ANSI copy for this call only.
        /// </summary>
        [DllImport(DLL_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr HidDevice_createWithPath(string path);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void HidDevice_destroy(IntPtr device);

        /// <summary>
        /// Returned as IntPtr so the marshaller leaves the native string buffer untouched.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr HidDevice_path(IntPtr device);

        [DllImport(DLL_NAME, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern void HidDevice_setPath(IntPtr device, string path);

        /// <summary>
        /// Open state and connection state are reported as separate int results by two separate
        /// calls.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HidDevice_isOpen(IntPtr device);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HidDevice_isConnected(IntPtr device);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int HidDevice_open(IntPtr device);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern void HidDevice_close(IntPtr device);

        /// <summary>
        /// Creates a switches device handle. The returned IntPtr is the value passed to the
        /// SwitchesDevice_* calls below.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr SwitchesDevice_create();

        /// <summary>
        /// No CharSet is given, so the path is sent as ANSI, the same as HidDevice_createWithPath.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr SwitchesDevice_createWithPath(string path);

        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern int SwitchesDevice_isRotarySwitchStateReady(IntPtr device);

        /// <summary>
        /// Returns an ArrayStruct and writes the status to the out parameter. freeArray is the
        /// declared release import for ArrayStruct.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ArrayStruct SwitchesDevice_getStateInfo(IntPtr device, out int err);

        /// <summary>
        /// Same result type as SwitchesDevice_getStateInfo but without a status parameter, so a
        /// failure cannot be told apart through err.
        /// </summary>
        [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl)]
        public static extern ArrayStruct SwitchesDevice_getStateInfoByHid(IntPtr device);

        /// <summary>
        /// Has no StructLayout attribute, so natural alignment applies. The pointer sits at offset
        /// 8 after padding in 64-bit, giving a 16-byte struct, not the 12-byte Pack = 1 layout of
        /// IntArray.
        /// </summary>
        public struct CStringArray
        {
            /// <summary>
            /// Number of entries that data points to. A size of 0 leaves nothing to read.
            /// </summary>
            public int size;     
            public IntPtr data;       
        }
    }
}
