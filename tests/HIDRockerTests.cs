/*
 * Checks how HIDRocker turns a reading into four directions. In KEY mode the button flags decide
 * and crossKeyVal is ignored. In other modes crossKeyVal decides, so RIGHTUP sets both up and
 * right while buttonLeft is ignored.
 */
using lanlaNor;
using Xunit;

public class HIDRockerTests
{
    [Fact]
    public void KeyModeReadsTheButtonFlagsAndOtherModesTheDirection()
    {
        var key = new HIDRocker { mode = ROCKERMODE.KEY, buttonUp = true, buttonLeft = true, crossKeyVal = ROCKEREDIR.DOWM };
        Assert.Equal(new[] { true, false, false, true }, new[] { key.IsUp, key.IsRight, key.IsDown, key.IsLeft });

        var diagonal = new HIDRocker { mode = ROCKERMODE.CROSSKEY, buttonLeft = true, crossKeyVal = ROCKEREDIR.RIGHTUP };
        Assert.Equal(new[] { true, true, false, false }, new[] { diagonal.IsUp, diagonal.IsRight, diagonal.IsDown, diagonal.IsLeft });

        var none = new HIDRocker { mode = ROCKERMODE.UNKNOW, crossKeyVal = ROCKEREDIR.NONEDIR };
        Assert.False(none.IsUp || none.IsRight || none.IsDown || none.IsLeft);
    }
}
