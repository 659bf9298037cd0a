/*
 * Uploads a sensor's calibration tables into its memory and confirms every command as it is sent.
 * doUpload loads seven CSV tables from the sensor's folder on a network share into a SensorMemory
 * image. It splits the used locations into loose bytes and runs of consecutive addresses, and adds
 * the four limit and alarm bytes at CA_EEPROM addresses. Loose bytes go first, then each run as W
 * 1, W 2 and W 3 commands, each reply checked on arrival. A wrong reply, an exception or a failed
 * serial-number read ends at the error label with Fail; a pass switches the sensor to K1 mode.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Linq;

namespace BribeRix
{
    class CA15UploaderW123 : ICalibrationFileUploader
    {
        private ISensor sensor;

        public event ProgressChangedEventHandler ProgressChanged;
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

        public event InformationEventHandler UploadInformation;
        public ushort limit { get; set; }
        public ushort alarm { get; set; }
        /// <summary>
        /// Created once with the instance, so every call overwrites and returns this same object.
        /// </summary>
        private UploadResult result = new UploadResult();

        public CA15UploaderW123(ISensor sensor, ushort limit, ushort alarm)
        {
            this.sensor = sensor;
            this.limit = limit;
            this.alarm = alarm;
            
        }

        private void OnUploadInformation(string data)
        {
            if (UploadInformation != null)
                UploadInformation(this, data);
        }

        /// <summary>
        /// There are three ways to reach error: a failed serial read, any mismatched reply, and
        /// falling through after the catch logs an exception. Only a full pass returns Pass.
        /// </summary>
        public UploadResult doUpload()
        {

            uint sensorSerialNumber = 0;

            try
            {
                // A failed read jumps straight to error, so the failure message shows serial
                // number 0.
                sensorSerialNumber = sensor.getSerialNumber();
            }
            catch
            {
                goto error;
            }

          

            try
            {

                List<string> productionLog = new List<string>();
                OnUploadInformation(string.Format("Serial Number:{0}\r\n", sensorSerialNumber));

                OnUploadInformation(string.Format("CA15 Uploader\r\n"));

                
                productionLog.Add(string.Format("{0} CA15 Calibration File Uploader\r\n", DateTime.Now));

                
                // The folder is one per sensor on the share, named D plus the decimal serial
                // number; file names are appended below.
                string path = string.Format(@"\\fileserver.example\Production_Data\Production Data\Calibration Folders\D{0}\", sensorSerialNumber);
                sensor.EnterK0Mode();
                Thread.Sleep(3000);
                SensorMemory memory = new SensorMemory();

                // The seven tables include Thermistor.csv at 0x2F00. A load exception is caught
                // below and ends at error before any write.
                memory.loadFileIntoMemory(string.Format("{0}VFPD.csv", path), 0x100);
                memory.loadFileIntoMemory(string.Format("{0}VFnormalise.CSV", path), 0x900);
                memory.loadFileIntoMemory(string.Format("{0}LinearisationTables.CSV", path), 0xB00);
                memory.loadFileIntoMemory(string.Format("{0}Thermistor.csv", path), 0x2F00);
                memory.loadFileIntoMemory(string.Format("{0}VFLinTable.csv", path), 0x3100);
                memory.loadFileIntoMemory(string.Format("{0}AdaptiveFilter.csv", path), 0x3300);
                memory.loadFileIntoMemory(string.Format("{0}ZeroCorrect.csv", path), 0x3500);

                MemoryLocation[] usedLocs = memory.getUsedLocations();

                List<MemoryLocation> currentGroup = new List<MemoryLocation>();
                MemoryLocation lastLocation = null;
                List<MemoryLocation[]> sequentiallyGroupedLocations = new List<MemoryLocation[]>();
                List<MemoryLocation> nonGroupedLocations = new List<MemoryLocation>();
                // Runs of consecutive addresses grow to at most 64 entries. A run broken by a gap
                // becomes a group only with three or more entries, otherwise its one or two
                // locations become single writes. For example, 256, 257, 258, 300 gives a group of
                // three, with 300 starting a new run.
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
                        sequentiallyGroupedLocations.Add(currentGroup.ToArray());//move current group out and start new one
                        currentGroup.Clear();
                    }
                    else //if not sequential data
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
                        currentGroup.Clear();
                        currentGroup.Add(location);
                    }
                    lastLocation = location;

                }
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
                int Locationcount = 0;
                int CurrentCount = 0;
                foreach (MemoryLocation[] sg in sequentiallyGroupedLocations)
                {
                    Locationcount += sg.Length;
                }
                Locationcount += nonGroupedLocations.Count;

                // For example, a limit of 5000 (0x1388) gives a high byte of 19 (0x13) and a low
                // byte of 136 (0x88).
                byte alarmlowbyte = (byte)(alarm & 0x00FF);
                byte alarmhighbyte = (byte)((alarm & 0xFF00) / 0x100);
                byte limitlowbyte = (byte)(limit & 0x00FF);
                byte limithighbyte = (byte)((limit & 0xFF00) / 0x100);
                nonGroupedLocations.Add(new MemoryLocation((ushort)CA_EEPROM.USET_CO2_READING_LIMITHI, limithighbyte));
                nonGroupedLocations.Add(new MemoryLocation((ushort)CA_EEPROM.USET_CO2_READING_LIMITLO, limitlowbyte));
                nonGroupedLocations.Add(new MemoryLocation((ushort)CA_EEPROM.USET_CO2_READING_ALARMVALHI, alarmhighbyte));
                nonGroupedLocations.Add(new MemoryLocation((ushort)CA_EEPROM.USET_CO2_READING_ALARMVALLO, alarmlowbyte));
                Locationcount += 4;
                DateTime programstarttime = DateTime.Now;

                foreach (MemoryLocation nonGroupedLocation in nonGroupedLocations)
                {
                    // Data and then address are sent in decimal. The echo must carry the address
                    // and data padded to five digits, and any other reply abandons the upload at
                    // error.
                    string command = string.Format("W 0 {0} {1}\r\n", nonGroupedLocation.data.ToString(), nonGroupedLocation.address.ToString());
                    string expectedResponse = string.Format(" W {0:00000} {1:00000}\r\n", nonGroupedLocation.address, nonGroupedLocation.data);
                    string response = sensor.SendStringGetResponse(command, expectedResponse,3);
                    Thread.Sleep(100);
                    if (response != expectedResponse)
                    {

                        goto error;
                    }
                    // Locationcount includes the four limit and alarm bytes, so it is never zero.
                    // The integer percentage uses the count before this byte, so the first write
                    // reports 0.
                    ProgressChangedEventArgs progress = new ProgressChangedEventArgs(100 * CurrentCount / Locationcount, null);
                    this.ReportProgress(progress);
                    progress = new ProgressChangedEventArgs(100 * CurrentCount / Locationcount, null);
                    this.ReportProgress(progress);
                    CurrentCount++;

                }
                // Unlike a queued transfer, each command in a group is sent and its reply checked
                // before the next. W 1 and each W 2 must return 1, and W 3 must return the padded
                // echo.
                foreach (MemoryLocation[] sequentialimports in sequentiallyGroupedLocations)
                { 
                    int lastAddress = sequentialimports.Length - 1;
                    string command = string.Format("W 1 {0} {1}\r\n", sequentialimports[0].data.ToString(), sequentialimports[0].address.ToString());
                    string response = string.Format("1\r\n", sequentialimports[0].address, sequentialimports[0].data);
                    if (sensor.SendStringGetResponse(command, response,3) != response)
                    {
                        goto error;
                    }
                    // Middle bytes are indices 1 through lastAddress - 1; lastAddress is the final
                    // index, not a memory address.
                    for (int counter = 1; counter <= (lastAddress - 1); counter++)
                    {
                        command = string.Format("W 2 {0}\r\n", sequentialimports[counter].data.ToString());
                        response = string.Format("1\r\n");
                        if (sensor.SendStringGetResponse(command, response,3) != response)
                        {
                            goto error;
                        }
                    }
                    command = string.Format("W 3 {0} {1}\r\n", sequentialimports[lastAddress].data.ToString(), sequentialimports[lastAddress].address.ToString());
                    response = string.Format(" W {0:00000} {1:00000}\r\n", sequentialimports[lastAddress].address, sequentialimports[lastAddress].data);
                    string responses = sensor.SendStringGetResponse(command, response,3);
                    Thread.Sleep(100);
                    if (responses != response)
                    {

                        goto error;
                    }
                    ProgressChangedEventArgs progress = new ProgressChangedEventArgs(100 * CurrentCount / Locationcount, null);
                    this.ReportProgress(progress);
                    CurrentCount += sequentialimports.Count();
                }
                {
                   
                    {
                        ProgressChangedEventArgs progress = new ProgressChangedEventArgs(100, null);
                        this.ReportProgress(progress);
                        // Timing starts just before the first write, so loading and the
                        // three-second pause after EnterK0Mode are not counted.
                        TimeSpan timeTaken = DateTime.Now - programstarttime;
                        result.timeTaken = timeTaken;
                        result.passFail = PassFail.Pass;
                        OnUploadInformation(string.Format("CA15 Uploader\r\n"));
                        OnUploadInformation(string.Format("Finished Uploading\r\n"));
                        productionLog.Add("Upload Passed");
                        // The log is appended to SensorInformation.csv in the sensor's share
                        // folder, and only on a pass.
                        File.AppendAllLines(path + "SensorInformation.csv", productionLog);
                        OnUploadInformation(string.Format("{0} : Pass\r\n", sensorSerialNumber));
                        OnUploadInformation(string.Format("Time Taken: {0}", timeTaken.ToString(@"hh\:mm\:ss")));
                        // K1 mode is entered only on a pass; the error path sends no mode command.
                        sensor.EnterK1Mode();
                        return result;
                    }
                }




            }
            catch (Exception e)
             {
                 // The message is logged and shown, then control falls through to error.
                 PELDERIXSystemLogging.logError(e.Message);
                 OnUploadInformation(e.Message);
             }
        error:
            {
                result.passFail = PassFail.Fail;
                OnUploadInformation(string.Format("CA15 Uploader\r\n"));
                OnUploadInformation(string.Format("{0} : Fail\r\n", sensorSerialNumber));
                return result;
            }
        }
    }
}
