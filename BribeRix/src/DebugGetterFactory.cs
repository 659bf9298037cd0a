/*
 * Chooses a debug getter from the firmware string the sensor reports. Strings containing "AL" are
 * parsed for a version number: 12 and 14 get their own getters and any other number gets
 * ALXDebugGetter. Strings containing "CA" get CAXDebugGetter. When neither text appears, the
 * result is null.
 */
using System;

namespace BribeRix
{
    public class DebugGetterFactory
    {
        public static IDebugResponseGetter Create(ISensor sensor)
        {
            IDebugResponseGetter responseGetter = null;
            try
            {
                // getFirmware talks to the sensor, so this call can raise the three exception
                // types caught below.
                string firmware = sensor.getFirmware();
                if (firmware.Contains("AL"))
                {
                    // TrimStart removes every leading 'A' and 'L', so "AL14" becomes "14". If
                    // non-digits remain, Convert.ToInt32 throws FormatException, which none of the
                    // catch clauses handle.
                    int firmwareVersion = Convert.ToInt32(firmware.TrimStart('A', 'L'));
                    switch (firmwareVersion)
                    {
                        case 12:
                            responseGetter = new AL12DebugGetter(sensor);
                            break;
                        case 14:
                            responseGetter = new AL14DebugGetter(sensor);
                            break;
                        default:
                            responseGetter = new ALXDebugGetter(sensor);
                            break;
                    }
                }
                // Checked after the AL branch, so a string containing both texts ends with a
                // CAXDebugGetter. The version must still parse as an integer, but every parsed CA
                // version gets the same getter.
                if (firmware.Contains("CA"))
                {
                    int firmwareVersion = Convert.ToInt32(firmware.TrimStart('C', 'A'));
                    responseGetter = new CAXDebugGetter(sensor);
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
            // Null when the firmware string contains neither "AL" nor "CA".
            return responseGetter;
        }
    }
}
