using System;

namespace BribeRix
{
    /// <summary>
    /// Configuration access for AL version 12, using 16-bit reads at the AL addresses.
    /// </summary>
    public class AL12Sensor : AbsSensor, ISensorCommands
    {
        public AL12Sensor(ISensor sensor)
        {
            this.sensor = sensor;
        }

        public override AutoCalInfo getAutocalInfo()
        {
            ushort ad49 = sensor.read16(49);
            // The count is scaled by 100 and divided by 172800 to give days, keeping fractions.
            // For example, 3456 gives 345600 / 172800 = 2 days.
            TimeSpan days_ad49 = TimeSpan.FromDays((float)(ad49 * 100) / 172800);
            ushort ad47 = sensor.read16(47);
            // First auto-cal is the difference of the two counts. If ad47 is larger, the result is
            // negative.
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
            // Float division: 5/2 returns 2.5, and a zero at address 64 gives infinity.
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
        /// Exits K1 mode for the reset commands and always returns to K1 in finally. A failed "A"
        /// reply is rethrown rather than returned as false.
        /// </summary>
        public override bool FactoryReset()
        {
            bool result = true;
            try
            {
                string response = "";
                sensor.EnterK0Mode();
                response = sensor.SendStringGetResponse("A 16\r\n");
                // The reply must echo "A" and must not contain "?".
                if (!response.Contains("A") || response.Contains("?"))
                {
                    throw new InvalidOperationException("A Command Failed");
                }
                // The byte at address 18 selects which M command is sent.
                if (sensor.read8(18) == 1)
                {
                    sensor.Send("M 4166\r\n");
                }
                else
                {
                    sensor.Send("M 6\r\n");
                }
                // In this version the S command is sent without checking any reply.
                sensor.Send("S 8192\r\n");
                result = true;
            }
            catch (InvalidOperationException ex)
            {
                result = false;
                throw ex;
            }
            finally
            {
                sensor.EnterK1Mode();
            }
            return result;
        }
    }
}
