/*
 * Reads a fixed list of EEPROM entries from a sensor running AL12 firmware and turns them into a
 * SensorDebugResponse of names, text values and raw bytes. getDebugResponse walks the
 * ALV1DebugData enum in order. It reads each entry either through an AL12Sensor command object or
 * directly from the ISensor link. After each read it raises UploadInformation with the entry name
 * and ProgressChanged with a percentage. The BaseDebugGetter hooks are overridden only to forward
 * to these two events. The sensor link must be set, through the constructor or the Sensor
 * property, before getDebugResponse is called.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace BribeRix
{
    public class AL12DebugGetter : BaseDebugGetter, IDebugResponseGetter
    {
        /// <summary>
        /// Link used for every mode change and EEPROM read; after the parameterless constructor it
        /// stays null until Sensor is assigned.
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

        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// The cast uses as, so a state that is not ProgressChangedEventArgs reaches
        /// OnProgressChanged as null.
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

        public event InformationEventHandler UploadInformation;

        protected override void OnUploadInformation(string data)
        {
            if (UploadInformation != null)
            {
                UploadInformation(this, data);
            }
        }

        public AL12DebugGetter(ISensor sensor)
        {
            this.sensor = sensor;
        }

        public AL12DebugGetter()
        {
        }

        /// <summary>
        /// Puts the sensor in K0 mode for the reads and returns it to K1 afterwards, also when a
        /// read throws.
        /// </summary>
        public SensorDebugResponse getDebugResponse()
        {
            SensorDebugResponse response = new SensorDebugResponse();
            // EnterK0Mode runs before the try block, so if it throws, the finally that calls
            // EnterK1Mode is never reached.
            sensor.EnterK0Mode();
            AL12Sensor sensorCommandObject = new AL12Sensor(sensor);
            int i = 0;
            // Each enum value is also the EEPROM address read for it, and the array order sets the
            // order of entries in the response.
            Array values = Enum.GetValues(typeof(ALV1DebugData));
            try
            {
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
                            // Above 10000 the value is shown as a percentage by dividing by 10000,
                            // so 25000 gives "2.50%"; 10000 and below stays in ppm, e.g. "800
                            // ppm".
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
                        case (ushort)ALV1DebugData.AutoCal:
                            // AutoCal leaves rawValue at 0, so its stored bytes are two zeros and
                            // the text carries the data.
                            strValue = sensorCommandObject.getAutocalInfo().ToString();
                            break;
                        case (ushort)ALV1DebugData.EEPROMValid:
                            // EEPROMValid and PWM are single-byte reads; entries without their own
                            // case fall to the 16-bit read in default.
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
                    // The percentage is taken before i is incremented. With 8 entries the reports
                    // are 0, 12, 25 … 87, and 100 is never sent.
                    ProgressChangedEventArgs progress = new ProgressChangedEventArgs(100 * i / values.GetLength(0), null);
                    ReportProgress(progress);
                    i++;
                    // GetBytes on a ushort yields two bytes in platform byte order, so
                    // numberOfBytes is 2 even for the single-byte reads.
                    byte[] bytes = BitConverter.GetBytes(rawValue);
                    response.add(new SensorDebugParameter(address, bytes.Count(), bytes, name, strValue));
                }
            }
            finally
            {
                sensor.EnterK1Mode();
            }
            return response;
        }
    }
}
