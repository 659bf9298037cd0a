/*
 * Uploads a sensor's calibration tables into its memory in one pass. doUpload reads the serial
 * number and loads six CSV tables from that serial's folder into a SensorMemory image, each at a
 * fixed base address. It then splits the used locations into runs of consecutive addresses and
 * loose bytes. Loose bytes and the four limit and alarm bytes are written one command at a time,
 * with each echo checked. The runs are queued and sent in a single sensor.sendBulkTransfer call,
 * and the one UploadResult held in result is returned on both the pass and the fail path.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Linq;


namespace BribeRix
{
    /// <summary>
    /// Each call to doUpload fills and returns the same UploadResult object, which the constructor
    /// creates once.
    /// </summary>
    class AL12UploaderW123 : ICalibrationFileUploader
    {
        private ISensor sensor;
        private UploadResult result;
        public ushort limit { get; set; }
        public ushort alarm { get; set; }

        public event InformationEventHandler UploadInformation;
        public event ProgressChangedEventHandler ProgressChanged;
        /// <summary>
        /// The argument arrives as object and is converted with as, so anything other than a
        /// ProgressChangedEventArgs reaches OnProgressChanged as null.
        /// </summary>
        protected void ReportProgress(object state)
        {
            ProgressChangedEventArgs e = state as ProgressChangedEventArgs;
            OnProgressChanged(e);
        }
        protected void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
                ProgressChanged(e);
        }

        public AL12UploaderW123(ISensor sensor, ushort limit, ushort alarm)
        {
            this.sensor = sensor;
            this.limit = limit;
            this.alarm = alarm;
            this.result = new UploadResult();
        }

        private void OnUploadInformation(string data)
        {
            if (UploadInformation != null)
                UploadInformation(this, data);
        }

        /// <summary>
        /// Returns Pass only when every single write is confirmed and the bulk transfer returns. A
        /// file-load error or a wrong single-write echo leads to the fail label. A failed
        /// serial-number read throws IncorrectSensorCommandException, and other exceptions, such as
        /// those from sendBulkTransfer or File.AppendAllLines, leave the method.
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
            List<string> productionLog = new List<string>();
            OnUploadInformation(string.Format("Serial Number:{0}\r\n", sensorSerialNumber));
            OnUploadInformation(string.Format("AL12 Uploader\r\n"));
            productionLog.Add(string.Format("{0} AL12 Calibration File Uploader\r\n", DateTime.Now));
            // There is one folder per sensor, named with D followed by the decimal serial number;
            // the table file names are appended to it below.
            string path = string.Format(@"D:\Production Data\Calibration Folders\D{0}\", sensorSerialNumber);
            sensor.EnterK0Mode();
            Thread.Sleep(3000);
            SensorMemory memory = new SensorMemory();
            try
            {
                // If any of the six loads throws, one error message is reported for all of them,
                // and control jumps to fail before anything is written to the sensor.
                memory.loadFileIntoMemory(string.Format("{0}VFPD.csv", path), 0x100);
                memory.loadFileIntoMemory(string.Format("{0}VFnormalise.CSV", path), 0x900);
                memory.loadFileIntoMemory(string.Format("{0}LinearisationTables.CSV", path), 0xB00);
                memory.loadFileIntoMemory(string.Format("{0}VFLinTable.csv", path), 0x3100);
                memory.loadFileIntoMemory(string.Format("{0}AdaptiveFilter.csv", path), 0x3300);
                memory.loadFileIntoMemory(string.Format("{0}ZeroCorrect.csv", path), 0x3500);

            }
            catch
            {
                OnUploadInformation("Error loading files\r\n");
                goto fail;
            }
            MemoryLocation[] usedLocs = memory.getUsedLocations();

            List<MemoryLocation> currentGroup = new List<MemoryLocation>();
            MemoryLocation lastLocation = null;
            List<MemoryLocation[]> sequentiallyGroupedLocations = new List<MemoryLocation[]>();
            List<MemoryLocation> nonGroupedLocations = new List<MemoryLocation>();
            // A run grows only while each address is exactly one above the previous, so grouping
            // follows the order getUsedLocations returns. For example, 256, 257, 258 and then 300
            // closes a group of three and opens a run at 300. If only 301 follows, the run 300,
            // 301 ends with two entries and both become single writes.
            foreach (MemoryLocation location in usedLocs)
            {
                if (currentGroup.Count == 0)//first element
                {
                    currentGroup.Add(location); //add elmement;
                }
                else if (lastLocation.address == (location.address - 1) && currentGroup.Count < 63)//if sequential data and group lenght less then group max
                {
                    currentGroup.Add(location); //add element to curent group
                }
                else if (lastLocation.address == (location.address - 1))//if sequential data and group is full
                {
                    currentGroup.Add(location); //add element to curent group
                    // The 64th entry is added before the run is closed, so no group exceeds 64
                    // entries. The cleared list sends the next location into the first-element
                    // branch even when it is consecutive.
                    sequentiallyGroupedLocations.Add(currentGroup.ToArray());//move current group out and start new one
                    currentGroup.Clear();
                }
                else //if not sequential data
                {
                    // A group needs at least three entries, because the W 1, W 2, W 3 sequence
                    // below uses a distinct first, middle and last byte.
                    if (currentGroup.Count > 2)
                    {
                        sequentiallyGroupedLocations.Add(currentGroup.ToArray());
                    }
                    else
                    {
                        foreach (MemoryLocation un in currentGroup)
                        {
                            nonGroupedLocations.Add(un);
                        }
                    }
                    currentGroup.Clear();
                    currentGroup.Add(location);
                }
                lastLocation = location;

            }
            // The loop closes a run only at a gap or at the 64 cap, so the last run is settled
            // here by the same three-or-more rule.
            if (currentGroup.Count > 0)
            {
                if (currentGroup.Count > 2)
                {
                    sequentiallyGroupedLocations.Add(currentGroup.ToArray());
                }
                else
                {
                    foreach (MemoryLocation un in currentGroup)
                    {
                        nonGroupedLocations.Add(un);
                    }
                }
            }
            // Locationcount is the divisor for every percentage. The four limit and alarm bytes
            // added below make it at least 4, so it is never zero.
            int Locationcount = 0;
            int CurrentCount = 0;
            foreach (MemoryLocation[] sg in sequentiallyGroupedLocations)
            {
                Locationcount += sg.Length;
            }
            Locationcount += nonGroupedLocations.Count;

            // For example, an alarm of 1000 (0x03E8) gives a high byte of 3 and a low byte of 232.
            byte alarmlowbyte = (byte)(alarm & 0x00FF);
            byte alarmhighbyte = (byte)((alarm & 0xFF00) / 0x100);
            byte limitlowbyte = (byte)(limit & 0x00FF);
            byte limithighbyte = (byte)((limit & 0xFF00) / 0x100);
            // Appended after the loose table bytes, these four go out in the single-write loop,
            // before any group.
            nonGroupedLocations.Add(new MemoryLocation((ushort)AL_EEPROM.EEP_CO2_READING_LIMITHI, limithighbyte));
            nonGroupedLocations.Add(new MemoryLocation((ushort)AL_EEPROM.EEP_CO2_READING_LIMITLO, limitlowbyte));
            nonGroupedLocations.Add(new MemoryLocation((ushort)AL_EEPROM.EEP_CO2_READING_ALARMVALHI, alarmhighbyte));
            nonGroupedLocations.Add(new MemoryLocation((ushort)AL_EEPROM.EEP_CO2_READING_ALARMVALLO, alarmlowbyte));
            Locationcount += 4;
            DateTime programstarttime = DateTime.Now;
            try
            {
                foreach (MemoryLocation nonGroupedLocation in nonGroupedLocations)
                {
                    // A single write sends data and then address, in decimal. The sensor must echo
                    // address and data, each padded to five digits, so writing 12 to address 256
                    // expects a space, W 00256 00012, then CR LF. Any other reply throws, and the
                    // catch passes control to fail.
                    string command = string.Format("W 0 {0} {1}\r\n", nonGroupedLocation.data.ToString(), nonGroupedLocation.address.ToString());
                    string expectedResponse = string.Format(" W {0:00000} {1:00000}\r\n", nonGroupedLocation.address, nonGroupedLocation.data);
                    string response = sensor.SendStringGetResponse(command, expectedResponse, 3);
                    if (response != expectedResponse)
                    {
                        throw new IncorrectSensorResponseException(string.Format("Expected: {0}\nResponse: {1}", expectedResponse, response));
                    }
                    // Integer percentages are taken before this byte is counted, so the first
                    // write reports 0.
                    ProgressChangedEventArgs progress = new ProgressChangedEventArgs(100 * CurrentCount / Locationcount, null);
                    this.ReportProgress(progress);
                    progress = new ProgressChangedEventArgs(100 * CurrentCount / Locationcount, null);
                    this.ReportProgress(progress);
                    CurrentCount++;
                }
                {
                    // W 1 sends a group's first byte with its address, each W 2 sends the next
                    // byte without one, and W 3 sends the last byte with its address. W 1 and W 2
                    // expect the reply 1; W 3 expects the padded echo of a single write. A group
                    // of three becomes W 1, one W 2, W 3.
                    List<CommandWithResponse> commandQueue = new List<CommandWithResponse>();

                    foreach (MemoryLocation[] sequentialimports in sequentiallyGroupedLocations)
                    {

                        // lastAddress is the index of the final entry, not a memory address;
                        // middle bytes are indices 1 through lastAddress - 1.
                        int lastAddress = sequentialimports.Length - 1;
                        string command = string.Format("W 1 {0} {1}\r\n", sequentialimports[0].data.ToString(), sequentialimports[0].address.ToString());
                        string response = string.Format("1\r\n", sequentialimports[0].address, sequentialimports[0].data);
                        commandQueue.Add(new CommandWithResponse(command, response, TimeSpan.FromMilliseconds(1)));
                        for (int counter = 1; counter <= (lastAddress - 1); counter++)
                        {
                            command = string.Format("W 2 {0}\r\n", sequentialimports[counter].data.ToString());
                            response = string.Format("1\r\n");
                            commandQueue.Add(new CommandWithResponse(command, response, TimeSpan.FromMilliseconds(10)));
                        }
                        command = string.Format("W 3 {0} {1}\r\n", sequentialimports[lastAddress].data.ToString(), sequentialimports[lastAddress].address.ToString());
                        response = string.Format(" W {0:00000} {1:00000}\r\n", sequentialimports[lastAddress].address, sequentialimports[lastAddress].data);
                        commandQueue.Add(new CommandWithResponse(command, response, TimeSpan.FromMilliseconds(100)));
                        // These reports happen while the queue is being built, before any of it is
                        // sent. Progress during the transfer arrives through
                        // onBulkProgressHandler.
                        ProgressChangedEventArgs progress = new ProgressChangedEventArgs(100 * CurrentCount / Locationcount, null);
                        this.ReportProgress(progress);
                        CurrentCount += sequentialimports.Count();
                    }
                    {
                        ProgressChangedEventHandler onBulkProgressHandler = delegate(ProgressChangedEventArgs e)
                        {
                            ProgressChangedEventArgs progress = new ProgressChangedEventArgs(e.ProgressPercentage, null);
                            this.ReportProgress(progress);
                        };
                        // All groups go out in this one call, and only after every single write
                        // has been confirmed.
                        sensor.sendBulkTransfer(commandQueue, onBulkProgressHandler);
                        {
                            ProgressChangedEventArgs progress = new ProgressChangedEventArgs(100, null);
                            this.ReportProgress(progress);
                            {
                                // Timing starts just before the first write, so file loading and
                                // the three-second pause after EnterK0Mode are not counted.
                                TimeSpan timeTaken = DateTime.Now - programstarttime;
                                result.timeTaken = timeTaken;
                                result.passFail = PassFail.Pass;
                                OnUploadInformation(string.Format("AL12 Uploader\r\n"));
                                OnUploadInformation(string.Format("Finished Uploading\r\n"));
                                productionLog.Add("Upload Passed");
                                // The log, holding the start line and Upload Passed, is appended
                                // to SensorInformation.csv in the sensor's folder only on a pass.
                                File.AppendAllLines(path + "SensorInformation.csv", productionLog);
                                OnUploadInformation(string.Format("{0} : Pass\r\n", sensorSerialNumber));
                                OnUploadInformation(string.Format("Time Taken: {0}", timeTaken.ToString("c")));
                                return result;
                            }
                        }
                    }
                }
            }
            catch (IncorrectSensorResponseException)
            {

            }
        // Reached by the goto after a load error, or by falling through after a wrong single-write
        // echo. timeTaken is left unchanged here.
        fail:

            {
                result.passFail = PassFail.Fail;
                OnUploadInformation(string.Format("AL12 Uploader\r\n"));
                OnUploadInformation(string.Format("{0} : Fail\r\n", sensorSerialNumber));
                return result;
            }
        }
    }

}
