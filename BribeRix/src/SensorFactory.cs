/*
 * Chooses an AbsSensor implementation from the reported firmware string, using the same rules as
 * DebugGetterFactory. Strings containing "AL" parse to a version: 12 gives AL12Sensor, 14 gives
 * AL14Sensor, and other numbers give ALXSensor. Strings containing "CA" give CAXSensor.
 */
using System;

namespace BribeRix
{
    public class SensorFactory
    {
        public static AbsSensor Create(ISensor sensor)
        {
            AbsSensor absSensor = null;
            try
            {
                string firmware = sensor.getFirmware();
                if (firmware.Contains("AL"))
                {
                    // Leading 'A' and 'L' characters are trimmed before parsing. Leftover
                    // non-digits make Convert.ToInt32 throw FormatException, which passes through
                    // uncaught.
                    switch (Convert.ToInt32(firmware.TrimStart('A', 'L')))
                    {
                        case 12:
                            absSensor = new AL12Sensor(sensor);
                            break;
                        case 14:
                            absSensor = new AL14Sensor(sensor);
                            break;
                        default:
                            absSensor = new ALXSensor(sensor);
                            break;
                    }
                }
                // Runs after the AL check, so a firmware string with both texts yields a
                // CAXSensor.
                if (firmware.Contains("CA"))
                {
                    int firmwareVersion = Convert.ToInt32(firmware.TrimStart('C', 'A'));
                    absSensor = new CAXSensor(sensor);
                }
            }
            catch (SensorModeChangeFailException ex)
            {
                throw ex;
            }
            catch (IncorrectSensorCommandException ex)
            {
                throw ex;
            }
            catch (IncorrectSensorResponseException ex)
            {
                throw ex;
            }
            // Null when neither "AL" nor "CA" appears in the firmware string.
            return absSensor;
        }
    }
}
