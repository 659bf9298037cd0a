/*
 * Value holder built by each sensor's getAutocalInfo and shown by the debug getters through
 * ToString.
 */
using System;

namespace BribeRix
{
    /// <summary>
    /// Display holder for a sensor's auto-calibration timing; the text shows both spans in whole
    /// days.
    /// </summary>
    public class AutoCalInfo
    {
        public TimeSpan firstAutocal;

        public TimeSpan periodicAutocal;

        public bool enabled;

        public AutoCalInfo()
        {
        }

        public AutoCalInfo(TimeSpan firstAutocal, TimeSpan periodicAutocal, bool enabled)
        {
            this.firstAutocal = firstAutocal;
            this.periodicAutocal = periodicAutocal;
            this.enabled = enabled;
        }

        public override string ToString()
        {
            string rtn = "";
            // When enabled is false, the spans are not shown. Days truncates toward zero, so 1.9
            // days shows 1 and a negative span of −0.5 days shows 0.
            if (!enabled)
            {
                rtn = "AutoCal is Disabled";
            }
            else
            {
                rtn = "First: " + firstAutocal.Days + " Day(s). \nPeriodic: " + periodicAutocal.Days + "Day(s)";
            }
            return rtn;
        }
    }
}
