/*
 * Stand-in for the device SDK's native DLL, VALDATRO_API_C.dll, which can't be had here. It is
 * no part of the library: it keeps one simulated rig in memory (settings, HID frame, attached
 * devices, switch panels and effects) so that the library's code can run, and it is built as
 * VALDATRO_API_C.dll into the tests' and the example's output folders only. The StandIn_*
 * exports are the rig's input, for tests and tries alone.
 */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

enum { NORMAL = 0, NOINSTALLSDK = 1, NODEVICES = 2, PARAMETERERR = 4 };

#pragma pack(push, 1)
typedef struct { int32_t length; void* data; } ArrayStruct;
typedef struct { uint32_t size; int32_t* data; } IntArray;
typedef struct { int32_t startValue; int32_t changeNum; } HIDButton_C;
typedef struct { IntArray rockerDatas; } HIDRocker_C;
typedef struct { IntArray knobDatas; } HIDKnob_C;
typedef struct { IntArray knobDatas; } HIDMultiSegmentKnob_C;
typedef struct {
    float fSteeringWheelAngle;
    int16_t steeringWheelAxle, clutchSynthesisShaft, clutchIndependentShaftL, clutchIndependentShaftR;
    int16_t throttle, clutch, brake, handbrake;
    HIDButton_C buttons[128];
    HIDRocker_C leftRocker5_8, rightRocker9_12;
    HIDKnob_C knobL45_46, knobR47_48;
    HIDMultiSegmentKnob_C multiSegmentKnob26_27or53_64, multiSegmentKnob28_29or65_76,
        multiSegmentKnob30_31or77_88, multiSegmentKnob39_40or89_100, multiSegmentKnob43_44or101_112;
    int32_t shift;
    int32_t buttonHandbrake;
} HIDData_C;
#pragma pack(pop)

typedef struct { int32_t value; char* key; } KeyValuePair;
typedef struct { int32_t size; KeyValuePair* data; } StringIntMap;
typedef struct { int32_t size; char** data; } CStringArray;

/* The nine IntArray-based fields of a frame, for deep copies. */
#define FRAME_ARRAYS(f) { &(f)->leftRocker5_8.rockerDatas, &(f)->rightRocker9_12.rockerDatas, \
    &(f)->knobL45_46.knobDatas, &(f)->knobR47_48.knobDatas, &(f)->multiSegmentKnob26_27or53_64.knobDatas, \
    &(f)->multiSegmentKnob28_29or65_76.knobDatas, &(f)->multiSegmentKnob30_31or77_88.knobDatas, \
    &(f)->multiSegmentKnob39_40or89_100.knobDatas, &(f)->multiSegmentKnob43_44or101_112.knobDatas }

#define INT_SETTINGS(X) \
    X(MotorRoadSensitivity) X(MotorFfbStrength) X(MotorLimitWheelSpeed) X(MotorSpringStrength) \
    X(MotorNaturalDamper) X(MotorNaturalFriction) X(MotorSpeedDamping) X(MotorPeakTorque) \
    X(MotorNaturalInertiaRatio) X(MotorNaturalInertia) X(MotorSpeedDampingStartPoint) \
    X(MotorHandsOffProtection) X(MotorFfbReverse) \
    X(SteeringWheelShiftIndicatorBrightness) X(SteeringWheelClutchPaddleAxisMode) \
    X(SteeringWheelClutchPaddleCombinePos) X(SteeringWheelKnobMode) X(SteeringWheelJoystickHatswitchMode) \
    X(SteeringWheelShiftIndicatorSwitch) X(SteeringWheelShiftIndicatorMode) X(SteeringWheelSpeedUnit) \
    X(SteeringWheelTemperatureUnit) X(SteeringWheelScreenBrightness) X(SteeringWheelScreenCurrentUI) \
    X(DisplayScreenSpeedUnit) X(DisplayScreenTemperatureUnit) X(DisplayScreenScreenBrightness) \
    X(DisplayScreenScreenCurrentUI) \
    X(PedalClutchOutDir) X(PedalBrakeOutDir) X(PedalAccOutDir) X(PedalBrakePressCombine) \
    X(HandbrakeOutDir) X(HandbrakeApplicationMode) \
    X(HandingShifterAutoBlipOutput) X(HandingShifterAutoBlipDuration) X(HandingShifterAutoBlipSwitch)

#define INT_LISTS(X) \
    X(SteeringWheelShiftIndicatorLightRpm) X(PedalClutchNonLinear) X(PedalAccNonLinear) \
    X(PedalBrakeNonLinear) X(HandbrakeNonLinear)

#define CALIBRATIONS(X) \
    X(Clutch, Strat) X(Acc, Strat) X(Brake, Strat) X(Handbrake, Start) X(Shifter, Start)

typedef struct Effect {
    struct Effect* next;
    int running;
    uint64_t attackLevel, attackTime, fadeLevel, fadeTime, duration, samplePeriod, gain;
    uint64_t triggerButton, triggerRepeatInterval, magnitude, phase, period;
    uint64_t positiveSaturation, negativeSaturation, axesCount;
    int64_t xDirection, offset, positiveCoefficient, negativeCoefficient, deadBand;
    uint32_t index;
    char* name;
    uint64_t* axes;
} Effect;

typedef struct Panel {
    struct Panel* next;
    char* path;
    unsigned char* state;
    int length;
} Panel;

typedef struct { char* path; int open; } Handle;

#define FIELD(name) int32_t name;
#define LIST_FIELD(name) IntArray name;
#define CALIBRATING(part, word) int part##Calibrating;
static struct {
    int installed;
    INT_SETTINGS(FIELD)
    INT_LISTS(LIST_FIELD)
    CALIBRATIONS(CALIBRATING)
    int32_t limitAngle, gameMaximumAngle;
    StringIntMap equalizer;
    StringIntMap screenUIList[2];
    CStringArray colors;
    HIDData_C frame;
    char* parents[9];
    Panel* panels;
} rig;

static Effect* effects;

/* Writes the SDK's state to err and tells whether the SDK is on. */
static int installed(int32_t* err)
{
    *err = rig.installed ? NORMAL : NOINSTALLSDK;
    return rig.installed;
}

static char* copyString(const char* s)
{
    return s ? strcpy(malloc(strlen(s) + 1), s) : NULL;
}

/* A new copy of n bytes, or NULL when there are none. */
static void* copyBytes(const void* src, size_t n)
{
    return n ? memcpy(malloc(n), src, n) : NULL;
}

static IntArray copyInts(IntArray a)
{
    IntArray c = { a.size, copyBytes(a.data, a.size * sizeof(int32_t)) };
    return c;
}

static StringIntMap copyMap(StringIntMap m)
{
    StringIntMap c = { m.size, m.size ? malloc(m.size * sizeof(KeyValuePair)) : NULL };
    for (int i = 0; i < m.size; i++) {
        c.data[i].value = m.data[i].value;
        c.data[i].key = copyString(m.data[i].key);
    }
    return c;
}

static CStringArray copyStrings(CStringArray a)
{
    CStringArray c = { a.size, a.size ? malloc(a.size * sizeof(char*)) : NULL };
    for (int i = 0; i < a.size; i++) c.data[i] = copyString(a.data[i]);
    return c;
}

void freeIntArray_C(IntArray* array)
{
    free(array->data);
    array->size = 0;
    array->data = NULL;
}

void freeStringIntMap_C(StringIntMap* map)
{
    for (int i = 0; i < map->size; i++) free(map->data[i].key);
    free(map->data);
    map->size = 0;
    map->data = NULL;
}

void freeCStringArray_C(CStringArray* strings)
{
    for (int i = 0; i < strings->size; i++) free(strings->data[i]);
    free(strings->data);
    strings->size = 0;
    strings->data = NULL;
}

void freeArray(ArrayStruct array)
{
    free(array.data);
}

/* Replaces the frame's arrays by new copies of them. */
static void copyFrameArrays(HIDData_C* to)
{
    IntArray* arrays[] = FRAME_ARRAYS(to);
    for (int i = 0; i < 9; i++) *arrays[i] = copyInts(*arrays[i]);
}

static void freeFrameArrays(HIDData_C* frame)
{
    IntArray* arrays[] = FRAME_ARRAYS(frame);
    for (int i = 0; i < 9; i++) freeIntArray_C(arrays[i]);
}

void installValdatroSDK_C(void) { rig.installed = 1; }
void removeValdatroSDK_C(void) { rig.installed = 0; }

#define INT_SETTING(name) \
    int32_t get##name##_C(int32_t* err) { return installed(err) ? rig.name : 0; } \
    int32_t set##name##_C(int32_t v) \
    { \
        if (!rig.installed) return NOINSTALLSDK; \
        rig.name = v; \
        return NORMAL; \
    }
INT_SETTINGS(INT_SETTING)

#define INT_LIST(name) \
    IntArray get##name##_C(int32_t* err) \
    { \
        IntArray none = { 0, NULL }; \
        return installed(err) ? copyInts(rig.name) : none; \
    } \
    int32_t set##name##_C(IntArray v) \
    { \
        if (!rig.installed) return NOINSTALLSDK; \
        freeIntArray_C(&rig.name); \
        rig.name = copyInts(v); \
        return NORMAL; \
    }
INT_LISTS(INT_LIST)

#define CALIBRATION(part, word) \
    int32_t part##Calibrate##word##_C(void) \
    { \
        if (!rig.installed) return NOINSTALLSDK; \
        rig.part##Calibrating = 1; \
        return NORMAL; \
    } \
    int32_t part##CalibrateFinish_C(void) \
    { \
        if (!rig.installed) return NOINSTALLSDK; \
        if (!rig.part##Calibrating) return PARAMETERERR; \
        rig.part##Calibrating = 0; \
        return NORMAL; \
    }
CALIBRATIONS(CALIBRATION)

void getMotorLimitAngle_C(int32_t* anglefirst, int32_t* anglesecond, int32_t* err)
{
    if (!installed(err)) return;
    *anglefirst = rig.limitAngle;
    *anglesecond = rig.gameMaximumAngle;
}

int32_t setMotorLimitAngle_C(int32_t limitAngle, int32_t gameMaximumAngle)
{
    if (!rig.installed) return NOINSTALLSDK;
    rig.limitAngle = limitAngle;
    rig.gameMaximumAngle = gameMaximumAngle;
    return NORMAL;
}

static StringIntMap getMap(StringIntMap* map, int32_t* err)
{
    StringIntMap none = { 0, NULL };
    return installed(err) ? copyMap(*map) : none;
}

StringIntMap getMotorEqualizerAmp_C(int32_t* err) { return getMap(&rig.equalizer, err); }
StringIntMap getSteeringWheelScreenUIList_C(int32_t* err) { return getMap(&rig.screenUIList[0], err); }
StringIntMap getDisplayScreenScreenUIList_C(int32_t* err) { return getMap(&rig.screenUIList[1], err); }

int32_t setMotorEqualizerAmp_C(StringIntMap amp)
{
    if (!rig.installed) return NOINSTALLSDK;
    freeStringIntMap_C(&rig.equalizer);
    rig.equalizer = copyMap(amp);
    return NORMAL;
}

CStringArray getSteeringWheelShiftIndicatorColor_C(int32_t* err)
{
    CStringArray none = { 0, NULL };
    return installed(err) ? copyStrings(rig.colors) : none;
}

int32_t setSteeringWheelShiftIndicatorColor_C(CStringArray cStringArray)
{
    if (!rig.installed) return NOINSTALLSDK;
    freeCStringArray_C(&rig.colors);
    rig.colors = copyStrings(cStringArray);
    return NORMAL;
}

/* Always returns a block, as the library reads it whatever err says. */
HIDData_C* getHIDData_C(int32_t* err)
{
    HIDData_C* copy = malloc(sizeof(HIDData_C));
    installed(err);
    *copy = rig.frame;
    copyFrameArrays(copy);
    return copy;
}

void freeHiddata_C(HIDData_C* HidDataPtr)
{
    freeFrameArrays(HidDataPtr);
    free(HidDataPtr);
}

void motorMoveTo_C(void* id, float angle, float speed, int32_t* err)
{
    if (installed(err)) rig.frame.fSteeringWheelAngle = angle;
}

void motorStopMove_C(void) {}

int32_t CenterWheel_C(void)
{
    if (!rig.installed) return NOINSTALLSDK;
    rig.frame.fSteeringWheelAngle = 0;
    return NORMAL;
}

static void stopEffects(void)
{
    for (Effect* e = effects; e; e = e->next) e->running = 0;
}

int32_t SoftReboot_C(void)
{
    if (!rig.installed) return NOINSTALLSDK;
    stopEffects();
    return NORMAL;
}

const char* getDeviceParent_C(int32_t dev, int32_t* err)
{
    if (!installed(err)) return NULL;
    if (dev < 0 || dev >= 9 || !rig.parents[dev]) {
        *err = NODEVICES;
        return NULL;
    }
    return rig.parents[dev];
}

static Effect* createEffect(int32_t* err)
{
    if (!installed(err)) return NULL;
    Effect* e = calloc(1, sizeof(Effect));
    e->next = effects;
    effects = e;
    return e;
}

Effect* createWheelbaseETSine_C(void* id, int32_t* err) { return createEffect(err); }
Effect* createWheelbaseETConstantForce_C(void* id, int32_t* err) { return createEffect(err); }
Effect* createWheelbaseETSpring_C(void* id, int32_t* err) { return createEffect(err); }
Effect* createWheelbaseETDamper_C(void* id, int32_t* err) { return createEffect(err); }
Effect* createWheelbaseETInertia_C(void* id, int32_t* err) { return createEffect(err); }
Effect* createWheelbaseETFriction_C(void* id, int32_t* err) { return createEffect(err); }

void freeEffectHandle_C(Effect* handle)
{
    for (Effect** e = &effects; *e; e = &(*e)->next) {
        if (*e == handle) {
            *e = handle->next;
            break;
        }
    }
    free(handle->name);
    free(handle->axes);
    free(handle);
}

void Effect_start(Effect* effect) { effect->running = 1; }
void Effect_stop(Effect* effect) { effect->running = 0; }

#define EFFECT_VALUE(prefix, type, name, Name) \
    type prefix##_##name(Effect* e) { return (type)e->name; } \
    void prefix##_set##Name(Effect* e, type v) { e->name = v; }
EFFECT_VALUE(Effect, uint64_t, attackLevel, AttackLevel)
EFFECT_VALUE(Effect, uint64_t, attackTime, AttackTime)
EFFECT_VALUE(Effect, uint64_t, fadeLevel, FadeLevel)
EFFECT_VALUE(Effect, uint64_t, fadeTime, FadeTime)
EFFECT_VALUE(Effect, uint64_t, duration, Duration)
EFFECT_VALUE(Effect, uint64_t, samplePeriod, SamplePeriod)
EFFECT_VALUE(Effect, uint64_t, gain, Gain)
EFFECT_VALUE(Effect, uint64_t, triggerButton, TriggerButton)
EFFECT_VALUE(Effect, uint64_t, triggerRepeatInterval, TriggerRepeatInterval)
EFFECT_VALUE(Effect, int64_t, xDirection, XDirection)
EFFECT_VALUE(ETSine, uint64_t, magnitude, Magnitude)
EFFECT_VALUE(ETSine, int64_t, offset, Offset)
EFFECT_VALUE(ETSine, uint64_t, phase, Phase)
EFFECT_VALUE(ETSine, uint64_t, period, Period)
EFFECT_VALUE(ETConstantForce, int64_t, magnitude, Magnitude)

#define CONDITION(prefix) \
    EFFECT_VALUE(prefix, int64_t, offset, Offset) \
    EFFECT_VALUE(prefix, int64_t, positiveCoefficient, PositiveCoefficient) \
    EFFECT_VALUE(prefix, int64_t, negativeCoefficient, NegativeCoefficient) \
    EFFECT_VALUE(prefix, uint64_t, positiveSaturation, PositiveSaturation) \
    EFFECT_VALUE(prefix, uint64_t, negativeSaturation, NegativeSaturation) \
    EFFECT_VALUE(prefix, int64_t, deadBand, DeadBand)
CONDITION(ETSpring)
CONDITION(ETDamper)
CONDITION(ETInertia)
CONDITION(ETFriction)

const char* Effect_effectName(Effect* effect) { return effect->name; }

void Effect_setEffectName(Effect* effect, const char* newEffectName)
{
    free(effect->name);
    effect->name = copyString(newEffectName);
}

int32_t Effect_index(Effect* effect) { return (int32_t)effect->index; }
void Effect_setIndex(Effect* effect, uint32_t newIndex) { effect->index = newIndex; }
uint64_t Effect_rgdAxesCount(Effect* effect) { return effect->axesCount; }
uint64_t* Effect_rgdAxes(Effect* effect) { return effect->axes; }

void Effect_setRgdAxes(Effect* effect, const uint64_t* axes, int32_t size)
{
    free(effect->axes);
    effect->axes = copyBytes(axes, size * sizeof(uint64_t));
    effect->axesCount = size;
}

static Panel* findPanel(const char* path)
{
    Panel* p = rig.panels;
    while (p && !(path && strcmp(p->path, path) == 0)) p = p->next;
    return p;
}

static Handle* createHandle(const char* path)
{
    Handle* h = calloc(1, sizeof(Handle));
    h->path = copyString(path);
    return h;
}

Handle* SwitchesDevice_create(void) { return createHandle(NULL); }
Handle* SwitchesDevice_createWithPath(const char* path) { return createHandle(path); }

ArrayStruct enumSwitchesDevices(int32_t* err)
{
    ArrayStruct list = { 0, NULL };
    if (!installed(err)) return list;
    for (Panel* p = rig.panels; p; p = p->next) list.length++;
    list.data = list.length ? malloc(list.length * sizeof(Handle*)) : NULL;
    int i = 0;
    for (Panel* p = rig.panels; p; p = p->next) ((Handle**)list.data)[i++] = createHandle(p->path);
    return list;
}

void HidDevice_destroy(Handle* device)
{
    if (!device) return;
    free(device->path);
    free(device);
}

const char* HidDevice_path(Handle* device) { return device->path; }

void HidDevice_setPath(Handle* device, const char* path)
{
    free(device->path);
    device->path = copyString(path);
}

int32_t HidDevice_isOpen(Handle* device) { return device->open; }
int32_t HidDevice_isConnected(Handle* device) { return findPanel(device->path) != NULL; }
void HidDevice_close(Handle* device) { device->open = 0; }

int32_t HidDevice_open(Handle* device)
{
    device->open = findPanel(device->path) != NULL;
    return device->open;
}

int32_t SwitchesDevice_isRotarySwitchStateReady(Handle* device) { return device->open; }

ArrayStruct SwitchesDevice_getStateInfoByHid(Handle* device)
{
    ArrayStruct state = { 0, NULL };
    Panel* p = device->open ? findPanel(device->path) : NULL;
    if (p) {
        state.length = p->length;
        state.data = copyBytes(p->state, p->length);
    }
    return state;
}

ArrayStruct SwitchesDevice_getStateInfo(Handle* device, int32_t* err)
{
    ArrayStruct none = { 0, NULL };
    if (!installed(err)) return none;
    ArrayStruct state = SwitchesDevice_getStateInfoByHid(device);
    if (!state.data) *err = NODEVICES;
    return state;
}

/* The rig's input: what a person does to the devices. Tests and tries alone call these. */

void StandIn_reset(void)
{
#define FREE_LIST(name) freeIntArray_C(&rig.name);
    INT_LISTS(FREE_LIST)
    freeStringIntMap_C(&rig.equalizer);
    freeStringIntMap_C(&rig.screenUIList[0]);
    freeStringIntMap_C(&rig.screenUIList[1]);
    freeCStringArray_C(&rig.colors);
    freeFrameArrays(&rig.frame);
    for (int i = 0; i < 9; i++) free(rig.parents[i]);
    while (rig.panels) {
        Panel* p = rig.panels;
        rig.panels = p->next;
        free(p->path);
        free(p->state);
        free(p);
    }
    memset(&rig, 0, sizeof(rig));
    stopEffects();
}

void StandIn_setHIDData(const HIDData_C* frame)
{
    freeFrameArrays(&rig.frame);
    rig.frame = *frame;
    copyFrameArrays(&rig.frame);
}

void StandIn_attachDevice(int32_t productType, const char* name)
{
    free(rig.parents[productType]);
    rig.parents[productType] = copyString(name);
}

void StandIn_setScreenUIList(int32_t display, StringIntMap list)
{
    freeStringIntMap_C(&rig.screenUIList[display]);
    rig.screenUIList[display] = copyMap(list);
}

void StandIn_attachSwitchesDevice(const char* path, const unsigned char* state, int32_t length)
{
    Panel* p = findPanel(path);
    if (!p) {
        Panel** last = &rig.panels;
        while (*last) last = &(*last)->next;
        p = *last = calloc(1, sizeof(Panel));
        p->path = copyString(path);
    }
    free(p->state);
    p->state = copyBytes(state, length);
    p->length = length;
}

int32_t StandIn_runningEffects(void)
{
    int32_t running = 0;
    for (Effect* e = effects; e; e = e->next) running += e->running;
    return running;
}
