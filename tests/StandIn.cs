using System;
using System.Runtime.InteropServices;
using lanlaNor;
using Xunit;

// The stand-in is one rig a process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The stand-in DLL's input exports, through which a test does what a person does to the devices.
/// </summary>
public static class StandIn
{
    private const string DLL_NAME = "VALDATRO_API_C.dll";

    [DllImport(DLL_NAME)] public static extern void StandIn_reset();
    [DllImport(DLL_NAME)] public static extern void StandIn_setHIDData(ref C_SDK_IMPORT.HIDData_C frame);
    [DllImport(DLL_NAME)] public static extern void StandIn_attachDevice(int productType, string name);
    [DllImport(DLL_NAME)] public static extern void StandIn_setScreenUIList(int display, C_SDK_IMPORT.StringIntMap list);
    [DllImport(DLL_NAME)] public static extern void StandIn_attachSwitchesDevice(string path, byte[] state, int length);
    [DllImport(DLL_NAME)] public static extern int StandIn_runningEffects();

    /// <summary>An IntArray over a copy of the values in unmanaged memory, kept for the test run.</summary>
    public static C_SDK_IMPORT.IntArray Ints(params int[] values)
    {
        var array = new C_SDK_IMPORT.IntArray { size = (uint)values.Length, data = Marshal.AllocHGlobal(sizeof(int) * values.Length) };
        Marshal.Copy(values, 0, array.data, values.Length);
        return array;
    }

    /// <summary>A StringIntMap in unmanaged memory, kept for the test run.</summary>
    public static C_SDK_IMPORT.StringIntMap Map(params (string key, int value)[] entries)
    {
        int elementSize = Marshal.SizeOf<C_SDK_IMPORT.KeyValuePair>();
        var map = new C_SDK_IMPORT.StringIntMap { size = entries.Length, data = Marshal.AllocHGlobal(elementSize * entries.Length) };
        for (int i = 0; i < entries.Length; i++)
        {
            var pair = new C_SDK_IMPORT.KeyValuePair { key = Marshal.StringToHGlobalAnsi(entries[i].key), value = entries[i].value };
            Marshal.StructureToPtr(pair, map.data + i * elementSize, false);
        }
        return map;
    }
}

/// <summary>Starts each test from a fresh rig with the SDK installed.</summary>
public abstract class RigTest
{
    protected ERRORCODE err = ERRORCODE.NORMAL;

    protected RigTest()
    {
        StandIn.StandIn_reset();
        lanlaNor.lanlaNor.installValdatroSDK();
    }
}
