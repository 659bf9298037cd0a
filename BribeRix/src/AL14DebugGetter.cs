/*
 * Builds a SensorDebugResponse for AL14 firmware by walking ALV2DebugData. Each enum value is used
 * as an EEPROM address. The method reads the sensor's ppm multiplier once, then reads each entry
 * through an AL14Sensor or directly. For each entry it raises UploadInformation and
 * ProgressChanged. Unlike the AL12 getter, it does not switch the sensor between K0 and K1 modes.
 * An exception from any read propagates with no partial response.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace BribeRix
{
    public class AL14DebugGetter : BaseDebugGetter, IDebugResponseGetter
    {
        /// <summary>
        /// Protected, so subclasses share it. It is null after the parameterless constructor until
        /// Sensor is set.
        /// </summary>
        protected ISensor sensor;

        public ISensor Sensor
        {
            get
            {
                return sensor;
            }
            set
            {
                sensor = value;
            }
        }

        public event ProgressChangedEventHandler ProgressChanged;

        protected override void ReportProgress(object state)
        {
            ProgressChangedEventArgs e = state as ProgressChangedEventArgs;
            OnProgressChanged(e);
        }

        protected override void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(e);
            }
        }

        public event InformationEventHandler UploadInformation;

        protected override void OnUploadInformation(string data)
        {
            if (UploadInformation != null)
            {
                UploadInformation(this, data);
            }
        }

        public AL14DebugGetter(ISensor sensor)
        {
            this.sensor = sensor;
        }

        public AL14DebugGetter()
        {
        }

        public SensorDebugResponse getDebugResponse()
        {
            SensorDebugResponse response = new SensorDebugResponse();
            AL14Sensor sensorCommandObject = new AL14Sensor(sensor);
            // Read once before the loop and reused by both ppm conversions below.
            byte dotCommand = sensorCommandObject.getDotCommand();
            Array values = Enum.GetValues(typeof(ALV2DebugData));
            int i = 0;
            foreach (object item in values)
            {
                // Computed at the top of the loop. With 8 entries the reports run 0, 12, 25 … 87,
                // and 100 is never reported.
                int progressPercentage = 100 * i / values.GetLength(0);
                string name = Enum.GetName(typeof(ALV2DebugData), item);
                OnUploadInformation(string.Format("Read " + name + "\r\n"));
                ushort rawValue = 0;
                string strValue = "";
                ushort address = (ushort)item;
                switch (address)
                {
                    case (ushort)ALV2DebugData.Alarm:
                        rawValue = sensorCommandObject.getAlarm();
                        // The percent branch ignores the multiplier, so 25000 always shows as
                        // "2.50%".
                        if (rawValue > 10000)
                        {
                            float fp = rawValue / 10000f;
                            strValue = fp.ToString(".00") + "%";
                        }
                        else
                        {
                            // A ushort times a byte is computed as an int, so the product cannot
                            // wrap: raw 500 with multiplier 2 shows "1000 ppm", and 10000 × 255
                            // gives 2550000.
                            strValue = rawValue * dotCommand + " ppm";
                        }
                        break;
                    case (ushort)ALV2DebugData.Limit:
                        rawValue = sensorCommandObject.getLimit();
                        if (rawValue > 10000)
                        {
                            strValue = (rawValue / 10000f).ToString(".00") + "%";
                        }
                        else
                        {
                            strValue = rawValue * dotCommand + " ppm";
                        }
                        break;
                    // rawValue stays 0 here, so the stored bytes for AutoCal are zeros.
                    case (ushort)ALV2DebugData.AutoCal:
                        strValue = sensorCommandObject.getAutocalInfo().ToString();
                        break;
                    case (ushort)ALV2DebugData.EEPROMValid:
                        rawValue = sensor.read8(address);
                        strValue = rawValue.ToString();
                        break;
                    case (ushort)ALV2DebugData.PWM:
                        rawValue = sensor.read8(address);
                        strValue = rawValue.ToString();
                        break;
                    case (ushort)ALV2DebugData.DotMultiplier:
                        // Reads the multiplier from the sensor again instead of using dotCommand.
                        rawValue = sensorCommandObject.getDotCommand();
                        strValue = rawValue.ToString();
                        break;
                    case (ushort)ALV2DebugData.Zero:
                        rawValue = sensorCommandObject.getZero();
                        strValue = rawValue.ToString();
                        break;
                    default:
                        rawValue = sensor.read16(address);
                        strValue = rawValue.ToString();
                        break;
                }
                ProgressChangedEventArgs progress = new ProgressChangedEventArgs(progressPercentage, null);
                ReportProgress(progress);
                i++;
                // Always two bytes in platform byte order, even for the single-byte reads.
                byte[] bytes = BitConverter.GetBytes(rawValue);
                response.add(new SensorDebugParameter(address, bytes.Count(), bytes, name, strValue));
            }
            return response;
        }
    }
}
