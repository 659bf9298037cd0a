/*
 * Implements the AbsSensor commands for AL14 firmware through single EEPROM reads at AL_EEPROM
 * addresses. It adds getDotCommand, the ppm multiplier that AL14DebugGetter applies. FactoryReset
 * runs a command sequence in K0 mode and reports failure by returning false instead of throwing.
 */
using System;

namespace BribeRix
{
    public class AL14Sensor : AbsSensor, ISensorCommands
    {
        public AL14Sensor(ISensor sensor)
        {
            this.sensor = sensor;
        }

        public override AutoCalInfo getAutocalInfo()
        {
            ushort autocalTrigger = sensor.read16((ushort)AL_EEPROM.EEP_AUTOCAL_TRIGGER_HI);
            // Counts are scaled by 100 over 172800, e.g. 1728 gives exactly 1 day.
            TimeSpan periodicAutocal = TimeSpan.FromDays((float)(autocalTrigger * 100) / 172800);
            ushort autocalCounterInit = sensor.read16((ushort)AL_EEPROM.EEP_AUTOCAL_COUNTER_INIT_HI);
            // Negative when autocalCounterInit exceeds autocalTrigger.
            TimeSpan firstAutocal = TimeSpan.FromDays((float)((autocalTrigger - autocalCounterInit) * 100) / 172800);
            // Any nonzero byte counts as enabled.
            bool enabled = Convert.ToBoolean(sensor.read8((ushort)AL_EEPROM.EEP_AUTOCAL_INCREMENTOR));
            return new AutoCalInfo(firstAutocal, periodicAutocal, enabled);
        }

        /// <summary>
        /// Plain getters return the 16-bit value stored at their address unchanged.
        /// </summary>
        public override ushort getMask()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_REPORT_MASKHI);
        }

        public override ushort getAnalogueScale()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_AN_SCALE_HI);
        }

        public override ushort getSpan()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_PRESENT_SPAN_SETTINGHI);
        }

        public override ushort getGCommandSetting()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_GCMMD_PPMHI);
        }

        public override ushort getSleepCycles()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_STOP_RTC_CYCLESHI);
        }

        public override ushort getFilter()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_FILTER_FIXED_USER_VALUE_EEPROMHI);
        }

        public override float getOMultiplier()
        {
            byte multiplier = sensor.read8((ushort)AL_EEPROM.EEP_O_MULTIPLIER);
            byte divider = sensor.read8((ushort)AL_EEPROM.EEP_O_DIVIDER);
            // Float division of two bytes, so 5/2 gives 2.5; a zero divisor gives infinity.
            return (float)multiplier / divider;
        }

        public override ushort getLimit()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_CO2_READING_LIMITHI);
        }

        public override ushort getAlarm()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_CO2_READING_ALARMVALHI);
        }

        public override ushort getZero()
        {
            return sensor.read16((ushort)AL_EEPROM.EEP_PRESENT_ZERO_SETTINGHI);
        }

        /// <summary>
        /// Not part of AbsSensor, so a caller must hold the AL14Sensor type to use it.
        /// </summary>
        public byte getDotCommand()
        {
            return sensor.read8((ushort)AL_EEPROM.EEP_DOT_COMMAND_SENSOR_PPM_MULT);
        }

        /// <summary>
        /// Any exception, including the two InvalidOperationException checks, is caught, so failure
        /// comes back as false.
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
                // The value 1 selects the first M command and any other value the second.
                if (sensor.read8((ushort)AL_EEPROM.EEP_HUMIDITY) == 1)
                {
                    // The M reply is read but not examined.
                    sensor.SendStringGetResponse("M 4166\r\n");
                }
                else
                {
                    sensor.SendStringGetResponse("M 6\r\n");
                }
                response = sensor.SendStringGetResponse("S 8192\r\n");
                // The S reply passes when it contains "S" and has no "?".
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
                // Returns the sensor to K1 mode after both success and failure.
                sensor.EnterK1Mode();
            }
            return result;
        }
    }
}
