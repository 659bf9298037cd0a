/*
 * Chooses the calibration uploader for a sensor by testing its firmware string for substrings,
 * group by group in a fixed order, and returns the first match. Because the tests are substring
 * matches, the order decides the result: "SP18" and "SP22" are caught by the first group before
 * the broad "SP" test further down. Firmware that matches no group gets a DefaultUploader built
 * from the sensor alone.
 */
using System;
using System.Linq;

namespace BribeRix
{
    class CalibrationFileUploaderFactory
    {
        public static ICalibrationFileUploader Create(ISensor sensor,ushort limit,ushort alarm)
        {
            String firmware = sensor.getFirmware();
            // Any firmware containing one of these codes stops here, even if it also contains a
            // two-letter code tested later, e.g. "SP19" never reaches the "SP" test.
            if (firmware.Contains("AL14") || firmware.Contains("AL15") || firmware.Contains("AL16") || firmware.Contains("AL18") || firmware.Contains("AL19") || firmware.Contains("AL22") || firmware.Contains("MS18") || firmware.Contains("MS19") || firmware.Contains("MS22") || firmware.Contains("SP18") || firmware.Contains("SP19") || firmware.Contains("SP22") || firmware.Contains("UC23"))
            {
                return new AL14UploaderW123(sensor,limit,alarm);
            }
            else if (firmware.Contains("AL12") || firmware.Contains("AL13") || firmware.Contains("HSXX") || firmware.Contains("HS01") || firmware.Contains("MK01") || firmware.Contains("MK02") || firmware.Contains("MK03") || firmware.Contains("MK04"))
            {
                return new AL12UploaderW123(sensor, limit, alarm);
            }
            else if (firmware.Contains("CA15"))
            {
                return new CA15UploaderW123(sensor, limit, alarm);
            }           
            else if (firmware.Contains("MP") || firmware.Contains("PL") || firmware.Contains("LP") || firmware.Contains("SP") || firmware.Contains("LL"))
            {
                // Two-letter substrings match anywhere in the string, so any firmware not claimed
                // above that contains "LP" or "LL" ends up here.
                return new MP01MiniProbe(sensor, limit, alarm);
            }
            else
            {
                // The limit and alarm arguments are dropped on this path.
                return new DefaultUploader(sensor);
            }
            
        }

    }
}
