/*
 * Builds a SensorDebugResponse for AL firmware other than versions 12 and 14. It walks
 * ALV1DebugData with the same per-entry reads and formatting as the AL12 getter. It uses ALXSensor
 * for the command reads and does not switch sensor modes. UploadInformation and ProgressChanged
 * are raised once per entry.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace BribeRix
{
    public class ALXDebugGetter : BaseDebugGetter, IDebugResponseGetter
    {
        /// <summary>
        /// Used for all reads; it is filled by the constructor or the Sensor setter.
        /// </summary>
        private ISensor sensor;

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

        public ALXDebugGetter(ISensor sensor)
        {
            this.sensor = sensor;
        }

        public event ProgressChangedEventHandler ProgressChanged;

        public event InformationEventHandler UploadInformation;

        /// <summary>
        /// A state that is not ProgressChangedEventArgs becomes null through the as cast.
        /// </summary>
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

        protected override void OnUploadInformation(string data)
        {
            if (UploadInformation != null)
            {
                UploadInformation(this, data);
            }
        }

        public SensorDebugResponse getDebugResponse()
        {
            SensorDebugResponse response = new SensorDebugResponse();
            ALXSensor sensorCommandObject = new ALXSensor(sensor);
            int i = 0;
            // Enum order decides response order, and each value is the EEPROM address for that
            // entry.
            Array values = Enum.GetValues(typeof(ALV1DebugData));
            foreach (object item in values)
            {
                string name = Enum.GetName(typeof(ALV1DebugData), item);
                OnUploadInformation(string.Format("Read " + name + "\r\n"));
                ushort rawValue = 0;
                string strValue = "";
                ushort address = (ushort)item;
                switch (address)
                {
                    case (ushort)ALV1DebugData.Alarm:
                        rawValue = sensorCommandObject.getAlarm();
                        // Values above 10000 are shown as percent of 10000 (12000 gives "1.20%");
                        // others are shown in ppm.
                        if (rawValue > 10000)
                        {
                            float fp = rawValue / 10000f;
                            strValue = fp.ToString(".00") + "%";
                        }
                        else
                        {
                            strValue = rawValue + " ppm";
                        }
                        break;
                    case (ushort)ALV1DebugData.Limit:
                        rawValue = sensorCommandObject.getLimit();
                        if (rawValue > 10000)
                        {
                            strValue = (rawValue / 10000f).ToString(".00") + "%";
                        }
                        else
                        {
                            strValue = rawValue + " ppm";
                        }
                        break;
                    // rawValue stays 0, so AutoCal's stored bytes are zeros.
                    case (ushort)ALV1DebugData.AutoCal:
                        strValue = sensorCommandObject.getAutocalInfo().ToString();
                        break;
                    case (ushort)ALV1DebugData.EEPROMValid:
                        // EEPROMValid and PWM are single-byte reads, widened to ushort.
                        rawValue = sensor.read8(address);
                        strValue = rawValue.ToString();
                        break;
                    case (ushort)ALV1DebugData.PWM:
                        rawValue = sensor.read8(address);
                        strValue = rawValue.ToString();
                        break;
                    case (ushort)ALV1DebugData.Zero:
                        rawValue = sensorCommandObject.getZero();
                        strValue = rawValue.ToString();
                        break;
                    default:
                        rawValue = sensor.read16(address);
                        strValue = rawValue.ToString();
                        break;
                }
                // Taken before the increment, so the first entry reports 0 and the last reports
                // below 100.
                ProgressChangedEventArgs progress = new ProgressChangedEventArgs(100 * i / values.GetLength(0), null);
                ReportProgress(progress);
                i++;
                // Two bytes per entry in platform byte order, whatever the read width.
                byte[] bytes = BitConverter.GetBytes(rawValue);
                response.add(new SensorDebugParameter(address, bytes.Count(), bytes, name, strValue));
            }
            return response;
        }
    }
}
