using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.ComponentModel;
using System.Threading;
using System.IO;
using BribeRix;

namespace BribeRix
{
    /// <summary>
    /// Represents the connection to and actions against a Cozir CO2 sensor
    /// </summary>
    public class Sensor : ISensor, INotifyPropertyChanged
    {
        #region private and protected member variables
        /// <summary>
        /// Backing store for <see cref="serialNumber"/>
        /// </summary>
        private uint _serialNumber;

        /// <summary>
        /// Backing store for <see cref="parameter"/>, defines all the important characteristics for a particular sensor session
        /// </summary>
        private SensorParameter _parameter;

        /// <summary>
        /// Defines delegate for method that sends/receives a bulk transfer
        /// </summary>
        public delegate void bulkTransferHandler(object sender, IEnumerable<CommandWithResponse> commands, ProgressChangedEventHandler progressChanged);

        /// <summary>
        /// Defines the handler for the async that sends a bulk transfer
        /// </summary>
        public bulkTransferHandler bulkTransfer;

        /// <summary>
        /// Represents the Cozir Message that is waiting for an answer
        /// We allow only one message at a time
        /// </summary>
        private SensorMessage _outstandingMessage;

        /// <summary>
        /// Anchors the user defined setPin delegate
        /// </summary>
        private setPinDelegate _setPinDelegate;

        /// <summary>
        /// Anchors the optional user defined power delegate
        /// </summary>
        private setPowerDelegate _setPowerDelegate;

        /// <summary>
        /// Represents the current activity the sensor is undertaking
        /// </summary>
        private sensorActivity _sensorActivity;
        #endregion

        #region private variables for sensor messages
        /// <summary>
        /// Backing store for <see cref="DUnfiltered"/>
        /// </summary>
        private UInt16 _DUnfiltered;

        /// <summary>
        /// Backing store for <see cref="OUnfiltered"/>
        /// </summary>
        private UInt16 _OUnfiltered;

        /// <summary>
        /// Backing store for <see cref="VUnfiltered"/>
        /// </summary>
        private UInt16 _VUnfiltered;

        /// <summary>
        /// Backing store for <see cref="ZUnfiltered"/>
        /// </summary>
        private UInt16 _ZUnfiltered;

        /// <summary>
        /// Backing store for <see cref="DFiltered"/>
        /// </summary>
        private UInt16 _DFiltered;

        /// <summary>
        /// Backing store for <see cref="OFiltered"/>
        /// </summary>
        private UInt16 _OFiltered;

        /// <summary>
        /// Backing store for <see cref="VFiltered"/>
        /// </summary>
        private UInt16 _VFiltered;

        float _Temperature;

        float _Humidity;

        float _Voltage;
        #endregion

        #region public variables and properties for sensor messages
        ushort _ZFiltered;

        /// <summary>
        /// Defines the serial number of the Sensor
        /// </summary>
        public uint serialNumber
        {
            get { return _serialNumber; }
            // Raised on every parsed B line, even when the number is unchanged.
            private set { _serialNumber = value; OnPropertyChanged("serialNumber"); }
        }

        /// <summary>
        /// Convenience property that defines all the important characteristics for a particular sensor session
        /// </summary>
        public SensorParameter parameter
        {
            get { return _parameter; }
        }

        /// <summary>
        /// Defines the activity the sensor is undertaking
        /// </summary>
        public sensorActivity SensorActivity
        {
            get { return _sensorActivity; }
            private set { _sensorActivity = value; OnPropertyChanged("SensorActivity"); }
        }
        #endregion

        /// <summary>
        /// Creates a sensor in logging mode
        /// </summary>
        public Sensor()
        {
            SensorActivity = sensorActivity.SENSORACTIVITY_LOGGING;
            _parameter = new SensorParameter(this);
        }

        #region setPin
        /// <summary>
        /// Exposes an event that the implementing program can subscribe to. 
        /// This event will be fired when a command is sent to the sensor.
        /// </summary>
        public event MessageTransferEventHandler MessageSending;
        /// <summary>
        /// Exposes an event that the implementing program can subscribe to. 
        /// This event will be fired when <see cref="Receive"/> is called by an event handler to 
        ///  handle a data receipt event on the comm port.
        /// </summary>
        public event MessageTransferEventHandler MessageReceived;

        /// <summary>
        /// Sets a pin on the sensor using the user defined setPin delegate
        /// </summary>
        /// <param name="pin">The pin to set</param>
        /// <param name="state">The state to put the pin in</param>
        public void setPin(SensorPin pin, SensorPinState state)
        {
            // Same local-copy pattern as OnPropertyChanged, so a delegate replaced concurrently is
            // either fully used or not used.
            setPinDelegate handler = _setPinDelegate;
            if (handler != null)
            {
                handler(this, pin, state);
                return;
            }
            throw new Exception("You need to pass in a delegate using \"setPinDelegate\" before calling this");
        }

        /// <summary>
        /// Stores the user defined delegate used by <see cref="setPin"/>
        /// </summary>
        /// <param name="setPinDelegate">The delegate that sets the pins</param>
        public void setPinDelegate(setPinDelegate setPinDelegate)
        {
            _setPinDelegate = setPinDelegate;
        }

        /// <summary>
        /// Stores the user defined delegate used by <see cref="setPower"/>
        /// </summary>
        /// <param name="PowerDelegate">The delegate that powers the sensor on/off</param>
        public void setPowerDelegate(setPowerDelegate PowerDelegate)
        {
            _setPowerDelegate = PowerDelegate;
        }

        /// <summary>
        /// Powers the sensor on or off using the user defined power delegate
        /// </summary>
        /// <param name="state">The power state to apply</param>
        public void setPower(SensorPowerState state)
        {
            setPowerDelegate handler = _setPowerDelegate;
            if (handler != null)
            {
                handler(this, state);
                return;
            }
            throw new Exception("You must hook up a power delegate if you want to power the sensor on/off");
        }
        #endregion

        /// <summary>
        /// Sends data to the sensor by raising <see cref="MessageSending"/>
        /// </summary>
        /// <param name="data">The data to send</param>
        public void Send(string data)
        {
            this.OnMessageSending(data);
        }

        //----------------------------------------------------------------------------
        #region Property management routines

        /// <summary>
        /// Raises the <see cref="INotifyPropertyChanged.PropertyChanged"/> for a specific property
        /// </summary>
        /// <param name="name">The name of the property that has been changed</param>
        protected void OnPropertyChanged(string name)
        {
            // Copying to a local keeps a subscriber removed on another thread from causing a null
            // call between the check and the invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion

        #region Bulk Transfer methods
        public void sendBulkTransfer(IEnumerable<CommandWithResponse> commands, ProgressChangedEventHandler progressChanged)
        {
            bulkTransferHandler handler = bulkTransfer;

            //Dont allow any message reads during the write
            SensorActivity = sensorActivity.SENSORACTIVITY_AUTOWRITE;
            try
            {
                //loop processing
                int count = commands.Count();
                int i = 0;

                // With a bulkTransfer delegate set, sending, verification and progress are all left to
                // it. The loop below runs only when none is set.
                if (handler != null)
                {
                    // Call the method synchronously.
                    handler(this, commands, progressChanged);
                }
                else
                {
                    //loop the sends
                    foreach (var command in commands)
                    {
                        //send the command, verify the response
                        if (SendStringGetResponse(command.CommandToSend) != command.ExpectedResponse)
                        {
                            // Any reply other than the exact expected response aborts the rest of the
                            // batch. A timeout's "" counts as a mismatch.
                            throw new Exception();
                        }
                        i++;
                        // Integer percentage after each command: with 3 commands it reports 33, 66 and
                        // 100. count is non-zero whenever this runs.
                        System.ComponentModel.ProgressChangedEventArgs progress = new System.ComponentModel.ProgressChangedEventArgs(100 * i / count, null);
                        progressChanged(progress);
                        // The pause follows every command, including the last.
                        Thread.Sleep(command.PauseTime);
                    }
                }
            }
            finally
            {
                //Back to msg reads, also after a failed command
                SensorActivity = sensorActivity.SENSORACTIVITY_LOGGING;
            }
        }
        #endregion

        #region GetDebugData region
        public event getDebugDataAsyncCompletedEventHandler getDebugDataAsyncCompleted;

        /// <summary>
        /// Asynchronous retrieval of debug data
        /// </summary>
        public void getDebugDataAsync()
        {
            try
            {
                debugGetterDelegate DebugGetterDelegate = new debugGetterDelegate(DebugGetterFactory.Create);
                DebugGetterDelegate.BeginInvoke(this, new AsyncCallback(debugGetterCallBack), DebugGetterDelegate);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the event when the debug data has been read
        /// </summary>
        /// <param name="result"></param>
        private void debugGetterCallBack(IAsyncResult result)
        {
            // Stays null when no getter can be made or a read fails; completion is raised either way.
            SensorDebugResponse response = null;
            try
            {
                IDebugResponseGetter debugGetter = ((debugGetterDelegate)result.AsyncState).EndInvoke(result);
                ProgressChangedEventHandler progressHandler = (e) => ReportProgress(e);
                InformationEventHandler informationHandler = (o, s) => OnSensorInformation(s);
                debugGetter.ProgressChanged += progressHandler;
                debugGetter.UploadInformation += informationHandler;
                response = debugGetter.getDebugResponse();
                debugGetter.ProgressChanged -= progressHandler;
                debugGetter.UploadInformation -= informationHandler;
            }
            catch
            {
            }

            OnGetDebugDataAsyncCompleted(new getDebugDataAsyncCompletedCompletedEventArgs(response));
        }

        /// <summary>
        /// Raises the <see cref="getDebugDataAsyncCompleted"/> event
        /// </summary>
        /// <param name="e"></param>
        protected void OnGetDebugDataAsyncCompleted(getDebugDataAsyncCompletedCompletedEventArgs e)
        {
            if (getDebugDataAsyncCompleted != null)
            {
                getDebugDataAsyncCompleted(this, e);
            }
        }
        #endregion

        #region uploadCalibrationFiles region
        private delegate ICalibrationFileUploader uploadDelegate(Sensor sensor, UInt16 limit, UInt16 alarm);

        public void uploadCalibrationFilesAsync(UInt16 limit, UInt16 alarm)
        {
            try
            {
                uploadDelegate UploadDelegate = new uploadDelegate(CalibrationFileUploaderFactory.Create);
                // BeginInvoke runs CalibrationFileUploaderFactory.Create on a thread-pool thread.
                // The delegate is passed as AsyncState so the callback can call EndInvoke on it.
                UploadDelegate.BeginInvoke(this, limit, alarm, new AsyncCallback(uploaderCallBack), UploadDelegate);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the event when configFile upload operation is done
        /// </summary>
        /// <param name="result"></param>
        private void uploaderCallBack(IAsyncResult result)
        {
            // Runs on the thread-pool thread. The upload, its progress and information events and
            // uploadCalibrationFilesCompleted are all raised there, so UI subscribers must marshal
            // to their own thread.
            UploadResult uploadResult = new UploadResult();
            Exception error = null;
            try
            {
                ICalibrationFileUploader fileUploader = ((uploadDelegate)result.AsyncState).EndInvoke(result);
                ProgressChangedEventHandler progressHandler = (e) => ReportProgress(e);
                InformationEventHandler informationHandler = (o, s) => OnSensorInformation(s);
                fileUploader.ProgressChanged += progressHandler;
                fileUploader.UploadInformation += informationHandler;
                uploadResult = fileUploader.doUpload();
                fileUploader.ProgressChanged -= progressHandler;
                fileUploader.UploadInformation -= informationHandler;
            }
            catch (Exception ex)
            {
                error = ex;
            }

            // The args carry uploadResult, not cancelled. When making the uploader or the upload
            // threw, the result is a fail and the exception is the error.
            OnUploadCalibrationFilesCompleted(new uploadCalibrationFilesCompletedEventArgs(uploadResult, error, false, null));
        }

        private void uploadFilesCompleted(object operationState)
        {
            uploadCalibrationFilesCompletedEventArgs e = operationState as uploadCalibrationFilesCompletedEventArgs;
            OnUploadCalibrationFilesCompleted(e);
        }

        protected void OnUploadCalibrationFilesCompleted(uploadCalibrationFilesCompletedEventArgs e)
        {
            if (uploadCalibrationFilesCompleted != null)
            {
                uploadCalibrationFilesCompleted(this, e);
            }
        }

        private void ReportProgress(object state)
        {
            ProgressChangedEventArgs e = state as ProgressChangedEventArgs;
            OnProgressChanged(e);
        }

        protected void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
                ProgressChanged(e);
        }

        public event uploadCalibrationFilesEventHandler uploadCalibrationFilesCompleted;
        #endregion

        #region SendReceive helpers

        /// <summary>
        /// Puts a sensor message request on the outstanding messages list
        /// </summary>
        /// <param name="data">THe message to request</param>
        /// <returns>The sensor response</returns>
        public string SendStringGetResponse(string data)
        {
            SensorMessage message = new SensorMessage(data);
            // Set before MessageSending is raised, so a reply arriving through Receive, even
            // during the send handler, finds the message to answer. Only one message is tracked,
            // and a second concurrent call replaces this one.
            _outstandingMessage = message;

            this.OnMessageSending(data);
            try
            {
                // A TimeoutException from getAnswer yields "" instead of throwing. Callers that
                // index into the split reply then fail with IndexOutOfRangeException.
                return message.getAnswer();
            }
            catch (System.TimeoutException ex)
            {
                //Serial port is unattached
                return "";
            }
            finally
            {
                // Cleared on every path, so later lines are treated as broadcasts.
                _outstandingMessage = null;
            }
        }

        /// <summary>
        /// Puts a sensor message request on the outstanding messages list
        /// </summary>
        /// <param name="data">THe message to request</param>
        /// <param name="expectedResponse">The stringized value we are expecting back
        /// from the sensor</param>
        /// <param name="numberOfAttempts">Will retry this many times if there is a
        /// send/receive failure</param>
        /// <returns>The sensor response</returns>
        public string SendStringGetResponse(string data, string expectedResponse,
            int numberOfAttempts)
        {
            string retVal = "";
            // attempts keeps the original count for the error message, and numberOfAttempts is the
            // counter. Because of the do-while, a count of 0 or less still sends once.
            int attempts = numberOfAttempts;

            do
            {
                SensorMessage message = new SensorMessage(data);
                _outstandingMessage = message;

                this.OnMessageSending(data);
                try
                {
                    retVal = message.getAnswer();

                    // Only an exact match, including the CRLF, ends the loop. A timeout counts as
                    // a failed attempt.
                    if (retVal == expectedResponse)
                        return retVal;
                }
                catch (System.TimeoutException ex)
                {
                    //Serial port is unattached
                }
                finally
                {
                    _outstandingMessage = null;
                }
                numberOfAttempts--;
            } while ((retVal != expectedResponse)&&(numberOfAttempts > 0));

            // The message shows the request without its CRLF, followed by a literal <CR><LF>.
            throw new IncorrectSensorResponseException("No valid response to: '" + data.TrimEnd(new char[] { '\r', '\n' }) +
                "<CR><LF>' recieved after " + attempts + " attempt(s).");
        }

        #endregion

        #region Events
        /// <summary>
        /// Wraps calling the incoming message event handler
        /// </summary>
        /// <param name="data"></param>
        private void OnMessageReceived(string data)
        {
            if (MessageReceived != null)
            {
                MessageReceived(this, data);
            }
        }
        /// <summary>
        /// Wraps calling the outgoing message event handler
        /// </summary>
        /// <param name="data"></param>
        private void OnMessageSending(string data)
        {
            if (MessageSending != null)
            {
                MessageSending(this, data);
            }
        }

        /// <summary>
        /// Wraps firing the LineReceived async event
        /// </summary>
        /// <param name="data"></param>
        private void OnLineReceived(string data)
        {
            if (lineReceived != null)
            {
                lineReceived(this, data);
            }
        }
        public event MessageTransferEventHandler lineReceived;

        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// Wraps firing the event that allows the client program to pick up odd messages from the sensor
        /// </summary>
        /// <param name="data"></param>
        private void OnSensorInformation(string data)
        {
            if (SensorInformation != null)
            {
                SensorInformation(this, data);
            }
        }
        /// <summary>
        /// Represents the method that will handle the <see cref="SensorInformation"/> event of the Sensor class
        /// </summary>
        public delegate void SensorInformationEventHandler(object sender, string data);
        /// <summary>
        /// Exposes the event that will passes the client program messages from a sensor
        /// that are <i>not</i> actually in response to a particular action
        /// </summary>
        public event SensorInformationEventHandler SensorInformation;
        #endregion

        #region comm port event handling region
        /// <summary>
        /// Holds messages that have been received but not yet parsed
        /// </summary>
        private List<string> linesReceived = new List<string>();

        /// <summary>
        /// Buffers incoming messages received via comm ports till we have a whole line
        /// </summary>
        private string _buffer = "";

        /// <summary>
        /// Used to buffer the response to Y\r\n request
        /// </summary>
        private string _yBuffer = "";


        /// <summary>
        /// Interceptor for any incoming data. Floats an event, then chops the incoming
        /// data into messages delimited by <c>CrLf</c>. 
        /// Instances of Receive/MessageReceived delegate invokes <c>parseLine</c> which parses
        /// and discards the messages. Client programs that do not handle the event would
        /// have to invoke <c>parseLine</c> to get the correct data out and populated in the Sensor state.
        /// </summary>
        /// <param name="data"></param>
        public void Receive(string data)
        {
            OnMessageReceived(data);

            // Data can arrive in fragments. Anything after the last CRLF stays in _buffer until a
            // later call completes it.
            _buffer += data;
            while (_buffer.Contains("\r\n"))
            {
                int index = _buffer.IndexOf("\r\n");
                // The line keeps its trailing CRLF because several patterns in parseLine and
                // isCommandResponse anchor on \r\n$.
                string line = _buffer.Substring(0, index + 2);
                // Any exception while parsing ends processing of this line only; it is removed and
                // later lines are still handled.
                try
                {
                    parseLine(line);
                }
                catch
                {
                }
                _buffer = _buffer.Remove(0, index + 2);
            }
        }

        /// <summary>
        /// Converts the incoming message into its logical parts. Most importantly,
        /// detects if the incoming message is in response to an outgoing message, and 
        /// set's an outstanding message's attribute accordingly. Also, updates all the props
        /// on this class that are fed by the sensor broadcasts.
        /// </summary>
        /// <param name="line"></param>
        public void parseLine(string line)
        {
            OnLineReceived(line);

            // Computed from the raw line before the Y handling below.
            bool matchedToRequest = isCommandResponse(line);

            //Save off the serial number
            if (Regex.IsMatch(line, @"^ B \d{5} \d{5}\r\n$"))
            {
                // A line such as " B 12345 67890\r\n" splits on spaces into an empty first
                // element, "B", the serial number at index 2 and the trailing field. The five- and
                // six-digit forms are parsed the same way.
                serialNumber = UInt32.Parse(line.Split(' ')[2]);
            }
            else if (Regex.IsMatch(line, @"^ B \d{6} \d{5}\r\n$"))
            {
                serialNumber = UInt32.Parse(line.Split(' ')[2]);
            }

            //capture async sensor readings; a local copy, as the sending thread may clear the field
            SensorMessage outstandingMessage = _outstandingMessage;
            if (outstandingMessage != null)
            {
                //note that there seems to be a bug in the cozir software where
                //taking the Y action causes a status broadcast
                if(Regex.IsMatch(line, @" Y"))
                    {
                        // An unanchored " Y" match is checked first, so while a message is
                        // outstanding any line containing " Y" starts a new Y answer and discards
                        // an earlier partial one. The answer is handed over only when the
                        // following B line arrives, so a "Y\r\n" request gets both lines joined.
                        _yBuffer = line;
                }
                else if (Regex.IsMatch(line, @"^ B \d{5} \d{5}\r\n$"))
                {
                    _yBuffer += line;
                    // The B line completes the answer only while a message is outstanding. The
                    // serialNumber update above happens either way.
                    outstandingMessage.setAnswer(_yBuffer);
                }
                else if (Regex.IsMatch(line, @"^ B \d{6} \d{5}\r\n$"))
                {
                    _yBuffer += line;
                    outstandingMessage.setAnswer(_yBuffer);
                }
                else if(outstandingMessage.Request == "Q\r\n")
                {
                    // Q has no response pattern in isCommandResponse, so while Q is outstanding
                    // the next line that is not a Y or B line is taken as its answer.
                    outstandingMessage.setAnswer(line);
                }
                else if (matchedToRequest)
                {
                    // Lines matching no response pattern never answer a request, except for Q
                    // above.
                    outstandingMessage.setAnswer(line);
                }
            }

            //Covers the M=0 (polling) case
            if (Regex.IsMatch(line, @" D \d{5}"))
            {
                // Each field below is searched for independently, so one line can update several
                // properties, and fields absent from the line keep their previous values. This
                // runs whether or not the line answered a request.
                Match match = Regex.Match(line, @" D \d{5}");
                // The match is like " D 01234", so Split(' ') puts the number at index 2.
                // ushort.Parse stops at 65535, so a larger five-digit field throws
                // OverflowException out of parseLine, and Receive drops that line.
                DUnfiltered = ushort.Parse(match.Value.Split(' ')[2]);
            }

            if (Regex.IsMatch(line, @" O \d{5}"))
            {
                Match match = Regex.Match(line, @" O \d{5}");
                OUnfiltered = ushort.Parse(match.Value.Split(' ')[2]);
            }

            if (Regex.IsMatch(line, @" V \d{5}"))
            {
                Match match = Regex.Match(line, @" V \d{5}");
                VUnfiltered = ushort.Parse(match.Value.Split(' ')[2]);
            }

            // Lowercase z feeds ZUnfiltered and uppercase Z feeds ZFiltered, the reverse of the
            // case mapping for D, O and V.
            if (Regex.IsMatch(line, @" z \d{5}"))
            {
                Match match = Regex.Match(line, @" z \d{5}");
                ZUnfiltered = ushort.Parse(match.Value.Split(' ')[2]);
            }

            if (Regex.IsMatch(line, @" d \d{5}"))
            {
                Match match = Regex.Match(line, @" d \d{5}");
                DFiltered = ushort.Parse(match.Value.Split(' ')[2]);
            }

            if (Regex.IsMatch(line, @" o \d{5}"))
            {
                Match match = Regex.Match(line, @" o \d{5}");
                OFiltered = ushort.Parse(match.Value.Split(' ')[2]);
            }

            if (Regex.IsMatch(line, @" v \d{5}"))
            {
                Match match = Regex.Match(line, @" v \d{5}");
                VFiltered = ushort.Parse(match.Value.Split(' ')[2]);
            }

            if (Regex.IsMatch(line, @" Z \d{5}"))
            {
                Match match = Regex.Match(line, @" Z \d{5}");
                ZFiltered = ushort.Parse(match.Value.Split(' ')[2]);
            }

            if (Regex.IsMatch(line, @" T \d{5}"))
            {
                Match match = Regex.Match(line, @" T \d{5}");
                ushort temp = ushort.Parse(match.Value.Split(' ')[2]);
                // The field is offset by 1000 and counted in tenths: 01234 gives 23.4, and 00950
                // gives -5.0 because temp - 1000 is computed as int.
                Temperature = (float)(temp - 1000) / 10;
            }

            if (Regex.IsMatch(line, @" H \d{5}"))
            {
                Match match = Regex.Match(line, @" H \d{5}");
                ushort humid = ushort.Parse(match.Value.Split(' ')[2]);
                // Humidity is in tenths: 00456 gives 45.6.
                Humidity = (float)humid / 10;
            }
        }
        #endregion

        /// <summary>
        /// Notifies listeners of property changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region Implementation of ISensor

        #region Properties to be subject to binding
        /// <summary>
        /// Defines the current unfiltered reading from the meter
        /// </summary>
        public UInt16 DUnfiltered
        {
            get { return _DUnfiltered; }
            // Each reading setter raises PropertyChanged on every parsed line, whether or not the
            // value changed, on the thread that called Receive.
            private set { _DUnfiltered = value; OnPropertyChanged("DUnfiltered"); }
        }

        /// <summary>
        /// Defines the current unfiltered reading from the meter
        /// </summary>
        public UInt16 OUnfiltered
        {
            get { return _OUnfiltered; }
            private set { _OUnfiltered = value; OnPropertyChanged("OUnfiltered"); }
        }

        /// <summary>
        /// Defines the current unfiltered reading from the meter
        /// </summary>
        public UInt16 VUnfiltered
        {
            get { return _VUnfiltered; }
            private set { _VUnfiltered = value; OnPropertyChanged("VUnfiltered"); }
        }

        /// <summary>
        /// Defines the current unfiltered reading from the meter
        /// </summary>
        public UInt16 ZUnfiltered
        {
            get { return _ZUnfiltered; }
            private set { _ZUnfiltered = value; OnPropertyChanged("ZUnfiltered"); }
        }

        /// <summary>
        /// Defines the current filtered reading from the meter
        /// </summary>
        public UInt16 DFiltered
        {
            get { return _DFiltered; }
            private set { _DFiltered = value; OnPropertyChanged("DFiltered"); }
        }

        /// <summary>
        /// Defines the current filtered reading from the meter
        /// </summary>
        public UInt16 OFiltered
        {
            get { return _OFiltered; }
            private set { _OFiltered = value; OnPropertyChanged("OFiltered"); }
        }

        /// <summary>
        /// Defines the current filtered reading from the meter
        /// </summary>
        public UInt16 VFiltered
        {
            get { return _VFiltered; }
            private set { _VFiltered = value; OnPropertyChanged("VFiltered"); }
        }

        /// <summary>
        /// Defines the current filtered reading from the meter
        /// </summary>
        public UInt16 ZFiltered
        {
            get { return _ZFiltered; }
            private set { _ZFiltered = value; OnPropertyChanged("ZFiltered"); }
        }

        public float Temperature
        {
            get { return _Temperature; }
            private set { _Temperature = value; OnPropertyChanged("Temperature"); }
        }

        public float Humidity
        {
            get { return _Humidity; }
            private set { _Humidity = value; OnPropertyChanged("Humidity"); }
        }

        public float Voltage
        {
            get { return _Voltage; }
            // Unlike the other readings, this setter is public and parseLine never sets it.
            set { _Voltage = value; OnPropertyChanged("Voltage"); }
        }
        #endregion

        /// <summary>
        /// Some messages should be treated as command responses, but
        /// do not include spaces up the front, which is the way the 
        /// matching is done. A return of <c>true</c> tells the calling routine
        /// to not parse the message for status-type message data.
        /// </summary>
        /// <param name="line">The incomming response from the sensor</param>
        /// <returns></returns>
        public static bool isCommandResponse(string line)
        {
            Match match = Regex.Match(line, @" (D|d) \d{5}");

            // Patterns without a leading ^ are unanchored, so a line counts as a response if one
            // occurs anywhere in it. The single-letter ones such as " G", " U", " Y" and " C"
            // match any line containing that letter after a space.
            if (Regex.IsMatch(line, @" W 0 \d{5} \d{5}"))
            {
                //Matched to Write EEPROM request
                return true;
            }
            else if (Regex.IsMatch(line, @" W \d{5} \d{5}"))
            {
                //Matched to Write Flash request
                return true;
            }
            else if (Regex.IsMatch(line, @" (R|r) \d{5} \d{5}"))
            {
                return true;
            }
            else if (Regex.IsMatch(line, @" (A|a) \d{5}"))
            {
                return true;
            }
            else if (Regex.IsMatch(line, @" (S|s) \d{5}"))
            {
                return true;
            }
            else if (Regex.IsMatch(line, @" \. \d{5}"))
            {
                return true;
            }
            else if (Regex.IsMatch(line, @" K \d{5}"))
            {
                return true;
            }
            else if (Regex.IsMatch(line, @" \* .+FLT:\d{5}"))
            {
                //Matched to debug data
                return true;
            }
            else if (Regex.IsMatch(line, @" F \d{5}"))
            {
                return true;
            }
            else if (Regex.IsMatch(line, @" X \d{5}"))
            {
                //Matched to reset Alarm on
                return true;
            }
            else if (Regex.IsMatch(line, @" u \d{5}"))
            {
                //Matched to get File Available
                return true;
            }
            else if (Regex.IsMatch(line, @" G"))
            {
                //Matched to g ? debug command
                return true;
            }
            else if (Regex.IsMatch(line, @" U"))
            {
                //Matched to U (update) action
                return true;
            }
            else if (Regex.IsMatch(line, @" Y"))
            {
                //Matched to Y action probably to see if we repond
                //  as the same sensor
                return true;
            }
            else if (Regex.IsMatch(line, @" B \d{5} \d{5}"))
            {
                //Matched to Y action ... should need with packet 
                //  transaction to work correctlylier
                return true;
            }
            else if (Regex.IsMatch(line, @" B \d{6} \d{5}"))
            {
                //Matched to Y action ... should need with packet 
                //  transaction to work correctlylier
                return true;
            }
            else if (Regex.IsMatch(line, @"\?\r\n"))
            {
                //Matched to send and '?'
                return true;
            }
            else if (Regex.IsMatch(line, @"^0\r\n"))
            {
                //Matched to send and '?'
                return true;
            }
            else if (Regex.IsMatch(line, @"^1\r\n"))
            {
                //Matched to send and '?'
                return true;
            }
            else if (Regex.IsMatch(line, @"^ C \d{10}\r\n"))
            {
                //Matched to the C action
                return true;
            }
            else if (Regex.IsMatch(line, @"^ C -\d{9}\r\n"))
            {
                //Matched to the C action
                return true;
            }
            else if (Regex.IsMatch(line, @" C"))
            {
                return true;
            }
            else if (Regex.IsMatch(line, @"^ M \d{5}\r\n"))
            {
                //Match for the M action
                return true;
            }
            else if (Regex.IsMatch(line, @"^ n \d{5}\r\n"))
            {
                //Match for the n action
                return true;
            }
            else if (Regex.IsMatch(line, @"^ N \d{5}\r\n"))
            {
                //Match for the N action
                return true;
            }
            else if (Regex.IsMatch(line, @"^ ERASE\r\n"))
            {
                //Match for the ERASE action
                return true;
            }
            else
            {
                // An unmatched line is a broadcast and cannot answer an outstanding request other
                // than Q.
                return false;
            }
        }

        private delegate IDebugResponseGetter debugGetterDelegate(Sensor sensor);
        #endregion
 
        #region Actions against the sensor (implementation of ISensor

        public void EnterK0Mode()
        {
            // Up to three tries with a 100 ms pause after each send. Only the exact reply " K
            // 00000\r\n" counts, and a timeout's "" just uses up a try.
            for (int i = 0; i < 3; i++)
            {
                //EnterK0Mode
                string msgK0Response1 = SendStringGetResponse("K 0\r\n");
                Thread.Sleep(100);
                if (msgK0Response1 == " K 00000\r\n")
                    return;
            }
            throw new SensorModeChangeFailException("K 0");
        }

        public void EnterK1Mode()
        {
            // Same three-try scheme as EnterK0Mode, expecting " K 00001\r\n".
            for (int i = 0; i < 3; i++)
            {
                //Enter K1 mode
                string msgK1Response1 = SendStringGetResponse("K 1\r\n");
                Thread.Sleep(100);
                if (msgK1Response1 == " K 00001\r\n")
                    return;
            }
            throw new SensorModeChangeFailException("K 1");
        }

        public void EnterK2Mode()
        {
            // Same three-try scheme as EnterK0Mode, expecting " K 00002\r\n".
            for (int i = 0; i < 3; i++)
            {
                //Enter K2 mode
                string msgK2Response1 = SendStringGetResponse("K 2\r\n");
                Thread.Sleep(100);        
                if (msgK2Response1 == " K 00002\r\n")
                    return;
            }
            throw new SensorModeChangeFailException("K 2");
        }

        public string getStar()
        {
            string response = SendStringGetResponse("*\r\n");

            // A timeout returns "", which has no "*" and so throws. A reply containing "?" also
            // throws.
            if (!response.Contains("*") || response.Contains("?"))
            {
                throw new IncorrectSensorCommandException("*\r\n");
            }

            return response;
        }

        public byte read8(UInt16 address)
        {
            string response = SendStringGetResponse("R " + address.ToString() + "\r\n");
            // A reply of the form " R nnnnn nnnnn\r\n" has an empty first element after Split, so
            // the last field is at index 3. byte.Parse accepts the trailing CRLF as white space,
            // but a value above 255 throws OverflowException, and a timeout's "" throws
            // IndexOutOfRangeException.
            return byte.Parse(response.Split(' ')[3]);
        }

        public byte read8_r(UInt16 address)
        {
            string response = SendStringGetResponse("r " + address.ToString() + "\r\n");
            // Same parsing as read8, for the lowercase r command.
            return byte.Parse(response.Split(' ')[3]);
        }

        public UInt16 read16(UInt16 address)
        {
            string response1 = SendStringGetResponse("R " + address.ToString() + "\r\n");
            byte byte1 = byte.Parse(response1.Split(' ')[3]);
            string response2 = SendStringGetResponse("R " + (address + 1).ToString() + "\r\n");
            byte byte2 = byte.Parse(response2.Split(' ')[3]);

            // The high byte is at address and the low byte at address + 1: bytes 3 and 232 give 3
            // * 256 + 232 = 1000.
            return (UInt16)(byte1 * 256 + byte2);
        }

        public UInt16 read16_r(UInt16 address)
        {
            string response1 = SendStringGetResponse("r " + address.ToString() + "\r\n");
            byte byte1 = byte.Parse(response1.Split(' ')[3]);
            // Pauses between the two r requests. read16 sends its two R requests back to back.
            Thread.Sleep(20);
            string response2 = SendStringGetResponse("r " + (address + 1).ToString() + "\r\n");
            byte byte2 = byte.Parse(response2.Split(' ')[3]);

            // Same byte order as read16.
            return (UInt16)(byte1 * 256 + byte2);
        }

        public UInt32 getSerialNumber()
        {
            //Look for the pure serial number
            Match match = Regex.Match(SendStringGetResponse("Y\r\n"), @"(?<= B )\d{5}(?= \d{5}\r\n)");
            //Look for the firmware/serial number combination
            if (!match.Success)
            {
                // The five-digit pattern cannot match a six-digit serial, because its lookahead
                // then sees a digit rather than " \d{5}". So a second Y request is sent for the
                // six-digit form. The lookbehind and lookahead leave only the serial digits in
                // match.Value.
                match = Regex.Match(SendStringGetResponse("Y\r\n"), @"(?<= B )\d{6}(?= \d{5}\r\n)");
            }
            if (match.Success)
            {
                // serialNumber is also updated by parseLine as the B line passes through Receive.
                return uint.Parse(match.Value);
            }
            throw new IncorrectSensorCommandException("Y\r\n"); 
        }
        public string getFirmware()
        {
            string response = SendStringGetResponse("Y\r\n");
            string firmware = "??";
            // A timeout gives "", which has no "Y" and so throws IncorrectSensorCommandException.
            if (response.Contains("Y") && !response.Contains("?"))
            {
                // Takes the fourth comma-separated field of the Y answer and keeps the text before
                // its first space. An answer with fewer than four fields throws
                // IndexOutOfRangeException.
                firmware = response.Split(',')[3].Split(' ')[0];
            }
            else
            {
                throw new IncorrectSensorCommandException("Y\r\n");
            }
            return firmware;
        }

        public DateTime getCozirProgramDate()
        {
            System.Collections.Generic.IList<byte> timeBytes = new List<byte>();
            // Reads addresses 103, 102, 101 and 100, in that order.
            for (UInt16 bytePos = 103; bytePos > 99; bytePos--)
            {
                timeBytes.Add(read8(bytePos));
            }
            // Bytes were read from address 103 down to 100, so on a little-endian machine the byte
            // at 100 becomes the most significant. A stored count of 86400 gives one day after the
            // base date. A set top bit makes the count negative and the result earlier than the
            // base date.
            int secondsSinceBase = BitConverter.ToInt32(timeBytes.ToArray(), 0);
            DateTime baseDate = new System.DateTime(2000, 1, 1, 0, 0, 0);
            TimeSpan timeSinceBase = new TimeSpan(0, 0, secondsSinceBase);
            return baseDate.Add(timeSinceBase);
        }
        
        public SensorDebugResponse getDebugResponse()
        {
            //Need to call a helper so that we can pick the appropriate way to get the debug data
            IDebugResponseGetter getter = DebugGetterFactory.Create(this);
            return getter.getDebugResponse();
        }

        public string dumpEEPROM()
        {
            string result = "";

            for (UInt16 i = 0; i < 256; i++)
            {
                // Sends one R request per address, 256 in all, and puts each on its own line as
                // "Location i: value". Any failed read aborts the whole dump.
                result = result + "Location " + i + ": " + this.read8(i) + '\n';
            }
            return result;
        }
        #endregion
    }
}
