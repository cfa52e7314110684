/*
 * Managed wrappers around native force-feedback effect handles. Effect stores one handle and
 * forwards the settings every effect shares (start and stop, envelope, timing, trigger, direction,
 * name, index and axes) to the Effect_* calls. ETSine, ETConstantForce, ETSpring, ETDamper,
 * ETInertia and ETFriction add their own parameters through calls prefixed with their class name,
 * all on that same handle. Beyond strings, only rgdAxes and setRgdAxes do their own marshalling,
 * copying 64-bit values through unmanaged memory. Each object owns its handle from construction
 * until Dispose frees it.
 */
using System;
using System.Runtime.InteropServices;
using static lanlaNor.C_SDK_IMPORT;

namespace lanlaNor
{
    /// <summary>
    /// Wraps a native force-feedback effect handle from one of the createWheelbaseET* calls. Each
    /// method passes EffectHandle to the Effect_* call of the same name.
    /// </summary>
    public class Effect : IDisposable
    {
        /// <summary>
        /// Only the constructor and Dispose set it, and Dispose sets it to zero. Every wrapper call
        /// passes it unchanged, so they all act on one native effect.
        /// </summary>
        public IntPtr EffectHandle { get; private set; }

        /// <summary>
        /// Stores the handle as given, with no check, and takes ownership of it: Dispose will free
        /// it.
        /// </summary>
        public Effect(IntPtr effect)
        {
            this.EffectHandle = effect;
        }
        /// <summary>
        /// start and stop only forward the handle. In the tests, StandIn_runningEffects reports one
        /// effect running after start and none after stop.
        /// </summary>
        public void start()
        {
            Effect_start(this.EffectHandle);
        }
        /// <summary>
        /// stop leaves EffectHandle untouched. Only Dispose frees it, so a stopped effect still has
        /// to be disposed.
        /// </summary>
        public void stop()
        {
            Effect_stop(this.EffectHandle);
        }
        /// <summary>
        /// Like every accessor below, it forwards to the native call of the same name, with no
        /// range check on the managed side.
        /// </summary>
        public ulong attackLevel()
        {
            return Effect_attackLevel(this.EffectHandle);
        }
        public void setAttackLevel(ulong v)
        {
            Effect_setAttackLevel(this.EffectHandle, v);
        }
        public ulong attackTime()
        {
            return Effect_attackTime(this.EffectHandle);
        }
        public void setAttackTime(ulong v)
        {
            Effect_setAttackTime(this.EffectHandle, v);
        }
        public ulong fadeLevel()
        {
            return Effect_fadeLevel(this.EffectHandle);
        }
        public void setFadeLevel(ulong v)
        {
            Effect_setFadeLevel(this.EffectHandle, v);
        }
        public ulong fadeTime()
        {
            return Effect_fadeTime(this.EffectHandle);
        }
        public void setFadeTime(ulong v)
        {
            Effect_setFadeTime(this.EffectHandle, v);
        }
        /// <summary>
        /// duration, like the other ulong values here, cannot be negative at this level. A test
        /// sets 3000 and reads 3000 back.
        /// </summary>
        public ulong duration()
        {
            return Effect_duration(this.EffectHandle);
        }
        public void setDuration(ulong v)
        {
            Effect_setDuration(this.EffectHandle, v);
        }
        public ulong samplePeriod()
        {
            return Effect_samplePeriod(this.EffectHandle);
        }
        public void setSamplePeriod(ulong v)
        {
            Effect_setSamplePeriod(this.EffectHandle, v);
        }
        public ulong gain()
        {
            return Effect_gain(this.EffectHandle);
        }
        /// <summary>
        /// gain is forwarded unchanged in both directions. A test sets 75 and reads 75 back.
        /// </summary>
        public void setGain(ulong v)
        {
            Effect_setGain(this.EffectHandle, v);
        }
        public ulong triggerButton()
        {
            return Effect_triggerButton(this.EffectHandle);
        }
        public void setTriggerButton(ulong v)
        {
            Effect_setTriggerButton(this.EffectHandle, v);
        }
        public ulong triggerRepeatInterval()
        {
            return Effect_triggerRepeatInterval(this.EffectHandle);
        }
        public void setTriggerRepeatInterval(ulong v)
        {
            Effect_setTriggerRepeatInterval(this.EffectHandle, v);
        }
        /// <summary>
        /// xDirection is signed, so a direction such as -45 passes through unchanged.
        /// </summary>
        public long xDirection()
        {
            return Effect_xDirection(this.EffectHandle);
        }
        public void setXDirection(long v)
        {
            Effect_setXDirection(this.EffectHandle, v);
        }
        /// <summary>
        /// Copied out of the effect's own buffer with Marshal.PtrToStringAnsi.
        /// </summary>
        public string effectName()
        {
            // A null pointer from Effect_effectName comes back as null, because
            // Marshal.PtrToStringAnsi returns null for IntPtr.Zero.
            return Marshal.PtrToStringAnsi(Effect_effectName(this.EffectHandle));
        }
        public void setEffectName(string v)
        {
            // Passes the managed string straight to Effect_setEffectName. A test sets "rumble" and
            // reads it back through effectName.
            Effect_setEffectName(this.EffectHandle, v);
        }
        public int index()
        {
            return Effect_index(this.EffectHandle);
        }
        public void setIndex(uint v)
        {
            Effect_setIndex(this.EffectHandle, v);
        }
        /// <summary>
        /// Copies Effect_rgdAxesCount axes out of the effect's own buffer, which is not freed here.
        /// </summary>
        public ulong[] rgdAxes()
        {
            // The array length comes from the count call, not from the buffer, so the count and
            // the buffer must describe the same axes. A count of 0 gives an empty array, and ptr
            // is never read.
            ulong[] axes = new ulong[Effect_rgdAxesCount(this.EffectHandle)];
            IntPtr ptr = Effect_rgdAxes(this.EffectHandle);
            for (int i = 0; i < axes.Length; i++)
            {
                // Each axis sits at offset i * 8, so with 3 axes the reads are at 0, 8 and 16.
                // ReadInt64 yields a long, and the cast back to ulong keeps the bits, so 1UL << 40
                // survives.
                axes[i] = (ulong)Marshal.ReadInt64(ptr, i * sizeof(ulong));
            }
            return axes;
        }
        /// <summary>
        /// The native call gets a copy in unmanaged memory, freed once it returns.
        /// </summary>
        public void setRgdAxes(ulong[] axes)
        {
            // Eight bytes are allocated per axis, so three axes take 24 bytes.
            IntPtr ptr = Marshal.AllocHGlobal(sizeof(ulong) * axes.Length);
            for (int i = 0; i < axes.Length; i++)
            {
                // The cast to long keeps all 64 bits, mirroring the read in rgdAxes.
                Marshal.WriteInt64(ptr, i * sizeof(ulong), (long)axes[i]);
            }
            // axes.Length tells the native call how many 8-byte values to take from ptr.
            Effect_setRgdAxes(this.EffectHandle, ptr, axes.Length);
            Marshal.FreeHGlobal(ptr);
        }
        /// <summary>
        /// Releases the native effect; it must not be used afterwards.
        /// </summary>
        public void Dispose()
        {
            // The handle is freed first and then set to zero, so a later call on this object
            // passes IntPtr.Zero rather than a freed pointer.
            freeEffectHandle_C(this.EffectHandle);
            this.EffectHandle = IntPtr.Zero;
        }
    }

    /// <summary>
    /// magnitude, phase and period are unsigned, while offset is signed, so values such as -500
    /// round-trip.
    /// </summary>
    public class ETSine : Effect
    {
        /// <summary>
        /// Derived constructors only pass the handle on to Effect, which checks nothing, so the
        /// handle's effect type is not verified here.
        /// </summary>
        public ETSine(IntPtr effect) : base(effect)
        {
        }
        public ulong magnitude()
        {
            return ETSine_magnitude(this.EffectHandle);
        }
        public void setMagnitude(ulong v)
        {
            ETSine_setMagnitude(this.EffectHandle, v);
        }
        public long offset()
        {
            return ETSine_offset(this.EffectHandle);
        }
        public void setOffset(long v)
        {
            ETSine_setOffset(this.EffectHandle, v);
        }
        public ulong phase()
        {
            return ETSine_phase(this.EffectHandle);
        }
        public void setPhase(ulong v)
        {
            ETSine_setPhase(this.EffectHandle, v);
        }
        public ulong period()
        {
            return ETSine_period(this.EffectHandle);
        }
        public void setPeriod(ulong v)
        {
            ETSine_setPeriod(this.EffectHandle, v);
        }
    }

    /// <summary>
    /// Its magnitude is signed, unlike ETSine's, so a force such as -7000 round-trips.
    /// </summary>
    public class ETConstantForce : Effect
    {
        public ETConstantForce(IntPtr effect) : base(effect)
        {
        }
        public long magnitude()
        {
            return ETConstantForce_magnitude(this.EffectHandle);
        }
        public void setMagnitude(long v)
        {
            ETConstantForce_setMagnitude(this.EffectHandle, v);
        }
    }

    /// <summary>
    /// ETSpring, ETDamper, ETInertia and ETFriction share one layout: signed offset, coefficients
    /// and deadBand, and unsigned saturations. Each calls only its own prefixed native functions,
    /// so the wrapper class chosen decides which native setters run.
    /// </summary>
    public class ETSpring : Effect
    {
        public ETSpring(IntPtr effect) : base(effect)
        {
        }
        public long offset()
        {
            return ETSpring_offset(this.EffectHandle);
        }
        public void setOffset(long v)
        {
            ETSpring_setOffset(this.EffectHandle, v);
        }
        public long positiveCoefficient()
        {
            return ETSpring_positiveCoefficient(this.EffectHandle);
        }
        /// <summary>
        /// Coefficients are signed, so negative values such as -3 or -200 pass through.
        /// </summary>
        public void setPositiveCoefficient(long v)
        {
            ETSpring_setPositiveCoefficient(this.EffectHandle, v);
        }
        public long negativeCoefficient()
        {
            return ETSpring_negativeCoefficient(this.EffectHandle);
        }
        public void setNegativeCoefficient(long v)
        {
            ETSpring_setNegativeCoefficient(this.EffectHandle, v);
        }
        public ulong positiveSaturation()
        {
            return ETSpring_positiveSaturation(this.EffectHandle);
        }
        /// <summary>
        /// Saturations are ulong, so negative values cannot be expressed at this level.
        /// </summary>
        public void setPositiveSaturation(ulong v)
        {
            ETSpring_setPositiveSaturation(this.EffectHandle, v);
        }
        public ulong negativeSaturation()
        {
            return ETSpring_negativeSaturation(this.EffectHandle);
        }
        public void setNegativeSaturation(ulong v)
        {
            ETSpring_setNegativeSaturation(this.EffectHandle, v);
        }
        public long deadBand()
        {
            return ETSpring_deadBand(this.EffectHandle);
        }
        /// <summary>
        /// deadBand is signed, and -12 round-trips in the tests for ETFriction.
        /// </summary>
        public void setDeadBand(long v)
        {
            ETSpring_setDeadBand(this.EffectHandle, v);
        }
    }

    /// <summary>
    /// Same layout as ETSpring, but every accessor targets the ETDamper_* functions.
    /// </summary>
    public class ETDamper : Effect
    {
        public ETDamper(IntPtr effect) : base(effect)
        {
        }
        public long offset()
        {
            return ETDamper_offset(this.EffectHandle);
        }
        public void setOffset(long v)
        {
            ETDamper_setOffset(this.EffectHandle, v);
        }
        public long positiveCoefficient()
        {
            return ETDamper_positiveCoefficient(this.EffectHandle);
        }
        public void setPositiveCoefficient(long v)
        {
            ETDamper_setPositiveCoefficient(this.EffectHandle, v);
        }
        public long negativeCoefficient()
        {
            return ETDamper_negativeCoefficient(this.EffectHandle);
        }
        public void setNegativeCoefficient(long v)
        {
            ETDamper_setNegativeCoefficient(this.EffectHandle, v);
        }
        public ulong positiveSaturation()
        {
            return ETDamper_positiveSaturation(this.EffectHandle);
        }
        public void setPositiveSaturation(ulong v)
        {
            ETDamper_setPositiveSaturation(this.EffectHandle, v);
        }
        public ulong negativeSaturation()
        {
            return ETDamper_negativeSaturation(this.EffectHandle);
        }
        public void setNegativeSaturation(ulong v)
        {
            ETDamper_setNegativeSaturation(this.EffectHandle, v);
        }
        public long deadBand()
        {
            return ETDamper_deadBand(this.EffectHandle);
        }
        public void setDeadBand(long v)
        {
            ETDamper_setDeadBand(this.EffectHandle, v);
        }
    }

    /// <summary>
    /// Same layout as ETSpring, forwarded to the ETInertia_* functions.
    /// </summary>
    public class ETInertia : Effect
    {
        public ETInertia(IntPtr effect) : base(effect)
        {
        }
        public long offset()
        {
            return ETInertia_offset(this.EffectHandle);
        }
        public void setOffset(long v)
        {
            ETInertia_setOffset(this.EffectHandle, v);
        }
        public long positiveCoefficient()
        {
            return ETInertia_positiveCoefficient(this.EffectHandle);
        }
        public void setPositiveCoefficient(long v)
        {
            ETInertia_setPositiveCoefficient(this.EffectHandle, v);
        }
        public long negativeCoefficient()
        {
            return ETInertia_negativeCoefficient(this.EffectHandle);
        }
        public void setNegativeCoefficient(long v)
        {
            ETInertia_setNegativeCoefficient(this.EffectHandle, v);
        }
        public ulong positiveSaturation()
        {
            return ETInertia_positiveSaturation(this.EffectHandle);
        }
        public void setPositiveSaturation(ulong v)
        {
            ETInertia_setPositiveSaturation(this.EffectHandle, v);
        }
        public ulong negativeSaturation()
        {
            return ETInertia_negativeSaturation(this.EffectHandle);
        }
        public void setNegativeSaturation(ulong v)
        {
            ETInertia_setNegativeSaturation(this.EffectHandle, v);
        }
        public long deadBand()
        {
            return ETInertia_deadBand(this.EffectHandle);
        }
        public void setDeadBand(long v)
        {
            ETInertia_setDeadBand(this.EffectHandle, v);
        }
    }

    /// <summary>
    /// Same layout as ETSpring, forwarded to the ETFriction_* functions.
    /// </summary>
    public class ETFriction : Effect
    {
        public ETFriction(IntPtr effect) : base(effect)
        {
        }
        public long offset()
        {
            return ETFriction_offset(this.EffectHandle);
        }
        public void setOffset(long v)
        {
            ETFriction_setOffset(this.EffectHandle, v);
        }
        public long positiveCoefficient()
        {
            return ETFriction_positiveCoefficient(this.EffectHandle);
        }
        public void setPositiveCoefficient(long v)
        {
            ETFriction_setPositiveCoefficient(this.EffectHandle, v);
        }
        public long negativeCoefficient()
        {
            return ETFriction_negativeCoefficient(this.EffectHandle);
        }
        public void setNegativeCoefficient(long v)
        {
            ETFriction_setNegativeCoefficient(this.EffectHandle, v);
        }
        public ulong positiveSaturation()
        {
            return ETFriction_positiveSaturation(this.EffectHandle);
        }
        public void setPositiveSaturation(ulong v)
        {
            ETFriction_setPositiveSaturation(this.EffectHandle, v);
        }
        public ulong negativeSaturation()
        {
            return ETFriction_negativeSaturation(this.EffectHandle);
        }
        public void setNegativeSaturation(ulong v)
        {
            ETFriction_setNegativeSaturation(this.EffectHandle, v);
        }
        public long deadBand()
        {
            return ETFriction_deadBand(this.EffectHandle);
        }
        public void setDeadBand(long v)
        {
            ETFriction_setDeadBand(this.EffectHandle, v);
        }
    }
}
