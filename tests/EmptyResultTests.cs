/*
 * Checks that empty lists and maps round-trip: each setter first gets a non-empty value and then
 * an empty one, and each getter must then return an empty collection. A second test checks that
 * with no panel attached, enumeration gives an empty list, and that a panel which was never opened
 * yields no state and NODEVICES.
 */
using System.Collections.Generic;
using lanlaNor;
using Xunit;
using static lanlaNor.lanlaNor;

public class EmptyResultTests : RigTest
{
    [Fact]
    public void EmptyListsAndMapsReadBackEmpty()
    {
        setSteeringWheelShiftIndicatorColor(new List<string> { "#FFFFFF" });
        setPedalClutchNonLinear(new List<int> { 1, 2 });
        setMotorEqualizerAmp(new Dictionary<string, int> { ["10Hz"] = 1 });

        // The non-empty values set above make sure the empty read-back comes from this overwrite
        // and not from a fresh rig.
        Assert.Equal(ERRORCODE.NORMAL, setSteeringWheelShiftIndicatorColor(new List<string>()));
        Assert.Equal(ERRORCODE.NORMAL, setPedalClutchNonLinear(new List<int>()));
        Assert.Equal(ERRORCODE.NORMAL, setMotorEqualizerAmp(new Dictionary<string, int>()));

        Assert.Empty(getSteeringWheelShiftIndicatorColor(ref err));
        Assert.Empty(getPedalClutchNonLinear(ref err));
        Assert.Empty(getMotorEqualizerAmp(ref err));
        Assert.Equal(ERRORCODE.NORMAL, err);
    }

    [Fact]
    public void NoPanelMeansAnEmptyListAndNoState()
    {
        Assert.Empty(EnumSwitchesDevices(out int error));
        Assert.Equal((int)ERRORCODE.NORMAL, error);

        StandIn.StandIn_attachSwitchesDevice("/dev/hidraw1", new byte[] { 1 }, 1);
        using (var closed = new SwitchesDevice("/dev/hidraw1"))
        {
            Assert.Empty(closed.GetStateInfo(out ERRORCODE stateErr));
            Assert.Equal(ERRORCODE.NODEVICES, stateErr);
            Assert.Empty(closed.GetStateInfoByHid());
        }
    }
}
