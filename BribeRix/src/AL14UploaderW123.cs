/*
 * Uploads a sensor's calibration tables in 0x200-address chunks, skipping chunks whose checksum
 * already matches, then checks every chunk again. doUpload picks the per-serial folder, falling
 * back to a network share when the local one is missing. It writes 1 to sensor address 15, then
 * loads six CSV tables into an erased SensorMemory image while tracking the highest address
 * returned. Each chunk is split into single writes and consecutive runs and sent with up to two
 * retries. compareChecksum, which EEPROMWriteCheck uses, compares the image's checksum for a range
 * with the sensor's. Each return is preceded by writing 0 to address 15.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Linq;

namespace BribeRix
{
    class AL14UploaderW123 : ICalibrationFileUploader
    {
        private ISensor sensor;
        private UploadResult result;
        public ushort limit { get; set; }
        public ushort alarm { get; set; }

        public event InformationEventHandler UploadInformation;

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

        /// <summary>
        /// result is created once here, so every doUpload call on this instance works on the same
        /// UploadResult.
        /// </summary>
        public AL14UploaderW123(ISensor sensor, ushort limit, ushort alarm)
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
        /// Four paths return Fail: a table-load error, a chunk still failing after two retries, a
        /// failed final check, and any exception reaching the outer catch. A failed serial-number
        /// read also reaches that catch, as the IncorrectSensorCommandException thrown inside the
        /// body.
        /// </summary>
        public UploadResult doUpload()
        {
            try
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

                OnUploadInformation(string.Format("AL14 Uploader\r\n"));
                productionLog.Add(string.Format("{0} AL14 Calibration File Uploader\r\n", DateTime.Now));
                string path = string.Format(@"D:\Production Data\Calibration Folders\D{0}\", sensorSerialNumber);
                // Only the directory's existence is tested, not its files. When it is missing, the
                // share host comes from the ProductionDataServer app setting, with a built-in host
                // used if the key is absent.
                if (Directory.Exists(path))
                {
                    OnUploadInformation(string.Format("Upload from {0}\r\n",path));
                }
                else
                {
                    OnUploadInformation(string.Format("Could not find {0}\r\n", path));
                    OnUploadInformation(string.Format("Using fileserver.example copy\r\n"));
                    path = string.Format(@"\\{1}\Production_Data\Production Data\Calibration Folders\D{0}\", sensorSerialNumber, System.Configuration.ConfigurationManager.AppSettings["ProductionDataServer"] ?? "10.10.1.201");
                }
                sensor.EnterK0Mode();
                OnUploadInformation(string.Format("Keeping Sensor Awake In K 0 Mode\r\n"));
                // In the single-write form W 0 data address, this writes 1 to address 15. Every
                // return path later writes 0 there.
                sensor.SendStringGetResponse("W 0 1 15\r\n");
                Thread.Sleep(500);
                SensorMemory memory = new SensorMemory();
                // Erasing first means the image holds only these six tables. Their highest
                // returned address then bounds both the chunk loop and the final check.
                memory.erasememory();
                string[] fileNames = new string[6];
                UInt16[] startAddresses = new UInt16[6];
                fileNames[0] = "VFPD.csv";
                fileNames[1] = "VFnormalise.CSV";
                fileNames[2] = "LinearisationTables.CSV";
                fileNames[3] = "VFLinTable.csv";
                fileNames[4] = "AdaptiveFilter.csv";
                fileNames[5] = "ZeroCorrect.csv";
                startAddresses[0] = 0x100;
                startAddresses[1] = 0x900;
                startAddresses[2] = 0xB00;
                startAddresses[3] = 0x3100;
                startAddresses[4] = 0x3300;
                startAddresses[5] = 0x3500;
                UInt16 maxefileaddress = 0;
                DateTime programstarttime = DateTime.Now;

                try
                {
                    for (int o = 0; o < 6; o++)
                    {
                        // Whatever each load returns is kept if it is larger than any earlier
                        // value, so maxefileaddress ends as the greatest of the six.
                        UInt16 endaddressCal = memory.loadFileIntoMemoryMapwithEndAdress(path + fileNames[o], startAddresses[o]);
                        if (endaddressCal > maxefileaddress)
                            maxefileaddress = endaddressCal;
                        OnUploadInformation(string.Format("Loading {0}\r\n",fileNames[o]));
                    }
                    
                }
                catch
                {
                    // A load error returns Fail directly, with no retry, after writing 0 back to
                    // address 15.
                    OnUploadInformation(string.Format("Returning Sensor To Sleep In K 0 Mode\r\n"));
                    sensor.SendStringGetResponse("W 0 0 15\r\n");
                    
                    OnUploadInformation("Error finding calibration files\r\n");
                    result.passFail = PassFail.Fail;
                    OnUploadInformation(string.Format("AL14 Uploader\r\n"));
                    OnUploadInformation(string.Format("{0} : Fail - check connection\r\n", sensorSerialNumber));
                    return result;
                }
                // Chunks are 0x200 addresses wide, counted from the first base, 0x100. With
                // maxefileaddress 0x3600, (0x3600 - 0x100) / 0x200 truncates to 26. The loop
                // therefore runs 27 times, and the last chunk starts at 0x3500 with its upper
                // bound clamped from 0x3700 to 0x3600.
                ushort defaultupload = 0x200;
                int chunks = ((maxefileaddress - startAddresses[0]) / defaultupload);
                for (int loop = 0; loop <= chunks; loop++)
                {
                    // retries restarts at zero for every chunk, so each chunk gets one attempt
                    // plus up to two retries.
                    int retries = 0;
                    OnUploadInformation(string.Format("Uploading chunk {0} of {1}\r\n", loop + 1, chunks + 1));
                    // The upload phase covers progress 0 to 90, computed in float arithmetic; for
                    // example, loop 13 of 26 chunks reports 45. The final check then reports 90,
                    // and a pass reports 100.
                    int progpercent = (int)(90.0f * ((float)loop / chunks));
                    if (progpercent > 100)
                        progpercent = 100;
                    ProgressChangedEventArgs progress = new ProgressChangedEventArgs(progpercent, null);
                    this.ReportProgress(progress);
                    // A chunk's upper bound equals the next chunk's lower bound. The checksum
                    // query in the skip test below runs outside the retry block, so an exception
                    // from it ends the upload through the outer catch.
                    UInt16 lower = (ushort)(startAddresses[0] + loop * defaultupload);
                    UInt16 upper = (ushort)(lower + defaultupload);
                    if (upper > maxefileaddress)
                        upper = maxefileaddress;

                    // Chunks already matching the sensor are skipped, which makes a rerun after a
                    // partial failure cheaper. Chunk 0 is always written, as it carries the limit
                    // and alarm.
                    if (loop == 0 || compareChecksum(memory, lower, upper) == false)
                    {

                        // Only the image's locations between lower and upper are written for this
                        // chunk. Runs of three to 64 consecutive addresses become group writes,
                        // and shorter runs become single writes.
                        MemoryLocation[] usedLocs = memory.getMemoryinRange(lower, upper);
                        List<MemoryLocation> currentGroup = new List<MemoryLocation>();
                        MemoryLocation lastLocation = null;
                        List<MemoryLocation[]> sequentiallyGroupedLocations = new List<MemoryLocation[]>();
                        List<MemoryLocation> nonGroupedLocations = new List<MemoryLocation>();
                        // Each address must be one above the previous for a run to grow. For
                        // example, 0x100 through 0x13F fills one run of 64, which is closed at
                        // once. A later isolated pair, such as 0x200 and 0x201, becomes two single
                        // writes.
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
                                // A group needs at least three entries so that the W 1, W 2, W 3
                                // sequence has a first, a middle and a last byte.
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
                        // The loop closes a run only at a gap or at the 64 cap, so the final open
                        // run is settled here.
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
                        // The limit and alarm bytes go only with chunk 0; they lie below the first
                        // base address and so are outside every checksum.
                        if (loop == 0)
                        {
                            byte alarmlowbyte = (byte)(alarm & 0x00FF);
                            byte alarmhighbyte = (byte)((alarm & 0xFF00) / 0x100);
                            byte limitlowbyte = (byte)(limit & 0x00FF);
                            byte limithighbyte = (byte)((limit & 0xFF00) / 0x100);
                            nonGroupedLocations.Add(new MemoryLocation((ushort)AL_EEPROM.EEP_CO2_READING_LIMITHI, limithighbyte));
                            nonGroupedLocations.Add(new MemoryLocation((ushort)AL_EEPROM.EEP_CO2_READING_LIMITLO, limitlowbyte));
                            nonGroupedLocations.Add(new MemoryLocation((ushort)AL_EEPROM.EEP_CO2_READING_ALARMVALHI, alarmhighbyte));
                            nonGroupedLocations.Add(new MemoryLocation((ushort)AL_EEPROM.EEP_CO2_READING_ALARMVALLO, alarmlowbyte));
                            Locationcount += 4;
                        }


                        // Every pass through this loop resends the whole chunk, single writes
                        // first and then the group queue. break is reached only after
                        // sendBulkTransfer returns. A wrong echo or any other exception goes to
                        // the catch, and the next pass repeats the same lists.
                        while (true)
                        {
                            try
                            {
                                foreach (MemoryLocation nonGroupedLocation in nonGroupedLocations)
                                {
                                    // Data and then address are sent in decimal. The echo pads
                                    // both to five digits, so writing 12 to address 256 expects a
                                    // space, W 00256 00012, then CR LF.
                                    string command = string.Format("W 0 {0} {1}\r\n", nonGroupedLocation.data.ToString(), nonGroupedLocation.address.ToString());
                                    string expectedResponse = string.Format(" W {0:00000} {1:00000}\r\n", nonGroupedLocation.address, nonGroupedLocation.data);
                                    string response = sensor.SendStringGetResponse(command, expectedResponse, 3);
                                    // A 100 ms pause follows every single-write reply, before the
                                    // echo is checked.
                                    Thread.Sleep(100);
                                    if (response != expectedResponse)
                                    {
                                        throw new IncorrectSensorResponseException(string.Format("Expected: {0}\nResponse: {1}", expectedResponse, response));
                                    }

                                    CurrentCount++;

                                }
                                {
                                    // The queue is rebuilt on each attempt. W 1 sends the first
                                    // byte with its address, W 2 each middle byte, and W 3 the
                                    // last byte with its address. W 1 and W 2 expect 1, and W 3
                                    // expects the padded echo.
                                    List<CommandWithResponse> commandQueue = new List<CommandWithResponse>();

                                    foreach (MemoryLocation[] sequentialimports in sequentiallyGroupedLocations)
                                    {

                                        int lastAddress = sequentialimports.Length - 1;
                                        string command = string.Format("W 1 {0} {1}\r\n", sequentialimports[0].data.ToString(), sequentialimports[0].address.ToString());
                                        string response = string.Format("1\r\n", sequentialimports[0].address, sequentialimports[0].data);
                                        commandQueue.Add(new CommandWithResponse(command, response, TimeSpan.FromMilliseconds(1)));
                                        for (int counter = 1; counter <= (lastAddress - 1); counter++)
                                        {
                                            command = string.Format("W 2 {0}\r\n", sequentialimports[counter].data.ToString());
                                            response = string.Format("1\r\n");
                                            commandQueue.Add(new CommandWithResponse(command, response, TimeSpan.FromMilliseconds(1)));
                                        }
                                        command = string.Format("W 3 {0} {1}\r\n", sequentialimports[lastAddress].data.ToString(), sequentialimports[lastAddress].address.ToString());
                                        response = string.Format(" W {0:00000} {1:00000}\r\n", sequentialimports[lastAddress].address, sequentialimports[lastAddress].data);
                                        commandQueue.Add(new CommandWithResponse(command, response, TimeSpan.FromMilliseconds(100)));
                                        CurrentCount += sequentialimports.Count();
                                    }
                                    ProgressChangedEventHandler onBulkProgressHandler = delegate(ProgressChangedEventArgs e)
                                    {
                                        progress = new ProgressChangedEventArgs(e.ProgressPercentage, null);
                                    };
                                    // All of this chunk's groups go out in one call; an exception
                                    // from it counts as a failed attempt.
                                    sensor.sendBulkTransfer(commandQueue, onBulkProgressHandler);
                                }
                                break;
                            }
                            catch
                            {
                                // Up to two retries are allowed. Before each retry the sensor is
                                // sent C 0 20000, which has the form of the checksum command that
                                // compareChecksum builds. The third failure writes 0 to address 15
                                // and returns Fail.
                                if (retries < 2)
                                {

                                    retries++;
                                    OnUploadInformation(string.Format("Failed - retry {0}\r\n", retries));
                                    sensor.SendStringGetResponse("C 0 20000\r\n");
                                    progpercent = 90 * (loop / chunks);
                                    if (progpercent > 100)
                                        progpercent = 100;
                                    progress = new ProgressChangedEventArgs(progpercent, null);
                                }
                                else
                                {
                                    OnUploadInformation(string.Format("Returning Sensor To Sleep In K 0 Mode\r\n"));
                                    sensor.SendStringGetResponse("W 0 0 15\r\n");

                                    OnUploadInformation("Error writing to sensor\r\n");
                                    result.passFail = PassFail.Fail;
                                    OnUploadInformation(string.Format("AL14 Uploader\r\n"));
                                    OnUploadInformation(string.Format("{0} : Fail\r\n", sensorSerialNumber));
                                    return result;
                                }
                            }
                        }
                    }
                }

                // Once every chunk has been written or skipped, all chunks are compared again over
                // the same 0x200 ranges.
                ProgressChangedEventArgs progressa = new ProgressChangedEventArgs(90, null);
                ReportProgress(progressa);
                OnUploadInformation(string.Format("Checking checksum\r\n"));
                if (EEPROMWriteCheck(memory, startAddresses[0], maxefileaddress, defaultupload) != true)
                {
                    OnUploadInformation(string.Format("Returning Sensor To Sleep In K 0 Mode\r\n"));
                    sensor.SendStringGetResponse("W 0 0 15\r\n");

                    OnUploadInformation("Failed final checksum\r\n");
                    result.passFail = PassFail.Fail;
                    OnUploadInformation(string.Format("AL14 Uploader\r\n"));
                    OnUploadInformation(string.Format("{0} : Fail\r\n", sensorSerialNumber));
                    return result;
                }

                progressa = new ProgressChangedEventArgs(100, null);
                ReportProgress(progressa);
                TimeSpan timeTaken = DateTime.Now - programstarttime;
                // The time is added rather than assigned, so the shared result sums the durations
                // of every passing call on this instance.
                result.timeTaken += timeTaken;
                result.passFail = PassFail.Pass;
                sensor.SendStringGetResponse("W 0 0 15\r\n");
                OnUploadInformation(string.Format("AL14 Uploader\r\n"));
                OnUploadInformation(string.Format("Finished Uploading\r\n"));
                productionLog.Add("Upload Passed");
                // The log is appended to SensorInformation.csv only on a pass, in whichever folder
                // was chosen above, local or share.
                File.AppendAllLines(path + "SensorInformation.csv", productionLog);
                OnUploadInformation(string.Format("{0} : Pass\r\n", sensorSerialNumber));
                OnUploadInformation(string.Format("Time Taken: {0}", result.timeTaken.ToString(@"hh\:mm\:ss")));
                return result;
            }
            catch (Exception ex)
            {
                // This catch is reached from anywhere in the body, including before K0 mode is
                // entered, and it still writes 0 to address 15.
                OnUploadInformation(string.Format("Returning Sensor To Sleep In K 0 Mode\r\n"));
                sensor.SendStringGetResponse("W 0 0 15\r\n");

                result.passFail = PassFail.Fail;
                OnUploadInformation(string.Format("AL14 Uploader\r\n"));
                OnUploadInformation(string.Format("Failed\r\n {0}", ex.Message));
                return result;
            }
        }

        /// <summary>
        /// Uses the same boundaries as the chunk loop in doUpload: steps of checksize from
        /// lowestaddress, with the last upper bound clamped to highestaddress. It does not stop at
        /// the first mismatch, so every range is queried, and it returns false if any range fails.
        /// </summary>
        private Boolean EEPROMWriteCheck(SensorMemory memory, UInt16 lowestaddress, UInt16 highestaddress, UInt16 checksize)
        {
            Boolean fileuploadpass = true;
            int k = ((highestaddress - lowestaddress) / checksize);
            for (int loopb = 0; loopb <= k; loopb++)
            {
                UInt16 lowerb = (ushort)(lowestaddress + loopb * checksize);
                UInt16 upperb = (ushort)(lowerb + checksize);
                if (upperb > highestaddress)
                    upperb = highestaddress;
                if (compareChecksum(memory, lowerb, upperb) == false)
                {
                    fileuploadpass = false;
                }
            }
            return fileuploadpass;
        }

        /// <summary>
        /// Sends C lower upper in decimal and takes the first match of optional minus signs
        /// followed by digits from the reply. The local uint is cast to int, which wraps values
        /// above 2147483647 to negatives, so a signed reply can match. A reply with no digits makes
        /// int.Parse throw.
        /// </summary>
        private Boolean compareChecksum(SensorMemory memory, UInt16 loweraddress, UInt16 upperaddress)
        {
            uint localcrc = memory.getChecksum(loweraddress, upperaddress);
            string command = string.Format("C {0} {1}\r\n", loweraddress, upperaddress);
            return (int.Parse(Regex.Match(sensor.SendStringGetResponse(command), @"(-*)\d+").ToString()) == (int)localcrc);
        }
    }
}
