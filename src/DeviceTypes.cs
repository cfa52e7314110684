/*
 * Declares the shared vocabulary for wheel peripherals and the marshalable HIDData snapshot that
 * carries one reading of axes, buttons, rockers, knobs and gear. The enums are numbered implicitly
 * from their first member, so where a member sits fixes its integer value. HIDRocker turns either
 * four separate button flags or one eight-way direction into four directional booleans.
 * SwitchesIndex names the positions of lighting, wiper and cruise controls, and SwitchesDevice
 * groups them.
 */
using System.Runtime.InteropServices;

namespace lanlaNor
{
    /// <summary>
    /// Values run 0 to 8 in declaration order, with PRODUCT_UNKNOWDEVICE last at 8, so inserting a
    /// member shifts every value after it.
    /// </summary>
    public enum PRODUCTTYPE
    {
        PRODUCT_WHEELBASE = 0,   //底盘设备
        PRODUCT_STEERINGWHEEL,   //方向盘设备
        PRODUCT_DISPLAYSCREEN,   //屏幕/仪表设备
        PRODUCT_PEDALS,          //踏板设备
        PRODUCT_METER,           //拨片设备
        PRODUCT_ADAPTER,         //转接器设备
        PRODUCT_HANDBRAKE,       //手刹设备
        PRODUCT_GEARSHIFTER,     //换挡器设备
        PRODUCT_UNKNOWDEVICE     //未知设备
    }
    /// <summary>
    /// Directions go clockwise from UP = 0 in eight steps, so RIGHTDOWM is 3 and LEFTUP is 7.
    /// NONEDIR is 8, and none of HIDRocker's IsUp, IsRight, IsDown or IsLeft returns true for it.
    /// </summary>
    public enum ROCKEREDIR
    {
        UP = 0,      //上
        RIGHTUP,     //右上
        RIGHT,       //右
        RIGHTDOWM,   //右下
        DOWM,        //下
        LEFTDOWM,    //左下
        LEFT,        //左
        LEFTUP,      //左上
        NONEDIR      //无效方向
    }
    public enum ROCKERMODE
    {
        UNKNOW = 0,    //未知类型
        CROSSKEY = 1,  //8向十字，翘臂
        KEY = 2        //简单按键，按钮    
    }
    public enum KNOBMODE
    {
        UNKNOWKNOB = 0,  //未知类型
        KNOB = 1,        //普通旋钮
        MULTIKEY = 2     //多状态按键
    }
    public enum CLUTCHPICKMODE
    {
        UNKNOWCLUTCHPICK = 0,  //未知类型
        COMPOSITEAXIS = 1,     //合轴拨片
        INDEPENDENTAXIS = 2    //独立轴拨片
    };
    /// <summary>
    /// R is 0 and GEAR1st to GEAR7th are 1 to 7, so the integer equals the gear number only for
    /// forward gears. GEAR0th comes last as 8, not 0.
    /// </summary>
    public enum GEAR { R = 0, GEAR1st, GEAR2nd, GEAR3rd, GEAR4th, GEAR5th, GEAR6th, GEAR7th, GEAR0th };

    /// <summary>
    /// SwitchesDevice.GetStateInfo casts a native int straight into this enum, so reordering
    /// members changes how those integers are read.
    /// </summary>
    public enum ERRORCODE
    {
        NORMAL = 0,
        NOINSTALLSDK,
        NODEVICES,
        OUTOFRANGE,
        PARAMETERERR,
        COLLECTIONCYCLEDATALOSS,
        CREATEFFECTERR,
        ENCODINGFAILED,
        FFBERR,
        FIRMWARETOOOLD,
        PITHOUSENOTREADY,
    };
    /// <summary>
    /// io开关枚举
    /// </summary>
    public enum SwitchesIndex
    {
        // 灯光
        HeadlightOff,
        /// <summary>
        /// Members are numbered from HeadlightOff = 0 with no explicit values; for example TurnLeft
        /// is 9 and FrontWiperWash is 18.
        /// </summary>
        HeadlightPark,   // 示宽灯
        HeadlightHigh,

        // 灯光
        HighBeam,        // 远光灯
        FlasherOff,
        Flasher,        // 双闪
        FogLight,       // 雾灯

        // 转向信号灯
        TurnRight,
        TurnSignalOff,
        TurnLeft,

        // 后雨刷
        RearWiperOff,
        RearWiperSpray,
        RearWiperWash,

        // 雨刷灵敏度
        WiperSensitivity1,
        WiperSensitivity2,
        WiperSensitivity3,
        WiperSensitivity4,
        WiperSensitivity5,

        // 6 个前雨刷
        FrontWiperWash,
        FrontWiperSingle,
        FrontWiperOff,
        FrontWiperInterval,
        FrontWiperLow,
        FrontWiperHigh,
        /// <summary>
        /// The cruise values are 24 to 27. Like FogLight and FrontWiperWash, they belong to no
        /// group in SwitchesDevice.SwitchesGroups.
        /// </summary>
        CruiseOnOff,            //巡航开关
        CruiseDecrease,         //巡航开关
        CruiseIncrease,         //巡航开关
        CruiseCancel,           //巡航开关
    }
    public class HIDButton
    {
        public static readonly double MIN_ROCKER_VALUE = 0.2;    //摇杆开始生效的最低值
        public bool button;                    //小按键按下信息
        public bool startValue;
        public int changeNum;

        /// <summary>
        /// Read-only view of the public button field, so writes still go through the field.
        /// </summary>
        public bool Button => this.button;
    }
    public class HIDRocker : HIDButton
    {
        public bool buttonUp;                  //摇杆上按下信息
        public bool buttonRight;               //摇杆右按下信息
        public bool buttonDown;                //摇杆下按下信息
        public bool buttonLeft;                //摇杆左按下信息
        public ROCKEREDIR crossKeyVal;         //十字摇杆方向
        public short x;                         //摇杆 x 轴数据
        public short y;                         //摇杆 y 轴数据
        public ROCKERMODE mode;                // 摇杆类型
        public ROCKEREDIR[] rockerDatas;
        /// <summary>
        /// In KEY mode this returns buttonUp. In any other mode, UNKNOW included, it tests
        /// crossKeyVal, and a diagonal counts for both of its sides: RIGHTUP makes IsUp and IsRight
        /// both true.
        /// </summary>
        public bool IsUp => this.mode == ROCKERMODE.KEY ? this.buttonUp : this.crossKeyVal == ROCKEREDIR.UP || this.crossKeyVal == ROCKEREDIR.RIGHTUP || this.crossKeyVal == ROCKEREDIR.LEFTUP;
        public bool IsRight => this.mode == ROCKERMODE.KEY ? this.buttonRight : this.crossKeyVal == ROCKEREDIR.RIGHT || this.crossKeyVal == ROCKEREDIR.RIGHTUP || this.crossKeyVal == ROCKEREDIR.RIGHTDOWM;
        /// <summary>
        /// A DOWM, RIGHTDOWM or LEFTDOWM direction gives true. NONEDIR gives false unless mode is
        /// KEY and buttonDown is set.
        /// </summary>
        public bool IsDown => this.mode == ROCKERMODE.KEY ? this.buttonDown : this.crossKeyVal == ROCKEREDIR.DOWM || this.crossKeyVal == ROCKEREDIR.RIGHTDOWM || this.crossKeyVal == ROCKEREDIR.LEFTDOWM;
        public bool IsLeft => this.mode == ROCKERMODE.KEY ? this.buttonLeft : this.crossKeyVal == ROCKEREDIR.LEFT || this.crossKeyVal == ROCKEREDIR.LEFTUP || this.crossKeyVal == ROCKEREDIR.LEFTDOWM;
    }
    public class HIDKnob : HIDButton
    {
        public KNOBMODE mode;                  //旋钮类型
        public short knobVal;                  //多状态按键值，只有 mode 等于 MULTIKEY 时有效
        public int[] knobDatas;
    }
    public class HIDMultiSegmentKnob : HIDButton
    {
        /// <summary>
        /// 序号为 1~4
        /// </summary>
        public short pos;
        public HIDKnob baseKnob;
    }
    /// <summary>
    /// Pack = 1 lays the fields out in declaration order with no padding bytes between them when
    /// marshaled, so field order and types must match the native layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct HIDData
    {
        public float fSteeringWheelAngle;                //方向盘角度
        public short steeringWheelAxle;                  //转向轴数据，理论值 0~4095
        public short clutchSynthesisShaft;               //合轴离合轴数据，理论值 0~4095
        public short clutchIndependentShaftL;            //独立轴离合左轴数据，理论值 0~4095
        public short clutchIndependentShaftR;            //独立轴离合右轴数据，理论值 0~4095
        public short throttle;                           //油门轴数据，理论值 0~4095
        public short clutch;                             //离合轴数据，理论值 0~4095
        public short brake;                              //刹车轴数据，理论值 0~4095
        public short handbrake;                          //手刹轴数据，理论值 0~4095
        /// <summary>
        /// SizeConst fixes the array at 128 elements.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public HIDButton[] buttons;                      //128个按键数据
        public HIDRocker leftRocker5_8;                  //5-8 左拨片
        public HIDRocker rightRocker9_12;                //9-12 右拨片
        public HIDKnob knobL45_46;                       //45-46 左旋钮
        public HIDKnob knobR47_48 ;                      //47-48 右旋钮
        public HIDMultiSegmentKnob multiSegmentKnob26_27or53_64;  //26,27,53,54,55,56,57,58,59,60,61,62,63,64
        public HIDMultiSegmentKnob multiSegmentKnob28_29or65_76;  //28,29,65,66,67,68,69,70,71,72,73,74,75,76
        public HIDMultiSegmentKnob multiSegmentKnob30_31or77_88;  //30,31,77,78,79,80,81,82,83,84,85,86,87,88
        public HIDMultiSegmentKnob multiSegmentKnob39_40or89_100; //39,40,89,90,91,92,93,94,95,96,97,98,99,100
        public HIDMultiSegmentKnob multiSegmentKnob43_44or101_112;//43,44,101,102,103,104,105,106,107,108,109,110,111,112
        public GEAR shift;                               //当前档位
        public bool buttonHandbrake;                     //手刹按键
    }
}
