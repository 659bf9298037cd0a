/*
 * Implements the AbsSensor commands for AL firmware versions other than 12 and 14. Values are read
 * from the same AL_EEPROM addresses as in the other AL classes. getAutocalInfo turns two counts
 * into TimeSpans. FactoryReset runs a command sequence in K0 mode, returns false on any exception
 * and restores K1 mode.
 */
using System;

namespace BribeRix
{
    public class ALXSensor : AbsSensor, ISensorCommands
    {
        /// <summary>
        /// Leaves the inherited sensor field null, so every getter needs a link from elsewhere
        /// before it can run.
        /// </summary>
        public ALXSensor()
        {
        }

        public ALXSensor(ISensor sensor)
        {
            this.sensor = sensor;
        }

        public override AutoCalInfo getAutocalInfo()
        {
            ushort autocalTrigger = sensor.read16((ushort)AL_EEPROM.EEP_AUTOCAL_TRIGGER_HI);
            // Scaling: count * 100 / 172800 days, e.g. 5184 gives 3 days.
            TimeSpan periodicAutocal = TimeSpan.FromDays((float)(autocalTrigger * 100) / 172800);
            ushort autocalCounterInit = sensor.read16((ushort)AL_EEPROM.EEP_AUTOCAL_COUNTER_INIT_HI);
            // The subtraction is done in int before the float conversion. Trigger 3456 with init
            // 1728 gives 172800 / 172800 = 1 day, and an init above the trigger gives a negative
            // span.
            TimeSpan firstAutocal = TimeSpan.FromDays((float)((autocalTrigger - autocalCounterInit) * 100) / 172800);
            // Nonzero means enabled.
            bool enabled = Convert.ToBoolean(sensor.read8((ushort)AL_EEPROM.EEP_AUTOCAL_INCREMENTOR));
            return new AutoCalInfo(firstAutocal, periodicAutocal, enabled);
        }

        /// <summary>
        /// Plain getters return the stored 16-bit value unchanged.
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
            // Float result from byte division; infinity if the byte at 64 is zero.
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
        /// Exceptions are swallowed into false, so callers must check the return value.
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
                // The byte value 1 selects the first M command.
                if (sensor.read8((ushort)AL_EEPROM.EEP_HUMIDITY) == 1)
                {
                    sensor.SendStringGetResponse("M 4166\r\n");
                }
                else
                {
                    sensor.SendStringGetResponse("M 6\r\n");
                }
                // The S reply must contain "S" and no "?", or the step throws and the result
                // becomes false.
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
                // K1 mode is restored on every path out of the try.
                sensor.EnterK1Mode();
            }
            return result;
        }
    }
}
