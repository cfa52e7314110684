/*
 * Walks once through the SDK: installs it, sets and reads back motor strength and limit angles,
 * runs a sine effect, moves the wheel and reads a HID frame, and lists switch panels. Each getter
 * reports its status through the shared err, and the SDK is removed at the end.
 */
using System;
using lanlaNor;
using static lanlaNor.lanlaNor;

installValdatroSDK();
ERRORCODE err = ERRORCODE.NORMAL;

setMotorFfbStrength(80);
setMotorLimitAngle(900, 540);
Console.WriteLine($"FFB strength: {getMotorFfbStrength(ref err)} ({err})");
var angles = getMotorLimitAngle(ref err);
Console.WriteLine($"Limit angle: {angles.Item1}, game maximum: {angles.Item2} ({err})");

using (ETSine sine = createWheelbaseETSine(IntPtr.Zero, ref err))
{
    sine.setMagnitude(5000);
    sine.setPeriod(100);
    sine.start();
    Console.WriteLine($"Sine effect ({err}): magnitude {sine.magnitude()}, period {sine.period()}");
    sine.stop();
}

motorMoveTo(IntPtr.Zero, 45f, 1f, ref err);
HIDData data = getHIDData(ref err);
Console.WriteLine($"Wheel angle: {data.fSteeringWheelAngle}, gear: {data.shift} ({err})");

var panels = EnumSwitchesDevices(out int error);
Console.WriteLine($"Switch panels: {panels.Count} ({(ERRORCODE)error})");
foreach (SwitchesDevice panel in panels)
{
    Console.WriteLine($"  {panel.Path}");
    // Each enumerated panel owns a native handle, so it is disposed once its path has been
    // printed.
    panel.Dispose();
}

removeValdatroSDK();
