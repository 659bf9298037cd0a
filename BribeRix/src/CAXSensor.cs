/*
 * Implements the AbsSensor commands for CA firmware. Most 16-bit values are built from separate
 * high and low byte reads at CA_EEPROM addresses, with 20 ms pauses between reads. Three getters
 * are not supported and throw. FactoryReset follows the same command sequence as the AL classes,
 * returns false on any exception and restores K1 mode.
 */
using System;
using System.Threading;

namespace BribeRix
{
    public class CAXSensor : AbsSensor, ISensorCommands
    {
        public CAXSensor()
        {
        }

        /// <summary>
        /// Stores the link that all getters read through.
        /// </summary>
        public CAXSensor(ISensor sensor)
        {
            this.sensor = sensor;
        }

        public override AutoCalInfo getAutocalInfo()
        {
            // The high byte is multiplied by 16 × 16 = 256. For example, high 13 and low 128 give
            // 3456, which the comment below turns into 2 days. These auto-cal reads use read8
            // while the other getters use read8_r.
            ushort autocalTriggerHigh = (ushort)(sensor.read8((ushort)CA_EEPROM.USET_AUTOCAL_TRIGGER_HI) * 16 * 16);
            Thread.Sleep(20);
            ushort autocalTriggerLow = sensor.read8((ushort)CA_EEPROM.USET_AUTOCAL_TRIGGER_LO);
            // Days from count * 100 / 172800, e.g. 3456 gives 2 days.
            TimeSpan periodicAutocal = TimeSpan.FromDays((float)((autocalTriggerHigh + autocalTriggerLow) * 100) / 172800);
            Thread.Sleep(20);
            ushort autocalCounterInitHigh = (ushort)(sensor.read8((ushort)CA_EEPROM.USET_AUTOCAL_COUNTER_INIT_HI) * 16 * 16);
            Thread.Sleep(20);
            ushort autocalCounterInitLow = sensor.read8((ushort)CA_EEPROM.USET_AUTOCAL_COUNTER_INIT_LO);
            // Trigger minus counter init, both rebuilt from bytes, is computed in int before the
            // float division, so an init larger than the trigger gives a negative span.
            TimeSpan firstAutocal = TimeSpan.FromDays((float)((autocalTriggerHigh + autocalTriggerLow - (autocalCounterInitHigh + autocalCounterInitLow)) * 100) / 172800);
            Thread.Sleep(20);
            // Any nonzero byte counts as enabled.
            bool autoEnabled = Convert.ToBoolean(sensor.read8((ushort)CA_EEPROM.USET_AUTOCAL_INCREMENTOR));
            return new AutoCalInfo(firstAutocal, periodicAutocal, autoEnabled);
        }

        public override ushort getMask()
        {
            ushort mask_h = sensor.read8_r((ushort)CA_EEPROM.USET_REPORT_MASKHI);
            Thread.Sleep(20);
            ushort mask_l = sensor.read8_r((ushort)CA_EEPROM.USET_REPORT_MASKLO);
            // High 3 and low 232 give 3 × 256 + 232 = 1000. The largest result, 255 × 256 + 255,
            // fits in a ushort.
            return (ushort)(mask_h * 16 * 16 + mask_l);
        }

        public override ushort getLimit()
        {
            ushort limit_h = sensor.read8_r((ushort)CA_EEPROM.USET_CO2_READING_LIMITHI);
            Thread.Sleep(20);
            ushort limit_l = sensor.read8_r((ushort)CA_EEPROM.USET_CO2_READING_LIMITLO);
            return (ushort)(limit_h * 16 * 16 + limit_l);
        }

        public override ushort getAlarm()
        {
            ushort alarm_h = sensor.read8_r((ushort)CA_EEPROM.USET_CO2_READING_ALARMVALHI);
            Thread.Sleep(20);
            ushort alarm_l = sensor.read8_r((ushort)CA_EEPROM.USET_CO2_READING_ALARMVALLO);
            return (ushort)(alarm_h * 16 * 16 + alarm_l);
        }

        public override ushort getSpan()
        {
            ushort span_h = sensor.read8_r((ushort)CA_EEPROM.USET_PRESENT_SPAN_SETTINGHI);
            Thread.Sleep(20);
            ushort span_l = sensor.read8_r((ushort)CA_EEPROM.USET_PRESENT_SPAN_SETTINGLO);
            return (ushort)(span_h * 16 * 16 + span_l);
        }

        public override ushort getFilter()
        {
            // Returns one byte widened to ushort, so the result is at most 255.
            return Convert.ToUInt16(sensor.read8_r((ushort)CA_EEPROM.USET_UI_AVERAGING_COUNT));
        }

        public override float getOMultiplier()
        {
            // This getter and the next two throw, so code holding an AbsSensor must expect
            // NotSupportedException from a CA sensor.
            throw new NotSupportedException();
        }

        public override ushort getSleepCycles()
        {
            throw new NotSupportedException();
        }

        public override ushort getAnalogueScale()
        {
            throw new NotSupportedException();
        }

        public override ushort getGCommandSetting()
        {
            ushort setting_h = sensor.read8_r((ushort)CA_EEPROM.USET_G_VALUE_SETHI);
            Thread.Sleep(20);
            ushort setting_l = sensor.read8_r((ushort)CA_EEPROM.USET_G_VALUE_SETLO);
            return (ushort)(setting_h * 16 * 16 + setting_l);
        }

        public override ushort getZero()
        {
            ushort zero_h = sensor.read8_r((ushort)CA_EEPROM.USET_PRESENT_ZERO_SETTINGHI);
            Thread.Sleep(20);
            ushort zero_l = sensor.read8_r((ushort)CA_EEPROM.USET_PRESENT_ZERO_SETTINGLO);
            return (ushort)(zero_h * 16 * 16 + zero_l);
        }

        /// <summary>
        /// Each exception, including the failed A or S checks, turns into a false result instead of
        /// reaching the caller.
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
                // The byte at address 18 is read with read8_r; the value 1 selects the first M
                // command.
                if (sensor.read8_r(18) == 1)
                {
                    sensor.SendStringGetResponse("M 4166\r\n");
                }
                else
                {
                    sensor.SendStringGetResponse("M 6\r\n");
                }
                // The S reply must contain "S" and no "?".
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
