/*
 * Exposes the native functions declared in C_SDK_IMPORT as static C# methods covering
 * force-feedback effects, an input snapshot, and get/set calls for motor, steering wheel, display
 * screen, pedal, handbrake and shifter settings, plus calibration and device enumeration. Nearly
 * all getters take a ref ERRORCODE, pass it to the native side as an int, and cast it back
 * afterwards; setters and commands instead return the native int cast to ERRORCODE. Results that
 * arrive as native arrays or maps are copied into managed lists, dictionaries or objects and then
 * handed back to the matching native free function. Inputs that the native side needs as arrays
 * are built in AllocHGlobal memory and released right after the call. The class holds no fields,
 * so calls share no managed state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace lanlaNor
{
    public static class lanlaNor
    {
        /// <summary>
        /// Forwards straight to the native install call with no error reporting; the uninstall
        /// counterpart below works the same way.
        /// </summary>
        public static void installValdatroSDK()
        {
            C_SDK_IMPORT.installValdatroSDK_C();
        }
        public static void removeValdatroSDK()
        {
            C_SDK_IMPORT.removeValdatroSDK_C();
        }
        /// <summary>
        /// Creates a sine effect for the device handle id and wraps the native pointer it returns;
        /// the other create methods below follow the same steps for their own effect type.
        /// </summary>
        public static ETSine createWheelbaseETSine(IntPtr id, ref ERRORCODE err)
        {
            // The caller's error value is copied into an int because the native function takes an
            // int by reference; whatever it holds after the call is cast back into err.
            int temp_err = (int)err;
            IntPtr effect = C_SDK_IMPORT.createWheelbaseETSine_C(id, ref temp_err);
            err = (ERRORCODE)temp_err;
            // The wrapper is built whatever err now says, so a failed creation still returns an
            // object around the pointer the native side returned; callers should check err before
            // using it.
            return new ETSine(effect);
        }

        public static ETConstantForce createWheelbaseETConstantForce(IntPtr id, ref ERRORCODE err)
        {
            int temp_err = (int)err;
            IntPtr effect = C_SDK_IMPORT.createWheelbaseETConstantForce_C(id, ref temp_err);
            err = (ERRORCODE)temp_err;
            return new ETConstantForce(effect);
        }

        public static ETSpring createWheelbaseETSpring(IntPtr id, ref ERRORCODE err)
        {
            int temp_err = (int)err;
            IntPtr effect = C_SDK_IMPORT.createWheelbaseETSpring_C(id, ref temp_err);
            err = (ERRORCODE)temp_err;
            return new ETSpring(effect);
        }

        public static ETDamper createWheelbaseETDamper(IntPtr id, ref ERRORCODE err)
        {
            int temp_err = (int)err;
            IntPtr effect = C_SDK_IMPORT.createWheelbaseETDamper_C(id, ref temp_err);
            err = (ERRORCODE)temp_err;
            return new ETDamper(effect);
        }

        public static ETInertia createWheelbaseETInertia(IntPtr id, ref ERRORCODE err)
        {
            int temp_err = (int)err;
            IntPtr effect = C_SDK_IMPORT.createWheelbaseETInertia_C(id, ref temp_err);
            err = (ERRORCODE)temp_err;
            return new ETInertia(effect);
        }

        public static ETFriction createWheelbaseETFriction(IntPtr id, ref ERRORCODE err)
        {
            int temp_err = (int)err;
            IntPtr effect = C_SDK_IMPORT.createWheelbaseETFriction_C(id, ref temp_err);
            err = (ERRORCODE)temp_err;
            return new ETFriction(effect);
        }

        /// <summary>
        /// Builds a managed snapshot of the current input state from one native structure, copying
        /// every nested array before the structure is released.
        /// </summary>
        public static HIDData getHIDData(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            IntPtr hidDataC_ptr = C_SDK_IMPORT.getHIDData_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            // PtrToStructure copies the native fields into a managed value, but the nested rocker
            // and knob arrays inside it are still raw pointers into native memory.
            var hidDataC = Marshal.PtrToStructure<C_SDK_IMPORT.HIDData_C>(hidDataC_ptr);

            // Exactly 128 button entries are read from the native buttons field; the loop does not
            // use any count reported by the native side.
            HIDButton[] buttons = new HIDButton[128];
            for (int i = 0; i < 128; i++)
            {
                buttons[i] = new HIDButton();
                // The native start value is an integer flag, so any non-zero value becomes true;
                // changeNum is copied unchanged.
                buttons[i].startValue = hidDataC.buttons[i].startValue != 0;
                buttons[i].changeNum = hidDataC.buttons[i].changeNum;
            }

            // Scalar axes are copied as they are, rockers and knobs go through the converters
            // below to turn their pointer-plus-size arrays into managed arrays, and the integer
            // shift value is cast to GEAR.
            HIDData hidData = new HIDData
            {
                fSteeringWheelAngle = hidDataC.fSteeringWheelAngle,
                steeringWheelAxle = hidDataC.steeringWheelAxle,
                clutchSynthesisShaft = hidDataC.clutchSynthesisShaft,
                clutchIndependentShaftL = hidDataC.clutchIndependentShaftL,
                clutchIndependentShaftR = hidDataC.clutchIndependentShaftR,
                throttle = hidDataC.throttle,
                clutch = hidDataC.clutch,
                brake = hidDataC.brake,
                handbrake = hidDataC.handbrake,
                buttons = buttons,
                leftRocker5_8 = ConvertRocker(hidDataC.leftRocker5_8),
                rightRocker9_12 = ConvertRocker(hidDataC.rightRocker9_12),
                knobL45_46 = ConvertKnob(hidDataC.knobL45_46),
                knobR47_48 = ConvertKnob(hidDataC.knobR47_48),
                multiSegmentKnob26_27or53_64 = ConvertMultiSegmentKnob(hidDataC.multiSegmentKnob26_27or53_64),
                multiSegmentKnob28_29or65_76 = ConvertMultiSegmentKnob(hidDataC.multiSegmentKnob28_29or65_76),
                multiSegmentKnob30_31or77_88 = ConvertMultiSegmentKnob(hidDataC.multiSegmentKnob30_31or77_88),
                multiSegmentKnob39_40or89_100 = ConvertMultiSegmentKnob(hidDataC.multiSegmentKnob39_40or89_100),
                multiSegmentKnob43_44or101_112 = ConvertMultiSegmentKnob(hidDataC.multiSegmentKnob43_44or101_112),
                shift = (GEAR)hidDataC.shift,
                buttonHandbrake = hidDataC.buttonHandbrake != 0
            };

            // The free call must come after every converter has run, because those converters
            // dereference data pointers taken from the structure that hidDataC_ptr points to.
            C_SDK_IMPORT.freeHiddata_C(hidDataC_ptr);
            return hidData;
        }

        /// <summary>
        /// Turns a native size-plus-pointer array of 32-bit integers into a managed ROCKEREDIR
        /// array, casting each integer to the enum.
        /// </summary>
        private static HIDRocker ConvertRocker(C_SDK_IMPORT.HIDRocker_C rocker_C)
        {
            HIDRocker rocker = new HIDRocker
            {
                rockerDatas = new ROCKEREDIR[rocker_C.rockerDatas.size]
            };
            // The managed array is sized from size even when data is null, so a null pointer with
            // size 2 yields two entries holding the enum's zero value rather than an empty array.
            if (rocker_C.rockerDatas.data != IntPtr.Zero)
            {
                IntPtr tempPtr = rocker_C.rockerDatas.data;
                // Values are read 4 bytes apart: with size 3 the reads happen at data, data + 4
                // and data + 8, and the results land in indexes 0, 1 and 2.
                for (int i = 0; i < rocker_C.rockerDatas.size; i++)
                {
                    int value = Marshal.ReadInt32(tempPtr);
                    tempPtr = IntPtr.Add(tempPtr, sizeof(int));
                    rocker.rockerDatas[i] = (ROCKEREDIR)value;
                }
            }
            return rocker;
        }

        /// <summary>
        /// Same copy as ConvertRocker but keeps the raw integers: size sets the array length, and
        /// the elements are filled only when data is non-null.
        /// </summary>
        private static HIDKnob ConvertKnob(C_SDK_IMPORT.HIDKnob_C knob_C)
        {
            HIDKnob knob = new HIDKnob
            {
                knobDatas = new int[knob_C.knobDatas.size]
            };
            if (knob_C.knobDatas.data != IntPtr.Zero)
            {
                IntPtr tempPtr = knob_C.knobDatas.data;
                for (int i = 0; i < knob_C.knobDatas.size; i++)
                {
                    int value = Marshal.ReadInt32(tempPtr);
                    tempPtr = IntPtr.Add(tempPtr, sizeof(int));
                    knob.knobDatas[i] = value;
                }
            }
            return knob;
        }

        /// <summary>
        /// Copies the native knob values into the nested baseKnob; the only data this converter
        /// fills is baseKnob.knobDatas.
        /// </summary>
        private static HIDMultiSegmentKnob ConvertMultiSegmentKnob(C_SDK_IMPORT.HIDMultiSegmentKnob_C multiSegmentKnob_C)
        {
            HIDMultiSegmentKnob multiSegmentKnob = new HIDMultiSegmentKnob
            {
                baseKnob = new HIDKnob
                {
                    knobDatas = new int[multiSegmentKnob_C.knobDatas.size]
                }
            };
            if (multiSegmentKnob_C.knobDatas.data != IntPtr.Zero)
            {
                IntPtr tempPtr = multiSegmentKnob_C.knobDatas.data;
                for (int i = 0; i < multiSegmentKnob_C.knobDatas.size; i++)
                {
                    int value = Marshal.ReadInt32(tempPtr);
                    tempPtr = IntPtr.Add(tempPtr, sizeof(int));
                    multiSegmentKnob.baseKnob.knobDatas[i] = value;
                }
            }
            return multiSegmentKnob;
        }


        /// <summary>
        /// Asks the native side for a text value for the given product type, passing the enum as
        /// its integer value.
        /// </summary>
        public static string getDeviceParent(PRODUCTTYPE dev, ref ERRORCODE err)
        {
            int temp_err = (int)err;
            IntPtr result = C_SDK_IMPORT.getDeviceParent_C((int)dev, ref temp_err);
            err = (ERRORCODE)temp_err;
            // PtrToStringAnsi makes a managed copy of the ANSI text up to its terminating zero,
            // and returns null when the native pointer is zero.
            return Marshal.PtrToStringAnsi(result);
        }
        /// <summary>
        /// Returns both values from a single native call: Item1 is the limit angle and Item2 the
        /// game maximum angle.
        /// </summary>
        public static Tuple<int, int> getMotorLimitAngle(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            // Both outputs start at 0 before the call, so any value the native side leaves
            // unwritten comes back as 0.
            int limitAngle = 0;
            int gameMaximumAngle = 0;
            C_SDK_IMPORT.getMotorLimitAngle_C(ref limitAngle, ref gameMaximumAngle, ref temp_err);
            err = (ERRORCODE)temp_err;
            return Tuple.Create(limitAngle, gameMaximumAngle);
        }

        /// <summary>
        /// Passes the window handle, target angle and speed straight through as floats; no range
        /// checks are made here.
        /// </summary>
        public static void motorMoveTo(IntPtr hwndId, float angle, float speed, ref ERRORCODE err)
        {
            int temp_err = (int)err;
            C_SDK_IMPORT.motorMoveTo_C(hwndId, angle, speed, ref temp_err);
            err = (ERRORCODE)temp_err;
        }

        /// <summary>
        /// Takes no error argument and returns nothing, so a failure to stop cannot be seen from
        /// this wrapper.
        /// </summary>
        public static void motorStopMove()
        {
            C_SDK_IMPORT.motorStopMove_C();
        }

        /// <summary>
        /// This getter and the other single-value motor getters after it all return the native int
        /// unchanged and report status only through err.
        /// </summary>
        public static int getMotorRoadSensitivity(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int roadSensitivity = C_SDK_IMPORT.getMotorRoadSensitivity_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return roadSensitivity;
        }

        public static int getMotorFfbStrength(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int ffbStrength = C_SDK_IMPORT.getMotorFfbStrength_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return ffbStrength;
        }

        public static int getMotorLimitWheelSpeed(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int limitWheelSpeed = C_SDK_IMPORT.getMotorLimitWheelSpeed_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return limitWheelSpeed;
        }

        public static int getMotorSpringStrength(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int springStrength = C_SDK_IMPORT.getMotorSpringStrength_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return springStrength;
        }

        public static int getMotorNaturalDamper(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int naturalDamper = C_SDK_IMPORT.getMotorNaturalDamper_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return naturalDamper;
        }

        public static int getMotorNaturalFriction(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int naturalFriction = C_SDK_IMPORT.getMotorNaturalFriction_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return naturalFriction;
        }

        public static int getMotorSpeedDamping(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int speedDamping = C_SDK_IMPORT.getMotorSpeedDamping_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return speedDamping;
        }

        public static int getMotorPeakTorque(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int peakTorque = C_SDK_IMPORT.getMotorPeakTorque_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return peakTorque;
        }

        public static int getMotorNaturalInertiaRatio(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int naturalInertiaRatio = C_SDK_IMPORT.getMotorNaturalInertiaRatio_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return naturalInertiaRatio;
        }

        public static int getMotorNaturalInertia(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int naturalInertia = C_SDK_IMPORT.getMotorNaturalInertia_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return naturalInertia;
        }

        public static int getMotorSpeedDampingStartPoint(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int speedDampingStartPoint = C_SDK_IMPORT.getMotorSpeedDampingStartPoint_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return speedDampingStartPoint;
        }

        public static int getMotorHandsOffProtection(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int handsOffProtection = C_SDK_IMPORT.getMotorHandsOffProtection_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return handsOffProtection;
        }

        public static int getMotorFfbReverse(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int ffbReverse = C_SDK_IMPORT.getMotorFfbReverse_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return ffbReverse;
        }


        /// <summary>
        /// Reads the native key/value array into a dictionary keyed by the ANSI key strings.
        /// </summary>
        public static Dictionary<string, int> getMotorEqualizerAmp(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            var stringIntMap = C_SDK_IMPORT.getMotorEqualizerAmp_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            Dictionary<string, int> result = new Dictionary<string, int>();

            // A null pointer or non-positive size yields an empty dictionary, and the native map
            // is then not passed to the free call.
            if (stringIntMap.data != IntPtr.Zero && stringIntMap.size > 0)
            {
                IntPtr currentPtr = stringIntMap.data;
                for (int i = 0; i < stringIntMap.size; i++)
                {
                    // Each element is copied out of native memory; its key is still a pointer to
                    // native text that is turned into a string on the next line.
                    C_SDK_IMPORT.KeyValuePair kvp = Marshal.PtrToStructure<C_SDK_IMPORT.KeyValuePair>(currentPtr);
                    string key = Marshal.PtrToStringAnsi(kvp.key);
                    if (key != null)
                    {
                        // Entries whose key pointer gives a null string are skipped, and if two
                        // entries share a key, the later one overwrites the earlier.
                        result[key] = kvp.value;
                    }
                    // Elements are laid out back to back, so element i starts at data + i ×
                    // SizeOf<KeyValuePair>.
                    currentPtr = IntPtr.Add(currentPtr, Marshal.SizeOf<C_SDK_IMPORT.KeyValuePair>());
                }
                // Freeing happens only after every key string has been copied into managed memory,
                // because the keys point into the block being released.
                C_SDK_IMPORT.freeStringIntMap_C(ref stringIntMap);
            }
            return result;
        }

        /// <summary>
        /// Setters return the native status directly; every argument passes through unchanged with
        /// no validation on this side.
        /// </summary>
        public static ERRORCODE setMotorLimitAngle(int limitAngle, int gameMaximumAngle)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorLimitAngle_C(limitAngle, gameMaximumAngle);
        }

        public static ERRORCODE setMotorRoadSensitivity(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorRoadSensitivity_C(v);
        }

        public static ERRORCODE setMotorFfbStrength(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorFfbStrength_C(v);
        }

        public static ERRORCODE setMotorLimitWheelSpeed(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorLimitWheelSpeed_C(v);
        }

        public static ERRORCODE setMotorSpringStrength(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorSpringStrength_C(v);
        }

        public static ERRORCODE setMotorNaturalDamper(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorNaturalDamper_C(v);
        }

        public static ERRORCODE setMotorNaturalFriction(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorNaturalFriction_C(v);
        }

        public static ERRORCODE setMotorSpeedDamping(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorSpeedDamping_C(v);
        }

        public static ERRORCODE setMotorPeakTorque(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorPeakTorque_C(v);
        }

        public static ERRORCODE setMotorNaturalInertiaRatio(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorNaturalInertiaRatio_C(v);
        }

        public static ERRORCODE setMotorNaturalInertia(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorNaturalInertia_C(v);
        }

        public static ERRORCODE setMotorSpeedDampingStartPoint(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorSpeedDampingStartPoint_C(v);
        }

        public static ERRORCODE setMotorHandsOffProtection(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorHandsOffProtection_C(v);
        }

        public static ERRORCODE setMotorFfbReverse(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setMotorFfbReverse_C(v);
        }

        /// <summary>
        /// Builds a native array of key/value pairs from the dictionary, calls the native setter,
        /// and then frees every string and the array before returning.
        /// </summary>
        public static ERRORCODE setMotorEqualizerAmp(Dictionary<string, int> amp)
        {
            C_SDK_IMPORT.StringIntMap stringIntMap = default(C_SDK_IMPORT.StringIntMap);
            stringIntMap.size = amp.Count;
            int elementSize = Marshal.SizeOf<C_SDK_IMPORT.KeyValuePair>();
            // One block holds all the elements, so its size is elementSize × entry count.
            stringIntMap.data = Marshal.AllocHGlobal(elementSize * stringIntMap.size);

            int index = 0;
            // Entries are written in the dictionary's enumeration order, and index tracks the slot
            // for each.
            foreach (var kvp in amp)
            {
                C_SDK_IMPORT.KeyValuePair item = new C_SDK_IMPORT.KeyValuePair
                {
                    key = Marshal.StringToHGlobalAnsi(kvp.Key),
                    value = kvp.Value
                };
                // The third entry, at index 2, is written starting at data + 2 × elementSize,
                // which matches the stride the reader in the free loop uses.
                IntPtr elementPtr = IntPtr.Add(stringIntMap.data, index * elementSize);
                // fDeleteOld is false because the block is freshly allocated and holds nothing
                // that needs releasing first.
                Marshal.StructureToPtr(item, elementPtr, false);
                index++;
            }
            // The key strings and the block stay allocated until this call returns, since the
            // structure passed in holds pointers to them.
            int err = C_SDK_IMPORT.setMotorEqualizerAmp_C(stringIntMap);
            // Each element is read back from the block to recover the key pointer it was given,
            // and that string is freed before the block itself.
            for (int i = 0; i < stringIntMap.size; i++)
            {
                C_SDK_IMPORT.KeyValuePair kvp = Marshal.PtrToStructure<C_SDK_IMPORT.KeyValuePair>(
                    IntPtr.Add(stringIntMap.data, i * elementSize));

                if (kvp.key != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(kvp.key); // 释放之前分配的字符串内存
                }
            }
            Marshal.FreeHGlobal(stringIntMap.data); // 释放数组内存
            return (ERRORCODE)err;
        }

        /// <summary>
        /// SoftReboot and CenterWheel are parameterless commands whose only result is the cast
        /// native status.
        /// </summary>
        public static ERRORCODE SoftReboot()
        {
            return (ERRORCODE)C_SDK_IMPORT.SoftReboot_C();
        }

        public static ERRORCODE CenterWheel()
        {
            return (ERRORCODE)C_SDK_IMPORT.CenterWheel_C();
        }


        /// <summary>
        /// The steering wheel getters from here down follow the motor getters' pattern: the native
        /// int comes back as the result and status goes through err.
        /// </summary>
        public static int getSteeringWheelShiftIndicatorBrightness(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int brightness = C_SDK_IMPORT.getSteeringWheelShiftIndicatorBrightness_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return brightness;
        }

        public static int getSteeringWheelClutchPaddleAxisMode(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int axisMode = C_SDK_IMPORT.getSteeringWheelClutchPaddleAxisMode_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return axisMode;
        }

        public static int getSteeringWheelClutchPaddleCombinePos(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int combinePos = C_SDK_IMPORT.getSteeringWheelClutchPaddleCombinePos_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return combinePos;
        }

        public static int getSteeringWheelKnobMode(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int knobMode = C_SDK_IMPORT.getSteeringWheelKnobMode_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return knobMode;
        }

        public static int getSteeringWheelJoystickHatswitchMode(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int hatswitchMode = C_SDK_IMPORT.getSteeringWheelJoystickHatswitchMode_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return hatswitchMode;
        }

        public static int getSteeringWheelShiftIndicatorSwitch(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int switchState = C_SDK_IMPORT.getSteeringWheelShiftIndicatorSwitch_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return switchState;
        }

        public static int getSteeringWheelShiftIndicatorMode(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int mode = C_SDK_IMPORT.getSteeringWheelShiftIndicatorMode_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return mode;
        }

        /// <summary>
        /// Copies a native array of ANSI string pointers into a list of managed strings.
        /// </summary>
        public static List<String> getSteeringWheelShiftIndicatorColor(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            var colorArray = C_SDK_IMPORT.getSteeringWheelShiftIndicatorColor_C(ref temp_err);
            err = (ERRORCODE)temp_err;

            List<string> colorList = new List<string>();
            if (colorArray.size != 0)
            {
                for (int i = 0; i < colorArray.size; i++)
                {
                    // Each slot is pointer-sized, so in a 64-bit process, where IntPtr.Size is 8,
                    // index 3 is read 24 bytes from the start; the pointer found there is then
                    // read as text.
                    colorList.Add(Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(colorArray.data, i * IntPtr.Size)));
                }

                // The native array is passed back to be freed only when its size is non-zero, and
                // only after every string has been copied.
                C_SDK_IMPORT.freeCStringArray_C(ref colorArray);
            }
            return colorList;
        }

        /// <summary>
        /// Copies a native int array into a list, reading 4 bytes per element from data.
        /// </summary>
        public static List<int> getSteeringWheelShiftIndicatorLightRpm(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            var rpmArray = C_SDK_IMPORT.getSteeringWheelShiftIndicatorLightRpm_C(ref temp_err);
            err = (ERRORCODE)temp_err;

            List<int> rpmList = new List<int>();
            IntPtr tempPtr = rpmArray.data;
            for (int i = 0; i < rpmArray.size; i++)
            {
                rpmList.Add(Marshal.ReadInt32(tempPtr));
                tempPtr = IntPtr.Add(tempPtr, sizeof(int));
            }

            // Unlike the colour getter, this one calls the free function whatever size was
            // reported.
            C_SDK_IMPORT.freeIntArray_C(ref rpmArray);
            return rpmList;
        }

        public static int getSteeringWheelSpeedUnit(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int speedUnit = C_SDK_IMPORT.getSteeringWheelSpeedUnit_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return speedUnit;
        }

        public static int getSteeringWheelTemperatureUnit(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int temperatureUnit = C_SDK_IMPORT.getSteeringWheelTemperatureUnit_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return temperatureUnit;
        }

        public static int getSteeringWheelScreenBrightness(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int brightness = C_SDK_IMPORT.getSteeringWheelScreenBrightness_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return brightness;
        }

        /// <summary>
        /// Builds a map from the native key/value pairs, using the integer as the dictionary key
        /// and the text as the value, which is the reverse of getMotorEqualizerAmp.
        /// </summary>
        public static Dictionary<int, string> getSteeringWheelScreenUIList(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            var screenUIList = C_SDK_IMPORT.getSteeringWheelScreenUIList_C(ref temp_err);
            err = (ERRORCODE)temp_err;

            Dictionary<int, string> result = new Dictionary<int, string>();

            if (screenUIList.data != IntPtr.Zero && screenUIList.size > 0)
            {
                IntPtr currentPtr = screenUIList.data;
                for (int i = 0; i < screenUIList.size; i++)
                {
                    C_SDK_IMPORT.KeyValuePair kvp = Marshal.PtrToStructure<C_SDK_IMPORT.KeyValuePair>(currentPtr);
                    string key = Marshal.PtrToStringAnsi(kvp.key);
                    if (key != null)
                    {
                        // Because the integer becomes the key, two entries with the same number
                        // leave only the later name in the result.
                        result[kvp.value] = key;
                    }
                    currentPtr = IntPtr.Add(currentPtr, Marshal.SizeOf<C_SDK_IMPORT.KeyValuePair>());
                }
                // The native map is released only after every name has been copied, and only when
                // there was data to walk.
                C_SDK_IMPORT.freeStringIntMap_C(ref screenUIList);
            }
            return result;
        }

        public static int getSteeringWheelScreenCurrentUI(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int currentUI = C_SDK_IMPORT.getSteeringWheelScreenCurrentUI_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return currentUI;
        }

        public static ERRORCODE setSteeringWheelShiftIndicatorBrightness(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setSteeringWheelShiftIndicatorBrightness_C(v);
        }

        public static ERRORCODE setSteeringWheelClutchPaddleAxisMode(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setSteeringWheelClutchPaddleAxisMode_C(v);
        }

        public static ERRORCODE setSteeringWheelClutchPaddleCombinePos(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setSteeringWheelClutchPaddleCombinePos_C(v);
        }

        public static ERRORCODE setSteeringWheelKnobMode(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setSteeringWheelKnobMode_C(v);
        }

        public static ERRORCODE setSteeringWheelJoystickHatswitchMode(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setSteeringWheelJoystickHatswitchMode_C(v);
        }

        public static ERRORCODE setSteeringWheelShiftIndicatorSwitch(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setSteeringWheelShiftIndicatorSwitch_C(v);
        }

        public static ERRORCODE setSteeringWheelShiftIndicatorMode(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setSteeringWheelShiftIndicatorMode_C(v);
        }

        /// <summary>
        /// Marshals a list of strings into a native array of ANSI string pointers, calls the native
        /// setter, and then frees everything it allocated.
        /// </summary>
        public static ERRORCODE setSteeringWheelShiftIndicatorColor(List<String> stringArray)
        {
            IntPtr[] ptrs = new IntPtr[stringArray.Count];
            for (int i = 0; i < stringArray.Count; i++)
            {
                // Each string gets its own unmanaged copy; those pointers are also kept in ptrs so
                // they can be freed after the call.
                ptrs[i] = Marshal.StringToHGlobalAnsi(stringArray[i]);
            }
            // This block holds only the pointers, IntPtr.Size bytes for each string, so three
            // strings in a 64-bit process take 24 bytes.
            IntPtr dataPtr = Marshal.AllocHGlobal(IntPtr.Size * stringArray.Count);
            Marshal.Copy(ptrs, 0, dataPtr, stringArray.Count);
            C_SDK_IMPORT.CStringArray input = default(C_SDK_IMPORT.CStringArray);
            input.size = stringArray.Count;
            input.data = dataPtr;
            // The structure is passed by value, but it still points at dataPtr and the strings, so
            // all of them must stay allocated until this call returns.
            int err = C_SDK_IMPORT.setSteeringWheelShiftIndicatorColor_C(input);
            // Strings are freed before the pointer block; the block is released afterwards and is
            // not read again.
            for (int i = 0; i < ptrs.Length; i++)
            {
                if (ptrs[i] != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ptrs[i]);
                }
            }
            if (dataPtr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(dataPtr);
            }
            return (ERRORCODE)err;
        }

        /// <summary>
        /// Sends the list as a native int array and frees that array once the native call returns.
        /// </summary>
        public static ERRORCODE setSteeringWheelShiftIndicatorLightRpm(List<int> intArray)
        {
            C_SDK_IMPORT.IntArray input = ConvertToIntArray(intArray);
            int err = C_SDK_IMPORT.setSteeringWheelShiftIndicatorLightRpm_C(input);
            FreeIntArray(ref input);
            return (ERRORCODE)err;
        }

        /// <summary>
        /// Copies a managed list into a fresh AllocHGlobal block; the block must later be released
        /// with FreeIntArray, which the setters here call right after their native call.
        /// </summary>
        private static C_SDK_IMPORT.IntArray ConvertToIntArray(List<int> ints)
        {
            // 分配非托管内存并传递int数组
            C_SDK_IMPORT.IntArray intArray = new C_SDK_IMPORT.IntArray
            {
                size = (uint)ints.Count,
                data = Marshal.AllocHGlobal(sizeof(int) * ints.Count)
            };
            // 将数据复制到非托管内存
            Marshal.Copy(ints.ToArray(), 0, intArray.data, ints.Count);
            return intArray;
        }

        /// <summary>
        /// Copies a native int array into a list, reading element i at byte offset i × 4, and
        /// returns an empty list when size is 0 or data is null; it does not free the native
        /// memory.
        /// </summary>
        private static List<int> ConvertFromIntArray(C_SDK_IMPORT.IntArray intArray)
        {
            // 读取并转换返回的int数组
            List<int> managedArray = new List<int>();
            if (intArray.size > 0 && intArray.data != IntPtr.Zero)
            {
                for (int i = 0; i < intArray.size; i++)
                {
                    managedArray.Add(Marshal.ReadInt32(intArray.data, i * sizeof(int)));
                }
            }
            return managedArray;
        }

        /// <summary>
        /// Releases the block allocated by ConvertToIntArray, which is managed memory and must not
        /// be passed to the native free functions.
        /// </summary>
        private static void FreeIntArray(ref C_SDK_IMPORT.IntArray intArray)
        {
            // 释放非托管内存
            Marshal.FreeHGlobal(intArray.data);
            // Clearing size and data leaves the struct describing an empty array rather than
            // pointing at freed memory.
            intArray.size = 0;
            intArray.data = IntPtr.Zero;
        }

        public static ERRORCODE setSteeringWheelSpeedUnit(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setSteeringWheelSpeedUnit_C(v);
        }

        public static ERRORCODE setSteeringWheelTemperatureUnit(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setSteeringWheelTemperatureUnit_C(v);
        }

        public static ERRORCODE setSteeringWheelScreenBrightness(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setSteeringWheelScreenBrightness_C(v);
        }

        public static ERRORCODE setSteeringWheelScreenCurrentUI(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setSteeringWheelScreenCurrentUI_C(v);
        }

        /// <summary>
        /// The display screen getters follow the same single-int pattern as the steering wheel
        /// getters, each calling its own native function.
        /// </summary>
        public static int getDisplayScreenSpeedUnit(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int speedUnit = C_SDK_IMPORT.getDisplayScreenSpeedUnit_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return speedUnit;
        }

        public static int getDisplayScreenTemperatureUnit(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int temperatureUnit = C_SDK_IMPORT.getDisplayScreenTemperatureUnit_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return temperatureUnit;
        }

        public static int getDisplayScreenScreenBrightness(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int brightness = C_SDK_IMPORT.getDisplayScreenScreenBrightness_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return brightness;
        }

        /// <summary>
        /// Same inversion as getSteeringWheelScreenUIList: the integer becomes the dictionary key
        /// and the text the value, so duplicate integers keep only the last name.
        /// </summary>
        public static Dictionary<int, string> getDisplayScreenScreenUIList(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            var screenUIList = C_SDK_IMPORT.getDisplayScreenScreenUIList_C(ref temp_err);
            err = (ERRORCODE)temp_err;

            Dictionary<int, string> result = new Dictionary<int, string>();
            if (screenUIList.data != IntPtr.Zero && screenUIList.size > 0)
            {
                IntPtr currentPtr = screenUIList.data;
                for (int i = 0; i < screenUIList.size; i++)
                {
                    C_SDK_IMPORT.KeyValuePair kvp = Marshal.PtrToStructure<C_SDK_IMPORT.KeyValuePair>(currentPtr);
                    string key = Marshal.PtrToStringAnsi(kvp.key);
                    if (key != null)
                    {
                        result[kvp.value] = key;
                    }
                    currentPtr = IntPtr.Add(currentPtr, Marshal.SizeOf<C_SDK_IMPORT.KeyValuePair>());
                }
                C_SDK_IMPORT.freeStringIntMap_C(ref screenUIList);
            }
            return result;
        }

        public static int getDisplayScreenScreenCurrentUI(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int currentUI = C_SDK_IMPORT.getDisplayScreenScreenCurrentUI_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return currentUI;
        }



        /// <summary>
        /// The display screen setters pass their value through and return the cast native status.
        /// </summary>
        public static ERRORCODE setDisplayScreenSpeedUnit(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setDisplayScreenSpeedUnit_C(v);
        }

        public static ERRORCODE setDisplayScreenTemperatureUnit(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setDisplayScreenTemperatureUnit_C(v);
        }

        public static ERRORCODE setDisplayScreenScreenBrightness(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setDisplayScreenScreenBrightness_C(v);
        }

        public static ERRORCODE setDisplayScreenScreenCurrentUI(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setDisplayScreenScreenCurrentUI_C(v);
        }

        /// <summary>
        /// Pedal getters return the native int, with status reported through err.
        /// </summary>
        public static int getPedalClutchOutDir(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int outDir = C_SDK_IMPORT.getPedalClutchOutDir_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return outDir;
        }

        public static int getPedalBrakeOutDir(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int outDir = C_SDK_IMPORT.getPedalBrakeOutDir_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return outDir;
        }

        public static int getPedalAccOutDir(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int outDir = C_SDK_IMPORT.getPedalAccOutDir_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return outDir;
        }

        public static int getPedalBrakePressCombine(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int pressCombine = C_SDK_IMPORT.getPedalBrakePressCombine_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return pressCombine;
        }

        /// <summary>
        /// Copies the clutch curve into a list, reading 4-byte values one after another for size
        /// entries.
        /// </summary>
        public static List<int> getPedalClutchNonLinear(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            var nonLinearArray = C_SDK_IMPORT.getPedalClutchNonLinear_C(ref temp_err);
            err = (ERRORCODE)temp_err;

            List<int> managedArray = new List<int>();
            IntPtr ptr = nonLinearArray.data;
            for (int i = 0; i < nonLinearArray.size; i++)
            {
                managedArray.Add(Marshal.ReadInt32(ptr));
                ptr = IntPtr.Add(ptr, sizeof(int));
            }

            // The native array is freed after copying whatever its size, as in the other curve
            // getters below.
            C_SDK_IMPORT.freeIntArray_C(ref nonLinearArray);
            return managedArray;
        }

        public static List<int> getPedalAccNonLinear(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            var nonLinearArray = C_SDK_IMPORT.getPedalAccNonLinear_C(ref temp_err);
            err = (ERRORCODE)temp_err;

            List<int> managedArray = new List<int>();
            IntPtr ptr = nonLinearArray.data;
            for (int i = 0; i < nonLinearArray.size; i++)
            {
                managedArray.Add(Marshal.ReadInt32(ptr));
                ptr = IntPtr.Add(ptr, sizeof(int));
            }

            C_SDK_IMPORT.freeIntArray_C(ref nonLinearArray);
            return managedArray;
        }

        public static List<int> getPedalBrakeNonLinear(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            var nonLinearArray = C_SDK_IMPORT.getPedalBrakeNonLinear_C(ref temp_err);
            err = (ERRORCODE)temp_err;

            List<int> managedArray = new List<int>();
            IntPtr ptr = nonLinearArray.data;
            for (int i = 0; i < nonLinearArray.size; i++)
            {
                managedArray.Add(Marshal.ReadInt32(ptr));
                ptr = IntPtr.Add(ptr, sizeof(int));
            }

            C_SDK_IMPORT.freeIntArray_C(ref nonLinearArray);
            return managedArray;
        }

        /// <summary>
        /// Each calibration runs as two separate calls; nothing here tracks whether a start is
        /// pending, so the caller must pair each Start with its Finish.
        /// </summary>
        public static ERRORCODE ClutchCalibrateStart()
        {
            return (ERRORCODE)C_SDK_IMPORT.ClutchCalibrateStrat_C();
        }

        public static ERRORCODE ClutchCalibrateFinish()
        {
            return (ERRORCODE)C_SDK_IMPORT.ClutchCalibrateFinish_C();
        }

        public static ERRORCODE AccCalibrateStart()
        {
            return (ERRORCODE)C_SDK_IMPORT.AccCalibrateStrat_C();
        }

        public static ERRORCODE AccCalibrateFinish()
        {
            return (ERRORCODE)C_SDK_IMPORT.AccCalibrateFinish_C();
        }

        public static ERRORCODE BrakeCalibrateStart()
        {
            return (ERRORCODE)C_SDK_IMPORT.BrakeCalibrateStrat_C();
        }

        public static ERRORCODE BrakeCalibrateFinish()
        {
            return (ERRORCODE)C_SDK_IMPORT.BrakeCalibrateFinish_C();
        }

        public static ERRORCODE setPedalClutchOutDir(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setPedalClutchOutDir_C(v);
        }

        public static ERRORCODE setPedalBrakeOutDir(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setPedalBrakeOutDir_C(v);
        }

        public static ERRORCODE setPedalAccOutDir(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setPedalAccOutDir_C(v);
        }

        public static ERRORCODE setPedalBrakePressCombine(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setPedalBrakePressCombine_C(v);
        }

        /// <summary>
        /// Each pedal curve setter copies the list into unmanaged memory, calls the native setter,
        /// and frees that memory before returning the status.
        /// </summary>
        public static ERRORCODE setPedalClutchNonLinear(List<int> intArray)
        {
            C_SDK_IMPORT.IntArray input = ConvertToIntArray(intArray);
            int result = C_SDK_IMPORT.setPedalClutchNonLinear_C(input);
            FreeIntArray(ref input); // 释放分配的内存
            return (ERRORCODE)result;
        }

        public static ERRORCODE setPedalAccNonLinear(List<int> intArray)
        {
            C_SDK_IMPORT.IntArray input = ConvertToIntArray(intArray);
            int result = C_SDK_IMPORT.setPedalAccNonLinear_C(input);
            FreeIntArray(ref input); // 释放分配的内存
            return (ERRORCODE)result;
        }

        public static ERRORCODE setPedalBrakeNonLinear(List<int> intArray)
        {
            C_SDK_IMPORT.IntArray input = ConvertToIntArray(intArray);
            int result = C_SDK_IMPORT.setPedalBrakeNonLinear_C(input);
            FreeIntArray(ref input); // 释放分配的内存
            return (ERRORCODE)result;
        }


        /// <summary>
        /// Handbrake getters and setters follow the same patterns as the pedal ones.
        /// </summary>
        public static int getHandbrakeOutDir(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int outDir = C_SDK_IMPORT.getHandbrakeOutDir_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return outDir;
        }

        public static int getHandbrakeApplicationMode(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int applicationMode = C_SDK_IMPORT.getHandbrakeApplicationMode_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return applicationMode;
        }

        /// <summary>
        /// Copies the handbrake curve into a list, 4 bytes per value, and then frees the native
        /// array.
        /// </summary>
        public static List<int> getHandbrakeNonLinear(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            var nonLinearArray = C_SDK_IMPORT.getHandbrakeNonLinear_C(ref temp_err);
            err = (ERRORCODE)temp_err;

            List<int> managedArray = new List<int>();
            IntPtr ptr = nonLinearArray.data;
            for (int i = 0; i < nonLinearArray.size; i++)
            {
                managedArray.Add(Marshal.ReadInt32(ptr));
                ptr = IntPtr.Add(ptr, sizeof(int));
            }

            C_SDK_IMPORT.freeIntArray_C(ref nonLinearArray);
            return managedArray;
        }

        /// <summary>
        /// Handbrake calibration is also a separate start and finish pair that the caller has to
        /// keep in order.
        /// </summary>
        public static ERRORCODE HandbrakeCalibrateStart()
        {
            return (ERRORCODE)C_SDK_IMPORT.HandbrakeCalibrateStart_C();
        }

        public static ERRORCODE HandbrakeCalibrateFinish()
        {
            return (ERRORCODE)C_SDK_IMPORT.HandbrakeCalibrateFinish_C();
        }

        public static ERRORCODE setHandbrakeOutDir(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setHandbrakeOutDir_C(v);
        }

        public static ERRORCODE setHandbrakeApplicationMode(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setHandbrakeApplicationMode_C(v);
        }

        /// <summary>
        /// Builds the unmanaged int array, sends it, and frees it, in the same order as the pedal
        /// curve setters.
        /// </summary>
        public static ERRORCODE setHandbrakeNonLinear(List<int> intArray)
        {
            C_SDK_IMPORT.IntArray input = ConvertToIntArray(intArray);
            int result = C_SDK_IMPORT.setHandbrakeNonLinear_C(input);
            FreeIntArray(ref input);
            return (ERRORCODE)result;
        }

        /// <summary>
        /// The shifter getters return one native int each, with status reported through err.
        /// </summary>
        public static int getHandingShifterAutoBlipOutput(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int autoBlipOutput = C_SDK_IMPORT.getHandingShifterAutoBlipOutput_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return autoBlipOutput;
        }

        public static int getHandingShifterAutoBlipDuration(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int autoBlipDuration = C_SDK_IMPORT.getHandingShifterAutoBlipDuration_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return autoBlipDuration;
        }

        public static int getHandingShifterAutoBlipSwitch(ref ERRORCODE err)
        {
            int temp_err = (int)err;
            int autoBlipSwitch = C_SDK_IMPORT.getHandingShifterAutoBlipSwitch_C(ref temp_err);
            err = (ERRORCODE)temp_err;
            return autoBlipSwitch;
        }

        /// <summary>
        /// Shifter calibration is a start and finish pair, and both calls return the native status.
        /// </summary>
        public static ERRORCODE ShifterCalibrateStart()
        {
            return (ERRORCODE)C_SDK_IMPORT.ShifterCalibrateStart_C();
        }

        public static ERRORCODE ShifterCalibrateFinish()
        {
            return (ERRORCODE)C_SDK_IMPORT.ShifterCalibrateFinish_C();
        }

        public static ERRORCODE setHandingShifterAutoBlipOutput(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setHandingShifterAutoBlipOutput_C(v);
        }

        public static ERRORCODE setHandingShifterAutoBlipDuration(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setHandingShifterAutoBlipDuration_C(v);
        }

        public static ERRORCODE setHandingShifterAutoBlipSwitch(int v)
        {
            return (ERRORCODE)C_SDK_IMPORT.setHandingShifterAutoBlipSwitch_C(v);
        }

        /// <summary>
        /// Lists devices from a native array of pointers, wrapping each in a SwitchesDevice; unlike
        /// the other methods, the status comes back as a raw int out parameter.
        /// </summary>
        public static List<SwitchesDevice> EnumSwitchesDevices(out int error)
        {
            // error is assigned by the native call through out, so no starting value is needed
            // from the caller.
            var result = C_SDK_IMPORT.enumSwitchesDevices(out error);
            List<SwitchesDevice> devices = new List<SwitchesDevice>();

            // A zero length or null data pointer yields an empty list, and in that case the native
            // array is not passed to freeArray.
            if (result.length > 0 && result.data != IntPtr.Zero)
            {
                IntPtr currentPtr = result.data;
                for (int i = 0; i < result.length; i++)
                {
                    // Each slot holds one device pointer, read IntPtr.Size bytes apart; only the
                    // array of pointers is released afterwards, not the devices the pointers refer
                    // to.
                    IntPtr devicePtr = Marshal.ReadIntPtr(currentPtr);
                    devices.Add(new SwitchesDevice(devicePtr));
                    currentPtr = IntPtr.Add(currentPtr, IntPtr.Size);
                }

                // 释放内存
                C_SDK_IMPORT.freeArray(result);
            }

            // The list holds one wrapper for each pointer read, in the order the native array gave
            // them.
            return devices;
        }
    }
}
