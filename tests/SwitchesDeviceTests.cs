/*
 * Walks a switch panel through its life. Two attached panels are enumerated in attach order, and
 * the first is opened. Its state is read both ways and must match the attached bytes, and then it
 * is closed and disposed. Panels built from a path, or given one later through Path, can also be
 * opened.
 */
using System.Collections.Generic;
using lanlaNor;
using Xunit;
using static lanlaNor.lanlaNor;

public class SwitchesDeviceTests : RigTest
{
    private static readonly byte[] State = { 1, 0, 0, 0, 1 };

    [Fact]
    public void AttachedPanelsAreListedOpenedAndRead()
    {
        StandIn.StandIn_attachSwitchesDevice("/dev/hidraw1", State, State.Length);
        StandIn.StandIn_attachSwitchesDevice("/dev/hidraw2", new byte[] { 0, 1 }, 2);

        List<SwitchesDevice> panels = EnumSwitchesDevices(out int error);
        Assert.Equal((int)ERRORCODE.NORMAL, error);
        Assert.Equal(new[] { "/dev/hidraw1", "/dev/hidraw2" }, panels.ConvertAll(p => p.Path));

        SwitchesDevice panel = panels[0];
        Assert.True(panel.IsConnected);
        Assert.False(panel.IsOpen);
        Assert.True(panel.Open());
        Assert.True(panel.IsOpen);
        Assert.True(panel.IsRotarySwitchStateReady);
        Assert.Equal(State, panel.GetStateInfo(out ERRORCODE err));
        Assert.Equal(ERRORCODE.NORMAL, err);
        Assert.Equal(State, panel.GetStateInfoByHid());
        panel.Close();
        Assert.False(panel.IsOpen);
        panels.ForEach(p => p.Dispose());

        using (var byPath = new SwitchesDevice("/dev/hidraw1"))
        {
            Assert.True(byPath.Open());
            Assert.Equal(State, byPath.GetStateInfoByHid());
        }
        using (var unnamed = new SwitchesDevice())
        {
            // With no path set, Open fails; setting Path first lets the same object open.
            Assert.False(unnamed.Open());
            unnamed.Path = "/dev/hidraw2";
            Assert.True(unnamed.Open());
        }
    }
}
