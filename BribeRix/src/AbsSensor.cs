/*
 * Shared base for the per-firmware command classes. It defines the getters and FactoryReset that
 * SensorFactory callers use, and holds the link the subclasses read through.
 */
namespace BribeRix
{
    public abstract class AbsSensor : ISensorCommands
    {
        /// <summary>
        /// Set by the subclass constructors. Parameterless constructors leave it null.
        /// </summary>
        protected ISensor sensor;

        public abstract AutoCalInfo getAutocalInfo();

        public abstract ushort getMask();

        public abstract ushort getLimit();

        public abstract ushort getAlarm();

        public abstract ushort getSpan();

        public abstract ushort getFilter();

        public abstract float getOMultiplier();

        public abstract ushort getSleepCycles();

        public abstract ushort getAnalogueScale();

        public abstract ushort getGCommandSetting();

        public abstract ushort getZero();

        public abstract bool FactoryReset();
    }
}
