/*
 * Round-trips the settings for the steering wheel, display screen, pedals, handbrake and shifter:
 * each test sets values through the lanlaNor setters and reads them back. Each calibration start
 * and finish pair must report NORMAL. RigTest's constructor resets the rig and installs the SDK
 * before each test, so each test starts from a fresh rig.
 */
using System.Collections.Generic;
using lanlaNor;
using Xunit;
using static lanlaNor.lanlaNor;

public class PeripheralTests : RigTest
{
    [Fact]
    public void SteeringWheelSettingsAndScreenReadBack()
    {
        // The first argument of StandIn_setScreenUIList picks the screen: 0 here feeds
        // getSteeringWheelScreenUIList, and 1 in the next test feeds getDisplayScreenScreenUIList.
        StandIn.StandIn_setScreenUIList(0, StandIn.Map(("Race", 1), ("Lap", 2)));
        Assert.Equal(ERRORCODE.NORMAL, setSteeringWheelKnobMode(2));
        Assert.Equal(ERRORCODE.NORMAL, setSteeringWheelShiftIndicatorColor(new List<string> { "#00FF00", "#FF0000" }));
        Assert.Equal(ERRORCODE.NORMAL, setSteeringWheelShiftIndicatorLightRpm(new List<int> { 6000, 6500, 7000 }));
        Assert.Equal(ERRORCODE.NORMAL, setSteeringWheelScreenCurrentUI(2));

        Assert.Equal(2, getSteeringWheelKnobMode(ref err));
        Assert.Equal(new List<string> { "#00FF00", "#FF0000" }, getSteeringWheelShiftIndicatorColor(ref err));
        Assert.Equal(new List<int> { 6000, 6500, 7000 }, getSteeringWheelShiftIndicatorLightRpm(ref err));
        // The entries are given as name and id pairs but read back keyed by id, so ("Race", 1)
        // becomes [1] = "Race".
        Assert.Equal(new Dictionary<int, string> { [1] = "Race", [2] = "Lap" }, getSteeringWheelScreenUIList(ref err));
        Assert.Equal(2, getSteeringWheelScreenCurrentUI(ref err));
        Assert.Equal(ERRORCODE.NORMAL, err);
    }

    [Fact]
    public void DisplayScreenSettingAndUiListReadBack()
    {
        StandIn.StandIn_setScreenUIList(1, StandIn.Map(("Dash", 5)));
        Assert.Equal(ERRORCODE.NORMAL, setDisplayScreenScreenBrightness(60));

        Assert.Equal(60, getDisplayScreenScreenBrightness(ref err));
        Assert.Equal(new Dictionary<int, string> { [5] = "Dash" }, getDisplayScreenScreenUIList(ref err));
        // Only screen 1 was given a list, so the steering wheel's list reads back empty.
        Assert.Empty(getSteeringWheelScreenUIList(ref err));
    }

    [Fact]
    public void PedalSettingsCurvesAndCalibration()
    {
        // The return codes of these setters are not checked here; the read-backs below confirm
        // them.
        setPedalBrakeOutDir(1);
        setPedalBrakePressCombine(3);
        setPedalClutchNonLinear(new List<int> { 0, 20, 100 });
        setPedalAccNonLinear(new List<int> { 0, 50, 100 });
        Assert.Equal(ERRORCODE.NORMAL, setPedalBrakeNonLinear(new List<int> { 10, 90 }));

        Assert.Equal(1, getPedalBrakeOutDir(ref err));
        Assert.Equal(3, getPedalBrakePressCombine(ref err));
        Assert.Equal(new List<int> { 0, 20, 100 }, getPedalClutchNonLinear(ref err));
        Assert.Equal(new List<int> { 0, 50, 100 }, getPedalAccNonLinear(ref err));
        Assert.Equal(new List<int> { 10, 90 }, getPedalBrakeNonLinear(ref err));
        // Only the return codes of the calibration pair are checked, start first and then finish.
        Assert.Equal(ERRORCODE.NORMAL, BrakeCalibrateStart());
        Assert.Equal(ERRORCODE.NORMAL, BrakeCalibrateFinish());
    }

    [Fact]
    public void HandbrakeSettingsCurveAndCalibration()
    {
        setHandbrakeOutDir(1);
        setHandbrakeApplicationMode(2);
        setHandbrakeNonLinear(new List<int> { 5, 50, 95 });

        Assert.Equal(1, getHandbrakeOutDir(ref err));
        Assert.Equal(2, getHandbrakeApplicationMode(ref err));
        Assert.Equal(new List<int> { 5, 50, 95 }, getHandbrakeNonLinear(ref err));
        Assert.Equal(ERRORCODE.NORMAL, HandbrakeCalibrateStart());
        Assert.Equal(ERRORCODE.NORMAL, HandbrakeCalibrateFinish());
    }

    [Fact]
    public void ShifterAutoBlipAndCalibration()
    {
        // The values read back unchanged: 70, 150 and 1 are stored as given, with no scaling.
        setHandingShifterAutoBlipOutput(70);
        setHandingShifterAutoBlipDuration(150);
        setHandingShifterAutoBlipSwitch(1);

        Assert.Equal(70, getHandingShifterAutoBlipOutput(ref err));
        Assert.Equal(150, getHandingShifterAutoBlipDuration(ref err));
        Assert.Equal(1, getHandingShifterAutoBlipSwitch(ref err));
        Assert.Equal(ERRORCODE.NORMAL, ShifterCalibrateStart());
        Assert.Equal(ERRORCODE.NORMAL, ShifterCalibrateFinish());
    }
}
