using System;

namespace BribeRix
{
    /// <summary>
    /// Configuration access for AL version 14. It matches AL12 but adds the dot command byte at 67.
    /// </summary>
    public class AL14Sensor : AbsSensor, ISensorCommands
    {
        public AL14Sensor(ISensor sensor)
        {
            this.sensor = sensor;
        }

        public override AutoCalInfo getAutocalInfo()
        {
            ushort ad49 = sensor.read16(49);
            // Counts are scaled by 100 over 172800, e.g. 1728 gives exactly 1 day.
            TimeSpan days_ad49 = TimeSpan.FromDays((float)(ad49 * 100) / 172800);
            ushort ad47 = sensor.read16(47);
            // Negative when ad47 exceeds ad49.
            TimeSpan firstAutocal = TimeSpan.FromDays((float)((ad49 - ad47) * 100) / 172800);
            bool b54 = Convert.ToBoolean(sensor.read8(51));
            return new AutoCalInfo(firstAutocal, days_ad49, b54);
        }

        public override ushort getMask()
        {
            return sensor.read16(38);
        }

        public override ushort getAnalogueScale()
        {
            return sensor.read16(44);
        }

        public override ushort getSpan()
        {
            return sensor.read16(40);
        }

        public override ushort getGCommandSetting()
        {
            return sensor.read16(54);
        }

        public override ushort getSleepCycles()
        {
            return sensor.read16(16);
        }

        public override ushort getFilter()
        {
            return sensor.read16(42);
        }

        public override float getOMultiplier()
        {
            byte a63 = sensor.read8(63);
            byte a64 = sensor.read8(64);
            // Float division of two bytes, so 5/2 gives 2.5; a zero divisor gives infinity.
            return (float)a63 / a64;
        }

        public override ushort getLimit()
        {
            return sensor.read16(21);
        }

        public override ushort getAlarm()
        {
            return sensor.read16(23);
        }

        public override ushort getZero()
        {
            return sensor.read16(36);
        }

        /// <summary>
        /// Multiplier that the AL14 debug view applies to ppm values.
        /// </summary>
        public byte getDotCommand()
        {
            return sensor.read8(67);
        }

        /// <summary>
        /// Unlike AL12, any failure, including a rejected S reply, is swallowed and reported as
        /// false. K1 mode is restored either way.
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
                if (sensor.read8(18) == 1)
                {
                    sensor.SendStringGetResponse("M 4166\r\n");
                }
                else
                {
                    sensor.SendStringGetResponse("M 6\r\n");
                }
                // The S command's reply must contain "S" and no "?".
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
