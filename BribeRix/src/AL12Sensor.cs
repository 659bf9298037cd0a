/*
 * Implements the AbsSensor commands for AL12 firmware. Most getters are one read8 or read16 at an
 * AL_EEPROM address. getAutocalInfo converts two 16-bit counts into TimeSpans. FactoryReset sends
 * a fixed command sequence inside K0 mode and restores K1 mode when it finishes.
 */
using System;

namespace BribeRix
{
    public class AL12Sensor : AbsSensor, ISensorCommands
    {
        /// <summary>
        /// Stores the link in the inherited field that every getter reads through.
        /// </summary>
        public AL12Sensor(ISensor sensor)
        {
            this.sensor = sensor;
        }

        public override AutoCalInfo getAutocalInfo()
        {
            ushort autocalTrigger = sensor.read16((ushort)AL_EEPROM.EEP_AUTOCAL_TRIGGER_HI);
            // The count is scaled by 100 and divided by 172800 to give days, keeping fractions.
            // For example, 3456 gives 345600 / 172800 = 2 days.
            TimeSpan periodicAutocal = TimeSpan.FromDays((float)(autocalTrigger * 100) / 172800);
            ushort autocalCounterInit = sensor.read16((ushort)AL_EEPROM.EEP_AUTOCAL_COUNTER_INIT_HI);
            // First auto-cal is the difference of the two counts. If autocalCounterInit is larger,
            // the result is negative.
            TimeSpan firstAutocal = TimeSpan.FromDays((float)((autocalTrigger - autocalCounterInit) * 100) / 172800);
            // Convert.ToBoolean on a byte is true for any nonzero value, so 2 also counts as
            // enabled.
            bool enabled = Convert.ToBoolean(sensor.read8((ushort)AL_EEPROM.EEP_AUTOCAL_INCREMENTOR));
            return new AutoCalInfo(firstAutocal, periodicAutocal, enabled);
        }

        /// <summary>
        /// This getter and the plain ones after it return the stored 16-bit value at their address
        /// with no scaling.
        /// </summary>
        public override ushort getMask()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_REPORT_MASKHI);
        }

        public override ushort getLimit()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_CO2_READING_LIMITHI);
        }

        public override ushort getAlarm()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_CO2_READING_ALARMVALHI);
        }

        public override ushort getSpan()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_PRESENT_SPAN_SETTINGHI);
        }

        public override ushort getFilter()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_FILTER_FIXED_USER_VALUE_EEPROMHI);
        }

        public override float getOMultiplier()
        {
            byte multiplier = sensor.read8((ushort)AL_EEPROM.EEP_O_MULTIPLIER);
            byte divider = sensor.read8((ushort)AL_EEPROM.EEP_O_DIVIDER);
            // Float division: 5/2 returns 2.5, and a zero at address 64 gives infinity.
            return (float)multiplier / divider;
        }

        public override ushort getSleepCycles()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_STOP_RTC_CYCLESHI);
        }

        public override ushort getAnalogueScale()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_AN_SCALE_HI);
        }

        public override ushort getGCommandSetting()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_GCMMD_PPMHI);
        }

        public override ushort getZero()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_PRESENT_ZERO_SETTINGHI);
        }

        /// <summary>
        /// The steps run in a fixed order. A failed A reply throws before M and S are sent, and the
        /// finally puts the sensor back in K1 mode on both paths.
        /// </summary>
        public override bool FactoryReset()
        {
            bool result = true;
            try
            {
                string response = "";
                sensor.EnterK0Mode();
                response = sensor.SendStringGetResponse("A 16\r\n");
                // The A reply passes when it contains "A" and has no "?".
                if (!response.Contains("A") || response.Contains("?"))
                {
                    throw new InvalidOperationException("A Command Failed");
                }
                // The humidity byte chooses the M command; the value 1 selects the first form and
                // any other value the second.
                if (sensor.read8((ushort)AL_EEPROM.EEP_HUMIDITY) == 1)
                {
                    // M and S go out through Send, so no reply to them is read or checked here.
                    sensor.Send("M 4166\r\n");
                }
                else
                {
                    sensor.Send("M 6\r\n");
                }
                sensor.Send("S 8192\r\n");
                result = true;
            }
            catch (InvalidOperationException ex)
            {
                // result is set, then the exception is rethrown. A failed A step therefore reaches
                // the caller as an exception rather than as false.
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
