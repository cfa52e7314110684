/*
 * Tests the wheelbase side of the SDK on a fresh rig from RigTest. It covers whether getters see
 * the SDK as installed, motor settings round-tripping, moving and centring the wheel, converting a
 * full HID frame into HIDData, creating and running each effect type, and naming an attached
 * device's parent. Frames and devices are fed in through StandIn exports, so each assertion checks
 * what the SDK reads back from them.
 */
using System;
using System.Collections.Generic;
using lanlaNor;
using Xunit;
using static lanlaNor.lanlaNor;

public class WheelbaseTests : RigTest
{
    [Fact]
    public void GettersReportWhetherTheSdkIsInstalled()
    {
        // The reset undoes the install done by RigTest's constructor, so the first getter sees no
        // SDK.
        StandIn.StandIn_reset();
        getMotorFfbStrength(ref err);
        Assert.Equal(ERRORCODE.NOINSTALLSDK, err);
        installValdatroSDK();
        getMotorFfbStrength(ref err);
        Assert.Equal(ERRORCODE.NORMAL, err);
        // Removing the SDK returns the getters to NOINSTALLSDK.
        removeValdatroSDK();
        getMotorFfbStrength(ref err);
        Assert.Equal(ERRORCODE.NOINSTALLSDK, err);
    }

    [Fact]
    public void MotorSettingsReadBackAsSet()
    {
        Assert.Equal(ERRORCODE.NORMAL, setMotorRoadSensitivity(7));
        Assert.Equal(ERRORCODE.NORMAL, setMotorLimitAngle(900, 540));
        Assert.Equal(ERRORCODE.NORMAL, setMotorEqualizerAmp(new Dictionary<string, int> { ["10Hz"] = 100, ["60Hz"] = 80 }));

        Assert.Equal(7, getMotorRoadSensitivity(ref err));
        // The two limit-angle values come back as a Tuple in the order they were set, 900 and then
        // 540.
        Assert.Equal(Tuple.Create(900, 540), getMotorLimitAngle(ref err));
        Assert.Equal(new Dictionary<string, int> { ["10Hz"] = 100, ["60Hz"] = 80 }, getMotorEqualizerAmp(ref err));
        Assert.Equal(ERRORCODE.NORMAL, err);
    }

    [Fact]
    public void MotorMovesTheWheelAndCentresIt()
    {
        // Read back through getHIDData, the angle equals the requested 90.5 exactly, and
        // CenterWheel then returns it to 0.
        motorMoveTo(IntPtr.Zero, 90.5f, 2f, ref err);
        Assert.Equal(ERRORCODE.NORMAL, err);
        Assert.Equal(90.5f, getHIDData(ref err).fSteeringWheelAngle);

        Assert.Equal(ERRORCODE.NORMAL, CenterWheel());
        Assert.Equal(0f, getHIDData(ref err).fSteeringWheelAngle);
    }

    [Fact]
    public void HidDataConvertsEveryPartOfTheFrame()
    {
        // Fields left out of the initializer stay zero, so clutch reads 0, rightRocker9_12 and
        // multiSegmentKnob26_27or53_64 read back empty, and buttons[0] reads as (false, 0).
        var frame = new C_SDK_IMPORT.HIDData_C
        {
            fSteeringWheelAngle = -30f,
            throttle = 4095,
            brake = 1200,
            buttons = new C_SDK_IMPORT.HIDButton_C[128],
            leftRocker5_8 = new C_SDK_IMPORT.HIDRocker_C { rockerDatas = StandIn.Ints((int)ROCKEREDIR.UP, (int)ROCKEREDIR.LEFTDOWM) },
            knobR47_48 = new C_SDK_IMPORT.HIDKnob_C { knobDatas = StandIn.Ints(1, -1) },
            multiSegmentKnob39_40or89_100 = new C_SDK_IMPORT.HIDMultiSegmentKnob_C { knobDatas = StandIn.Ints(3) },
            shift = (int)GEAR.GEAR3rd,
            buttonHandbrake = 1,
        };
        // Index 4 and the last index, 127, check both ends of the array: a startValue of 1 reads
        // as true and 0 as false, and changeNum is copied as it is.
        frame.buttons[4] = new C_SDK_IMPORT.HIDButton_C { startValue = 1, changeNum = 2 };
        frame.buttons[127] = new C_SDK_IMPORT.HIDButton_C { startValue = 0, changeNum = 1 };
        StandIn.StandIn_setHIDData(ref frame);

        HIDData data = getHIDData(ref err);

        Assert.Equal(ERRORCODE.NORMAL, err);
        Assert.Equal((-30f, (short)4095, (short)1200, (short)0), (data.fSteeringWheelAngle, data.throttle, data.brake, data.clutch));
        Assert.Equal(128, data.buttons.Length);
        Assert.Equal((true, 2), (data.buttons[4].startValue, data.buttons[4].changeNum));
        Assert.Equal((false, 1), (data.buttons[127].startValue, data.buttons[127].changeNum));
        Assert.Equal((false, 0), (data.buttons[0].startValue, data.buttons[0].changeNum));
        // Rocker and knob arrays are converted element by element: ints become ROCKEREDIR values,
        // and the multi-segment knob's values land under baseKnob.
        Assert.Equal(new[] { ROCKEREDIR.UP, ROCKEREDIR.LEFTDOWM }, data.leftRocker5_8.rockerDatas);
        Assert.Empty(data.rightRocker9_12.rockerDatas);
        Assert.Equal(new[] { 1, -1 }, data.knobR47_48.knobDatas);
        Assert.Equal(new[] { 3 }, data.multiSegmentKnob39_40or89_100.baseKnob.knobDatas);
        Assert.Empty(data.multiSegmentKnob26_27or53_64.baseKnob.knobDatas);
        // shift converts from int to GEAR, and a buttonHandbrake of 1 reads as true.
        Assert.Equal(GEAR.GEAR3rd, data.shift);
        Assert.True(data.buttonHandbrake);
    }

    [Fact]
    public void EffectsOfEveryKindHoldTheirValuesAndRun()
    {
        // Each effect is created inside using, so Dispose frees its handle when the block ends.
        using (ETSine sine = createWheelbaseETSine(IntPtr.Zero, ref err))
        {
            Assert.Equal(ERRORCODE.NORMAL, err);
            sine.setMagnitude(10000);
            sine.setOffset(-500);
            sine.setPhase(90);
            sine.setPeriod(250);
            Assert.Equal((10000UL, -500L, 90UL, 250UL), (sine.magnitude(), sine.offset(), sine.phase(), sine.period()));

            sine.setGain(75);
            sine.setDuration(3000);
            sine.setEffectName("rumble");
            sine.setIndex(2);
            sine.setXDirection(-45);
            // 1UL << 40 needs more than 32 bits of an axis slot, so it shows that rgdAxes copies
            // whole 8-byte values both ways.
            sine.setRgdAxes(new ulong[] { 0, 1, 1UL << 40 });
            // index() returns an int, so 2 is compared as an int while the other values keep their
            // own types.
            Assert.Equal((75UL, 3000UL, "rumble", 2, -45L), (sine.gain(), sine.duration(), sine.effectName(), sine.index(), sine.xDirection()));
            Assert.Equal(new ulong[] { 0, 1, 1UL << 40 }, sine.rgdAxes());

            StartsAndStops(sine);
        }

        using (ETConstantForce constant = createWheelbaseETConstantForce(IntPtr.Zero, ref err))
        {
            Assert.Equal(ERRORCODE.NORMAL, err);
            constant.setMagnitude(-7000);
            Assert.Equal(-7000L, constant.magnitude());
            StartsAndStops(constant);
        }

        using (ETSpring spring = createWheelbaseETSpring(IntPtr.Zero, ref err))
        {
            Assert.Equal(ERRORCODE.NORMAL, err);
            spring.setOffset(-1);
            spring.setPositiveCoefficient(2);
            spring.setNegativeCoefficient(-3);
            spring.setPositiveSaturation(4);
            spring.setNegativeSaturation(5);
            spring.setDeadBand(6);
            Assert.Equal((-1L, 2L, -3L, 4UL, 5UL, 6L), (spring.offset(), spring.positiveCoefficient(), spring.negativeCoefficient(),
                spring.positiveSaturation(), spring.negativeSaturation(), spring.deadBand()));
            StartsAndStops(spring);
        }

        using (ETDamper damper = createWheelbaseETDamper(IntPtr.Zero, ref err))
        {
            Assert.Equal(ERRORCODE.NORMAL, err);
            damper.setPositiveCoefficient(-200);
            Assert.Equal(-200L, damper.positiveCoefficient());
            StartsAndStops(damper);
        }

        using (ETInertia inertia = createWheelbaseETInertia(IntPtr.Zero, ref err))
        {
            Assert.Equal(ERRORCODE.NORMAL, err);
            inertia.setNegativeSaturation(9000);
            Assert.Equal(9000UL, inertia.negativeSaturation());
            StartsAndStops(inertia);
        }

        using (ETFriction friction = createWheelbaseETFriction(IntPtr.Zero, ref err))
        {
            Assert.Equal(ERRORCODE.NORMAL, err);
            friction.setDeadBand(-12);
            Assert.Equal(-12L, friction.deadBand());
            StartsAndStops(friction);
        }
    }

    /// <summary>
    /// StandIn_runningEffects must read 1 after start and 0 after stop, so each call to this helper
    /// expects exactly one effect running at a time.
    /// </summary>
    private static void StartsAndStops(Effect effect)
    {
        effect.start();
        Assert.Equal(1, StandIn.StandIn_runningEffects());
        effect.stop();
        Assert.Equal(0, StandIn.StandIn_runningEffects());
    }

    [Fact]
    public void DeviceParentNamesTheAttachedDevice()
    {
        StandIn.StandIn_attachDevice((int)PRODUCTTYPE.PRODUCT_PEDALS, "pedals-01");

        // Only the attached product type has a parent: PRODUCT_PEDALS gives its name, while
        // PRODUCT_HANDBRAKE gives null with NODEVICES.
        Assert.Equal("pedals-01", getDeviceParent(PRODUCTTYPE.PRODUCT_PEDALS, ref err));
        Assert.Equal(ERRORCODE.NORMAL, err);
        Assert.Null(getDeviceParent(PRODUCTTYPE.PRODUCT_HANDBRAKE, ref err));
        Assert.Equal(ERRORCODE.NODEVICES, err);
    }
}
