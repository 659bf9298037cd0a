/*
 * Builds a SensorDebugResponse for CA firmware by walking CAV1DebugData in enum order. Each value
 * is treated as an EEPROM address. The method switches the sensor into K0 mode and reads with
 * read8_r and read16_r or through CAXSensor, pausing between reads. It raises UploadInformation
 * and ProgressChanged per entry. A failure inside the loop is logged to the console and ends the
 * loop early, so the caller receives only the entries read so far. K1 mode is restored after a
 * short pause.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading;

namespace BribeRix
{
    public class CAXDebugGetter : BaseDebugGetter, IDebugResponseGetter
    {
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

        public event InformationEventHandler UploadInformation;

        public CAXDebugGetter(ISensor sensor)
        {
            this.sensor = sensor;
        }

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
            try
            {
                sensor.EnterK0Mode();
                // Waits 600 ms after the mode change before any read.
                Thread.Sleep(600);
            }
            catch (TimeoutException ex)
            {
                throw ex;
            }
            catch (SensorModeChangeFailException ex)
            {
                throw ex;
            }
            SensorDebugResponse response = new SensorDebugResponse();
            CAXSensor sensorCommandObject = new CAXSensor(sensor);
            // Declared outside the loop so the catch block can report the address that was being
            // read.
            ushort address = 0;
            Array values = Enum.GetValues(typeof(CAV1DebugData));
            int i = 0;
            try
            {
                foreach (object item in values)
                {
                    // Adds a 30 ms pause before every entry, on top of the pauses inside
                    // CAXSensor.
                    Thread.Sleep(30);
                    string name = Enum.GetName(typeof(CAV1DebugData), item);
                    OnUploadInformation(string.Format("Read " + name + "\r\n"));
                    ushort rawValue = 0;
                    string strValue = "";
                    address = (ushort)item;
                    switch (address)
                    {
                        case (ushort)CAV1DebugData.Alarm:
                            rawValue = sensorCommandObject.getAlarm();
                            // rawValue is reassembled from two bytes by CAXSensor before this
                            // threshold is checked.
                            if (rawValue > 10000)
                            {
                                // As in the AL getters, 15000 ppm shows as "1.50%".
                                strValue = (rawValue / 10000f).ToString(".00") + "%";
                            }
                            else
                            {
                                strValue = rawValue + " ppm";
                            }
                            break;
                        case (ushort)CAV1DebugData.Limit:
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
                        case (ushort)CAV1DebugData.AutoCal:
                            // rawValue stays 0 for AutoCal, so its stored bytes are zeros.
                            strValue = sensorCommandObject.getAutocalInfo().ToString();
                            break;
                        case (ushort)CAV1DebugData.EEPROMValid:
                            rawValue = sensor.read8_r(address);
                            strValue = rawValue.ToString();
                            break;
                        case (ushort)CAV1DebugData.Zero:
                            rawValue = sensorCommandObject.getZero();
                            strValue = rawValue.ToString();
                            break;
                        case (ushort)CAV1DebugData.Filter:
                            // Filter is a single byte widened to ushort.
                            rawValue = sensorCommandObject.getFilter();
                            strValue = rawValue.ToString();
                            break;
                        case (ushort)CAV1DebugData.Mask:
                            rawValue = sensorCommandObject.getMask();
                            strValue = rawValue.ToString();
                            break;
                        default:
                            rawValue = sensor.read16_r(address);
                            strValue = rawValue.ToString();
                            break;
                    }
                    ProgressChangedEventArgs progress = new ProgressChangedEventArgs(100 * i / values.GetLength(0), null);
                    ReportProgress(progress);
                    i++;
                    byte[] bytes = BitConverter.GetBytes(rawValue);
                    response.add(new SensorDebugParameter(address, bytes.Count(), bytes, name, strValue));
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message + "\nAttempted to Read from EEPROM location {0}", address);
            }
            finally
            {
                // Pauses 20 ms before leaving K0 mode; this runs after both success and failure.
                Thread.Sleep(20);
                sensor.EnterK1Mode();
            }
            return response;
        }
    }
}
