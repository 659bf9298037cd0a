/*
 * Uploads calibration data to a sensor. It reads the serial number, loads six CSV files from that
 * sensor's folder into a SensorMemory at fixed base addresses, sets address 15, erases the sensor,
 * then writes every used location. Runs of consecutive addresses are queued as bulk chains, while
 * short runs and the limit and alarm bytes are written one at a time with echo checks. Progress
 * and text go out through ProgressChanged and UploadInformation, and one UploadResult field is
 * filled and returned on both pass and fail.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO.Ports;
using System.IO;
using System.Threading;
using System.Resources;

namespace BribeRix
{
    class MP01MiniProbe : ICalibrationFileUploader
    {
        #region ICalibrationFileUploader Members

        /// <summary>
        /// The constructor sets both values, and doUpload writes each as a high and a low byte at
        /// the CO2 limit and alarm addresses.
        /// </summary>
        public ushort limit { get; set; }
        public ushort alarm { get; set; }

        #endregion

        /// <summary>
        /// Fires when the uploader needs to 
        /// communicate some information.
        /// Used to log or trace the operation of the uploader
        /// Will most likely fire from a seperate thread
        /// use <code>Invoke</code>
        /// </summary>
        public event InformationEventHandler UploadInformation;

        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// The state is cast with as, so any object other than ProgressChangedEventArgs reaches the
        /// handlers as null.
        /// </summary>
        protected void ReportProgress(object state)
        {
            var progressChangedEventArgs = state as ProgressChangedEventArgs;

            OnProgressChanged(progressChangedEventArgs);
        }

        protected void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(e);
            }
        }

        private ISensor sensor;
        /// <summary>
        /// Created once in the constructor and returned by every doUpload call, so a second upload
        /// on the same instance overwrites and returns the same object.
        /// </summary>
        private UploadResult result;

        public MP01MiniProbe(ISensor sensor, ushort limit, ushort alarm)
        {
            this.sensor = sensor;
            this.limit = limit;
            this.alarm = alarm;
            this.result = new UploadResult();
        }

        private void OnUploadInformation(string data)
        {
            if (UploadInformation != null)
            {
                UploadInformation(this, data);
            }
        }

        /// <summary>
        /// Sets the shared result to Fail, logs the serial number with Fail and returns it;
        /// timeTaken keeps its earlier value.
        /// </summary>
        private UploadResult failUpload(uint sensorSerialNumber)
        {
            result.passFail = PassFail.Fail;
            OnUploadInformation(string.Format("AL14 Uploader\r\n"));
            OnUploadInformation(string.Format("{0} : Fail\r\n", sensorSerialNumber));

            return result;
        }

        #region ICalibrationFileUploader Members

        /// <summary>
        /// A failed serial-number read throws IncorrectSensorCommandException. A file-load failure
        /// or an echo mismatch returns a failed result. Other exceptions from the sensor or file
        /// calls reach the caller.
        /// </summary>
        public UploadResult doUpload()
        {
            uint sensorSerialNumber = 0;
            try
            {
                    sensorSerialNumber = sensor.getSerialNumber();
            }        
            catch
            {
                throw new IncorrectSensorCommandException();
            }

            List<string> UploadData = new List<string>();            

            OnUploadInformation(string.Format("Serial Number:{0}\r\n", sensorSerialNumber));
            OnUploadInformation(string.Format("LP23 Uploader\r\n"));


            UploadData.Add(string.Format("{0} AL14 Calibration File Uploader\r\n", DateTime.Now));

            // The folder name is D followed by the decimal serial number, on the host given by the
            // ProductionDataServer app setting, or on the built-in fallback host when that setting
            // is missing.
            string sensorFolderLocation = string.Format("\\\\{1}\\Production_Data\\Production Data\\Calibration Folders\\D{0}\\", sensorSerialNumber, System.Configuration.ConfigurationManager.AppSettings["ProductionDataServer"] ?? "203.0.113.10");

            SensorMemory sensorMemory = new SensorMemory();
            // Each file goes to its own base address. If any load throws, the upload fails before
            // anything is sent to the sensor.
            try
            {
                sensorMemory.loadFileIntoMemory(sensorFolderLocation + @"VFPD.csv", 0x100);
                sensorMemory.loadFileIntoMemory(sensorFolderLocation + @"VFnormalise.CSV", 0x900);
                sensorMemory.loadFileIntoMemory(sensorFolderLocation + @"LinearisationTables.CSV", 0xb00);
                sensorMemory.loadFileIntoMemory(sensorFolderLocation + @"VFLinTable.csv", 0x3100);
                sensorMemory.loadFileIntoMemory(sensorFolderLocation + @"AdaptiveFilter.csv", 0x3300);
                sensorMemory.loadFileIntoMemory(sensorFolderLocation + @"ZeroCorrect.csv", 0x3500);
            }
            catch
            {
                OnUploadInformation(string.Format("Error loading files\r\n"));
                return failUpload(sensorSerialNumber);
            }

            // Address 15 in AL_EEPROM is EEP_K_0_STOP_OVERRIDE. Writing 0 there undoes this write,
            // on both the pass path and the mismatch path.
            sensor.EnterK0Mode();
            OnUploadInformation(string.Format("Keeping Sensor Awake In K 0 Mode\r\n"));
            sensor.SendStringGetResponse("W 0 1 15\r\n");

            // Erase once the files have loaded, with one attempt, then wait three seconds for the
            // erase to finish.
            sensor.SendStringGetResponse("ERASE\r\n", " ERASE\r\n", 1);
            Thread.Sleep(3000);

            MemoryLocation[] locationsToUpload = sensorMemory.getUsedLocations();
            List<MemoryLocation> tempMLoList = new List<MemoryLocation>();
            MemoryLocation lastMemoryLocation = null;
            List<MemoryLocation[]> chainOfMemLoOutput = new List<MemoryLocation[]>();
            List<MemoryLocation> nonChainOfMemLoOutput = new List<MemoryLocation>();
            // Splits the used locations into chains and singles. A location joins the current run
            // when its address is one above the previous one. A gap closes the run: three or more
            // entries become a chain, one or two become singles. For example, addresses 10, 11,
            // 12, 20, 21, 30 give the chain 10–12 and the singles 20, 21 and 30.
            foreach (MemoryLocation m in locationsToUpload)
            {
                if (tempMLoList.Count == 0)
                {
                    tempMLoList.Add(m);
                }
                else
                    if (lastMemoryLocation.address == m.address - 1 && tempMLoList.Count < 0x3F)
                    {
                        tempMLoList.Add(m);
                    }
                    else
                        if (lastMemoryLocation.address == m.address - 1)
                        {
                            // The run already holds 0x3F (63) entries here, so this location
                            // completes a chain of 64 and the next location starts a new run.
                            tempMLoList.Add(m);
                            chainOfMemLoOutput.Add(tempMLoList.ToArray());
                            tempMLoList.Clear();
                        }
                        else
                        {
                            // An address gap ends the run, and the current location then starts
                            // the next one.
                            if (tempMLoList.Count > 2)
                            {
                                chainOfMemLoOutput.Add(tempMLoList.ToArray());
                            }
                            else
                            {
                                foreach (MemoryLocation m2 in tempMLoList)
                                {
                                    nonChainOfMemLoOutput.Add(m2);
                                }
                            }
                            tempMLoList.Clear();
                            tempMLoList.Add(m);
                        }
                lastMemoryLocation = m;
            }
            // Flushes the last run with the same three-or-more rule, because the loop closes runs
            // only on a gap or at 64 entries.
            if (tempMLoList.Count > 0)
            {
                if (tempMLoList.Count > 2)
                {
                    chainOfMemLoOutput.Add(tempMLoList.ToArray());
                }
                else
                {
                    foreach (MemoryLocation m2 in tempMLoList)
                    {
                        nonChainOfMemLoOutput.Add(m2);
                    }
                }
            }

            // Counts every chained and single location plus the four limit and alarm bytes added
            // below, so totalCount is at least 4 and no percentage divides by zero.
            int totalCount = 0;
            int currentProgress = 0;
            foreach (MemoryLocation[] ml in chainOfMemLoOutput)
            {
                totalCount += ml.Length;
            }
            totalCount += nonChainOfMemLoOutput.Count;
            byte alarmHigh, alarmLow, limitHigh, limitLow;

            // Splits each value high byte first: a limit of 1000 (0x03E8) gives limitHigh 3 and
            // limitLow 232 (0xE8).
            alarmLow = (byte)(alarm & 0xff);
            alarmHigh = (byte)(alarm >> 8);
            limitLow = (byte)(limit & 0xff);
            limitHigh = (byte)(limit >> 8);

            // These land at AL_EEPROM addresses 21 to 24 and are written after the loaded singles,
            // with the same echo check.
            nonChainOfMemLoOutput.Add(new MemoryLocation((ushort)AL_EEPROM.EEP_CO2_READING_LIMITHI, limitHigh));
            nonChainOfMemLoOutput.Add(new MemoryLocation((ushort)AL_EEPROM.EEP_CO2_READING_LIMITLO, limitLow));
            nonChainOfMemLoOutput.Add(new MemoryLocation((ushort)AL_EEPROM.EEP_CO2_READING_ALARMVALHI, alarmHigh));
            nonChainOfMemLoOutput.Add(new MemoryLocation((ushort)AL_EEPROM.EEP_CO2_READING_ALARMVALLO, alarmLow));
            totalCount += 4;

            var startTime = DateTime.Now;

            try
            {
                foreach (MemoryLocation location in nonChainOfMemLoOutput)
                {
                    // Writing data 7 at address 21 sends "W 0 7 21" and expects " W 00021 00007":
                    // the echo puts address before data, each padded to five digits.
                    string command = string.Format("W 0 {0} {1}\r\n", location.data, location.address);
                    string response = string.Format(" W {0:00000} {1:00000}\r\n", location.address, location.data);
                    string resp = sensor.SendStringGetResponse(command, response, 3);
                    Thread.Sleep(100);
                    // A mismatch left after up to three attempts throws, and the catch below turns
                    // it into a failed upload.
                    if (resp != response)
                    {
                        throw new IncorrectSensorResponseException(string.Format("Expected: {0}\nResponse: {1}", response, resp));
                    }
                    // The percentage is taken before currentProgress is incremented. With
                    // totalCount 200, the first write reports 0 and the 51st reports 25.
                    ProgressChangedEventArgs p = new ProgressChangedEventArgs(100 * currentProgress / totalCount, null);
                    ReportProgress(p);
                    p = new ProgressChangedEventArgs(100 * currentProgress / totalCount, null);
                    ReportProgress(p);
                    currentProgress++;
                }

                // Chains are queued, not sent here. Each becomes a W 1 line with the first data
                // and address, a W 2 line with only the data for each middle entry, and a W 3 line
                // with the last data and address. Only the W 3 line expects the five-digit echo;
                // the others expect 1.
                var bulkTransferList = new List<CommandWithResponse>();
                foreach (MemoryLocation[] ml in chainOfMemLoOutput)
                {
                    // counter indexes the last entry. In a three-entry chain counter is 2, so the
                    // loop queues only ml[1]. Every chain holds at least three entries, so W 1 and
                    // W 3 never use the same entry.
                    int counter = ml.Length - 1;

                    string commandWrite = string.Format("W 1 {0} {1}\r\n", ml[0].data, ml[0].address);
                    var response = string.Format("1\r\n", ml[0].address, ml[0].data);
                    bulkTransferList.Add(new CommandWithResponse(commandWrite, response, TimeSpan.FromMilliseconds(1.00)));
                    for (int i = 1; i <= counter - 1; i++)
                    {
                        commandWrite = string.Format("W 2 {0}\r\n", ml[i].data);
                        response = string.Format("1\r\n");
                        bulkTransferList.Add(new CommandWithResponse(commandWrite, response, TimeSpan.FromMilliseconds(1.00)));
                    }
                    commandWrite = string.Format("W 3 {0} {1}\r\n", ml[counter].data, ml[counter].address);
                    response = string.Format(" W {0:00000} {1:00000}\r\n", ml[counter].address, ml[counter].data);
                    // The closing write gets a 100 ms TimeSpan, while the other lines get 1 ms.
                    bulkTransferList.Add(new CommandWithResponse(commandWrite, response, TimeSpan.FromMilliseconds(100.00)));
                    // This percentage is reported while the list is built, before sendBulkTransfer
                    // runs.
                    ProgressChangedEventArgs p = new ProgressChangedEventArgs(100 * currentProgress / totalCount, null);
                    ReportProgress(p);
                    currentProgress += ml.Count(); 
                }
                    // Passes the percentages from sendBulkTransfer on through this uploader's
                    // ProgressChanged.
                    ProgressChangedEventHandler bulkTransferHandler = (e) => {
                        ProgressChangedEventArgs bulkP = new ProgressChangedEventArgs(e.ProgressPercentage, null);
                        ReportProgress(bulkP);
                    };
                    sensor.sendBulkTransfer(bulkTransferList, bulkTransferHandler);
                    ProgressChangedEventArgs endP = new ProgressChangedEventArgs((100), null);
                    ReportProgress(endP);

                    OnUploadInformation(string.Format("Returning Sensor To Sleep In K 0 Mode\r\n"));
                    // Clears the awake flag, as the failed write path does.
                    sensor.SendStringGetResponse("W 0 0 15\r\n");

                    // timeTaken starts just before the first single write, so it leaves out file
                    // loading and the erase.
                    TimeSpan uploadTime = DateTime.Now - startTime;

                    result.timeTaken = uploadTime;
                    result.passFail = PassFail.Pass;
                    OnUploadInformation(string.Format("AL14 Uploader\r\n"));
                    OnUploadInformation(string.Format("Finished Uploading\r\n"));

                    UploadData.Add("Upload Passed");

                    // The log is appended only on a pass. It holds the start timestamp line and
                    // "Upload Passed".
                    File.AppendAllLines(sensorFolderLocation + "SensorInformation.csv", UploadData);

                    OnUploadInformation(string.Format("{0} : Pass\r\n", sensorSerialNumber));
                    OnUploadInformation(string.Format("Time Taken: {0}", uploadTime.ToString("hh\\:mm\\:ss")));
                    return result;
                
            }
            catch (IncorrectSensorResponseException)
            {
                // Only a response mismatch arrives here. Address 15 is reset to 0 before the
                // failed result is returned below.
                OnUploadInformation(string.Format("Returning Sensor To Sleep In K 0 Mode\r\n"));
                sensor.SendStringGetResponse("W 0 0 15\r\n");
            }

            return failUpload(sensorSerialNumber);
        }

        #endregion
    }
}
