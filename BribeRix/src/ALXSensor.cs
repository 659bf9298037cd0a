using System;

namespace BribeRix
{
    /// <summary>
    /// Configuration access for AL firmware other than 12 and 14. The parameterless constructor
    /// leaves sensor null until it is set.
    /// </summary>
    public class ALXSensor : AbsSensor, ISensorCommands
    {
        public ALXSensor()
        {
        }

        public ALXSensor(ISensor sensor)
        {
            this.sensor = sensor;
        }

        public override AutoCalInfo getAutocalInfo()
        {
            ushort ad49 = sensor.read16(49);
            // Scaling: count * 100 / 172800 days, e.g. 5184 gives 3 days.
            TimeSpan days_ad49 = TimeSpan.FromDays((float)(ad49 * 100) / 172800);
            ushort ad47 = sensor.read16(47);
            // Becomes negative if the count at 47 exceeds the count at 49.
            TimeSpan firstAutocal = TimeSpan.FromDays((float)((ad49 - ad47) * 100) / 172800);
            bool b54 = Convert.ToBoolean(sensor.read8(51));
            return new AutoCalInfo(firstAutocal, days_ad49, b54);
        }

        public override ushort getMask()
        {
            return sensor.read16(38);
        }

        public override ushort getLimit()
        {
            return sensor.read16(21);
        }

        public override ushort getAlarm()
        {
            return sensor.read16(23);
        }

        public override ushort getSpan()
        {
            return sensor.read16(40);
        }

        public override ushort getFilter()
        {
            return sensor.read16(42);
        }

        public override float getOMultiplier()
        {
            byte a63 = sensor.read8(63);
            byte a64 = sensor.read8(64);
            // Float result from byte division; infinity if the byte at 64 is zero.
            return (float)a63 / a64;
        }

        public override ushort getSleepCycles()
        {
            return sensor.read16(16);
        }

        public override ushort getAnalogueScale()
        {
            return sensor.read16(44);
        }

        public override ushort getGCommandSetting()
        {
            return sensor.read16(54);
        }

        public override ushort getZero()
        {
            return sensor.read16(36);
        }

        /// <summary>
        /// Any failure returns false instead of throwing; K1 is restored in finally.
        /// </summary>
        public override bool FactoryReset()
        {
            bool result = true;
            try
            {
                string response = "";
                sensor.EnterK0Mode();
                response = sensor.SendStringGetResponse("A 16\r\n");
                if (!response.Contains("A") || response.Contains("?"))
                {
                    throw new InvalidOperationException("A Command Failed");
                }
                // The byte at address 18 chooses between the two M commands.
                if (sensor.read8(18) == 1)
                {
                    sensor.SendStringGetResponse("M 4166\r\n");
                }
                else
                {
                    sensor.SendStringGetResponse("M 6\r\n");
                }
                response = sensor.SendStringGetResponse("S 8192\r\n");
                if (!response.Contains("S") || response.Contains("?"))
                {
                    throw new InvalidOperationException("S Command Failed");
                }
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            finally
            {
                sensor.EnterK1Mode();
            }
            return result;
        }
    }
}
