/*
 * Drives a sensor evaluation board over a serial port from a Windows Forms window: it opens the
 * board on a chosen port, sends text commands, parses each reply line into readings, plots them on
 * six stacked charts and can append them to a CSV file. Replies arrive through the board's
 * lineReceived event, are moved onto the UI thread by seb_lineReceived and decoded by parseLine,
 * which updates the properties, text boxes and chart helpers. The product radio buttons decide
 * which command sequence, polling limit and control groups apply, and the UART and I2C radio
 * buttons choose between letter commands and register read and write commands, recorded in
 * UARTenabled. Two timers repeat the CO2 query and the temperature, pressure and humidity query.
 * Many handlers block the UI thread with Thread.Sleep between commands, so the window does not
 * repaint or handle queued replies until they return.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using SensorEvaluationBoardComms;
using System.Text.RegularExpressions;


namespace SensorClassExampleProject
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Created by connect for the port named in the combo box and used by sendCommand. Being
        /// static it is shared by every instance of the form, and it stays null until the first
        /// successful connect, so any command sent before then throws.
        /// </summary>
        public static SensorEvaluationBoard pelderixCEB;
        /// <summary>
        /// Path of the CSV log chosen in btnRecord_Click; storeDataToLogFile appends every record
        /// to it, and it keeps its last value after recording stops.
        /// </summary>
        public String filename;
        /// <summary>
        /// Each public property below exposes the private field of the same name with a leading
        /// underscore, readable from outside but set only inside this form, except
        /// DataloggingEnabled, whose setter is public.
        /// </summary>
        public UInt16 OFiltered
        {
            get { return _OFiltered; }
            private set { _OFiltered = value; }
        }
        public UInt16 VFiltered
        {
            get { return _VFiltered; }
            private set { _VFiltered = value; }
        }
        /// <summary>
        /// Last CO2 value parsed from a ' Z ddddd' field; it is the value charted, shown and
        /// logged.
        /// </summary>
        public UInt16 ZFiltered
        {
            get { return _ZFiltered; }
            private set { _ZFiltered = value; }
        }
        /// <summary>
        /// Set from ' W ddddd' and ' E ddddd' fields respectively; in this class they are stored
        /// but not shown or logged.
        /// </summary>
        public UInt16 PowerMeasurement
        {
            get { return _PowerMeasurement; }
            private set { _PowerMeasurement = value; }
        }
        public UInt16 EnergyMeasurement
        {
            get { return _EnergyMeasurement; }
            private set { _EnergyMeasurement = value; }
        }
        public UInt16 CurrentMeasurement
        {
            get { return _CurrentMeasurement; }
            private set { _CurrentMeasurement = value; }
        }
        /// <summary>
        /// Filled from either a '* SRN:dddddd' or a ' B dddddd' reply and written as the third
        /// header line of each new log file; it reads 0 until one arrives.
        /// </summary>
        public UInt32 serialNumber
        {
            get { return _serialNumber; }
            private set { _serialNumber = value; }
        }
        /// <summary>
        /// Also feeds the absolute humidity formula in parseLine, so an H reading with no T field
        /// in the same line uses the previous temperature, or 0 before any arrives.
        /// </summary>
        public float Temperature
        {
            get { return _Temperature; }
            private set { _Temperature = value; }
        }
        public float Pressure
        {
            get { return _Pressure; }
            private set { _Pressure = value; }
        }
        public float RHumidity
        {
            get { return _RHumidity; }
            private set { _RHumidity = value; }
        }
        public float AHumidity
        {
            get { return _AHumidity; }
            private set { _AHumidity = value; }
        }
        /// <summary>
        /// Holds the number from an ' a ' or ' A ' reply; when rbBlinkSensor is checked, the same
        /// reply also sets PollLimit.
        /// </summary>
        public float Averaging
        {
            get { return _Averaging; }
            private set { _Averaging = value; }
        }
        public float Filtering
        {
            get { return _Filtering; }
            private set { _Filtering = value; }
        }
        /// <summary>
        /// Set from ' h ' replies and shown as the last zero value.
        /// </summary>
        public float zeroCO2
        {
            get { return _zeroCO2; }
            private set { _zeroCO2 = value; }
        }
        /// <summary>
        /// Minimum CO2 poll period in seconds that setPolling accepts. It is 0 until set, 0.5 after
        /// switching to UART and 1.5 after switching to I2C when rbBlinkSensor is not checked, and
        /// it is computed from Averaging when rbBlinkSensor is checked.
        /// </summary>
        public double PollLimit
        {
            get { return _PollLimit; }
            private set { _PollLimit = value; }
        }
        public int HoursRan
        {
            get { return _HoursRan; }
            private set { _HoursRan = value; }
        }
        /// <summary>
        /// When true, the code paths that do not check rbBlinkSensor send letter commands; when
        /// false they send register commands. It is static, starts true, and only the two
        /// communication radio handlers change it.
        /// </summary>
        public static bool UARTenabled
        {
            get { return _UARTenabled; }
            private set { _UARTenabled = value; }
        }
        public UInt16 PressureComp
        {
            get { return _PressureComp; }
            private set { _PressureComp = value; }
        }
        /// <summary>
        /// Holds the running sum of current samples above 1 since the last btnPollCurrent_Click;
        /// parseLine divides it to get the figure shown in txtCurrentDisp.
        /// </summary>
        public UInt64 CurrentAverage
        {
            get { return _CurrentAverage; }
            private set { _CurrentAverage = value; }
        }
        /// <summary>
        /// Time of the latest parsed line, built in parseLine as a leading space followed by
        /// day/month/two-digit-year hour:minute:second.millisecond.
        /// </summary>
        public string Datestamp
        {
            get { return _Datestamp; }
            private set { _Datestamp = value; }
        }
        /// <summary>
        /// While true, parseLine appends one CSV record per received line; only the record and stop
        /// buttons change it.
        /// </summary>
        public Boolean DataloggingEnabled
        {
            get { return _DataloggingEnabled; }
            set { _DataloggingEnabled = value; }
        }

        #region Private Variables
        /// <summary>
        /// Number of points a scrolling chart keeps before each new point is added; connect also
        /// pre-fills the CO2 chart with this many zeros.
        /// </summary>
        private int chartScrollTrigger = 100;
        /// <summary>
        /// Scale applied to CO2 values on the chart only; the text box shows the unscaled value.
        /// setMultiplier sets it to 1 for both product choices.
        /// </summary>
        private float multiplier = 1.0f;
        /// <summary>
        /// Shown in the window title unless devFlag is set, in which case buildID is shown instead.
        /// </summary>
        private String version = "1.3";
        private String buildID = "141";
        /// <summary>
        /// Upper Y limit of the CO2 chart, replaced by the range chosen in cmbRange.
        /// </summary>
        private int chartYaxisMaximum = 5000;
        /// <summary>
        /// Unit text inserted into the known-gas calibration warning.
        /// </summary>
        private String zeroUnits = "ppm";
        /// <summary>
        /// Count of current samples above 1 since the last reset; it also sets the X position of
        /// each new current chart point.
        /// </summary>
        private UInt32 currentCount = 0;
        /// <summary>
        /// True between a successful connect and the next disconnect; it decides what the connect
        /// button and form closing do.
        /// </summary>
        private Boolean connectedFlag = false;
        /// <summary>
        /// Chooses between the version title and the build title in the constructor.
        /// </summary>
        private Boolean devFlag = false;
        private UInt16 _OFiltered;
        private UInt16 _VFiltered;
        private UInt16 _ZFiltered;
        private UInt16 _PowerMeasurement;
        private UInt16 _EnergyMeasurement;
        private UInt16 _CurrentMeasurement;
        private UInt32 _serialNumber = 0;
        private float _Temperature;
        private float _Pressure;
        private float _RHumidity;
        private float _AHumidity;
        private float _Averaging;
        private float _Filtering;
        private float _zeroCO2;
        private double _PollLimit;
        private int _HoursRan;
        private static bool _UARTenabled = true;
        private UInt16 _PressureComp;
        private UInt64 _CurrentAverage;
        private string _Datestamp;
        private bool _DataloggingEnabled;
        #endregion

        /// <summary>
        /// The controls must exist before the title is set; the designer title is then replaced
        /// with either the version or the build number, depending on devFlag.
        /// </summary>
        public frmMain()
        {
            InitializeComponent();

            if (!devFlag)
                this.Text = "SEB Test Software v" + version;
            else
                this.Text = "SEB Test Software Internal Build #" + buildID;
        }


        /// <summary>
        /// Shows the splash form for four seconds before the tool tips are set up. DoEvents lets
        /// the splash paint before Sleep blocks the UI thread, and the main window cannot respond
        /// during that wait.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            //////////////Splash on load///////////////////
            Splash splash = new Splash();
            splash.Show();
            splash.BringToFront();
            Application.DoEvents();
            System.Threading.Thread.Sleep(4000);

            splash.Hide();
            splash.Close();
            tooltipSetup();
        }


        //////////////////////Connect and disconnect functions///////////////////
        #region Channel Arrangement
        private void BttnConnect_Click(object sender, EventArgs e)
        {
            // The same button connects or disconnects; the choice comes from connectedFlag, not
            // from the button text.
            if (connectedFlag)
            {
                disconnect();
            }
            else
            {
                connect();
            }
        }

        /// <summary>
        /// Opens the board on the port name typed or picked in the combo box. Any exception in the
        /// try block, from creating the board or from a later step, shows the port prompt and
        /// leaves connectedFlag false. Only the product group is enabled here; the other groups
        /// open when a product radio button is checked.
        /// </summary>
        private void connect()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                pelderixCEB = new SensorEvaluationBoard(cmbbxComPort.Text);
                // From here on every reply line is routed to seb_lineReceived; disconnect removes
                // the same handler.
                pelderixCEB.lineReceived += new SensorEvaluationBoard.MessageTransferEventHandler(seb_lineReceived);

                ////Clear the graph
                chrtCO2.Series[0].Points.Clear();

                // Pre-fills 100 zero points so the CO2 trace starts at full width. With 100 points
                // present, updateChart removes nothing, adds the new point and leaves 101; each
                // later call trims back to 100 before adding.
                for (int i = 0; i < chartScrollTrigger; i++)
                    chrtCO2.Series[0].Points.Add(0);
                bttnConnect.Text = "Disconnect";
                connectedFlag = true;
                grpStyle.Enabled = true;

            }
            catch
            {
                MessageBox.Show("Please select a COM port");
                Cursor.Current = Cursors.Default;
                return;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Resets the window to its unconnected state, then closes the port. All steps share one
        /// try block with an empty catch, so an exception stops the remaining steps without a
        /// message.
        /// </summary>
        private void disconnect()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {


                bttnConnect.Text = "Connect";
                connectedFlag = false;

                // Other open windows, such as terminal views, are first copied to a list because
                // closing a form removes it from Application.OpenForms, which cannot change while
                // it is being enumerated.
                List<Form> closingForms = new List<Form>();
                foreach (Form frm in Application.OpenForms)
                    if (frm.Name != "frmMain")
                        closingForms.Add(frm);

                foreach (Form frm in closingForms)
                    frm.Close();
                



                // Both timers stop before the port is closed, so no tick sends a command
                // afterwards.
                timCO2Poll.Enabled = false;
                timThpPoll.Enabled = false;

                // Setting these radio buttons fires their handlers. Checking rbStreaming unchecks
                // rbPolling, whose handler then stops the CO2 timer. Unchecking each product radio
                // button runs the else branch of its handler, which re-enables the other product
                // choices.
                rbStreaming.Checked = true;
                rbThpManual.Checked = true;
                rbLP3Sensor.Checked = false;
                rbBlinkSensor.Checked = false;

                grpPoll.Enabled = false;

                // showControls(false) also unchecks the CO2 chart radio button, which runs its
                // handler.
                showControls(false);

                 // The port is closed through the board's serialPort member before the handler is
                 // removed. Removing with a new delegate works because delegates for the same
                 // method and target compare equal.
                 pelderixCEB.serialPort.Close();
                pelderixCEB.lineReceived -= new SensorEvaluationBoard.MessageTransferEventHandler(seb_lineReceived);

            }
            catch
            {
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// One ToolTip instance carries every hint. A hint appears after one second and stays for
        /// five, and ShowAlways lets hints appear even when the window is not active.
        /// </summary>
        private void tooltipSetup()
        {
            ToolTip ToolTip1 = new ToolTip();

            ToolTip1.AutoPopDelay = 5000;
            ToolTip1.InitialDelay = 1000;
            ToolTip1.ReshowDelay = 500;

            ToolTip1.ShowAlways = true;
            ToolTip1.SetToolTip(this.bttnConnect, "Connect/Disconnect USB lead from SEB");

            ToolTip1.SetToolTip(this.cmbbxComPort, "Choose SEB COM Port from list");

            ToolTip1.SetToolTip(this.cmbRange, "Select sensor CO2 range");

            ToolTip1.SetToolTip(this.btnK0, "Stop CO2 sensor measuring");

            ToolTip1.SetToolTip(this.btnK1, "Set automatic CO2 measuring");

            ToolTip1.SetToolTip(this.btnK2, "Set manual CO2 measuring - use polling keys below to take measurement");

            ToolTip1.SetToolTip(this.btnSetAutoPoll, "Update CO2 measurement interval");

            ToolTip1.SetToolTip(this.btnSetThpPoll, "Update Temperature/Pressure/Humidity measuring interval");

            ToolTip1.SetToolTip(this.btnPollZ, "Manually take a CO2 value on button press");

            ToolTip1.SetToolTip(this.btnPollT, "Manually take a Temperature/Pressure/Humidity value on button press");

            ToolTip1.SetToolTip(this.btnPollCurrent, "Take single cycle current measurement - select current graph on top right first");

            ToolTip1.SetToolTip(this.btnTerminalView, "Open the communication terminal view");

            ToolTip1.SetToolTip(this.btnRecord, "Start recording data to a file");

            ToolTip1.SetToolTip(this.btnStopRecording, "Stop recording data to file");

            ToolTip1.SetToolTip(this.rbCO2Chrt, "Show CO2 chart");

            ToolTip1.SetToolTip(this.rbTempChrt, "Show temperature chart");

            ToolTip1.SetToolTip(this.rbPressChrt, "Show pressure chart");

            ToolTip1.SetToolTip(this.rbCurrentChrt, "Show current chart");

            ToolTip1.SetToolTip(this.btnUpdateCurrent, "Update current chart");

            ToolTip1.SetToolTip(this.rbAHChrt, "Show absolute humidity chart");

            ToolTip1.SetToolTip(this.rbRHChrt, "Show relative humidity chart");

            ToolTip1.SetToolTip(this.btnBlinkPulses, "Update number of LED pulses per blink CO2 reading");

            ToolTip1.SetToolTip(this.btnBlinkCycles, "Update number of power cycles between automatic zeroing");

            ToolTip1.SetToolTip(this.btnU, "Set sensor zero in Nitrogen levels, 0ppm");

            ToolTip1.SetToolTip(this.btnG, "Set sensor zero in ambient levels, 400ppm");

            ToolTip1.SetToolTip(this.btnX, "Set sensor zero in custom level, in ppm");

            ToolTip1.SetToolTip(this.btnAutoZero, "Set sensor automatic zeroing settings - see manual");

            ToolTip1.SetToolTip(this.txtAutoZeroInitial, "Initial interval after first power on before automatic zeroing");

            ToolTip1.SetToolTip(this.txtAutoZeroDays, "Subsequent interval between automatic zeroing");

            ToolTip1.SetToolTip(this.btnPressComp, "Set pressure compensation value in mB");

            ToolTip1.SetToolTip(this.btnAveraging, "Set sensor digital filtering setting");

            ToolTip1.SetToolTip(this.radioI2C, "Change the to I2C communcation mode. This will temporarily disable polling if enabled");

            ToolTip1.SetToolTip(this.radioUART, "Change the sensor to UART communication mode. This will temporarily disable polling if enabled");
            

        }
        #endregion

        #region Main Methods
        /// <summary>
        /// Enables or disables the groups that need a connected, configured sensor. groupBox2 is
        /// always disabled here whatever the argument, so the rbBlinkSensor handler enables it
        /// again afterwards. Checking rbCO2Chrt also shows the CO2 chart through its handler.
        /// </summary>
        private void showControls(Boolean show)
        {
            grpZero.Enabled = show;
            grpMode.Enabled = show;
            grpPolling.Enabled = show;
            grpCapture.Enabled = show;
            grpStyle.Enabled = show;
            groupBox3.Enabled = show;
            groupBox4.Enabled = show;
            groupBox6.Enabled = show;
            groupBox5.Enabled = show;
            rbCO2Chrt.Checked = show;
            btnTerminalView.Enabled = show;
            groupBox2.Enabled = false;

        }

        /// <summary>
        /// Sends four query commands 100 ms apart. parseLine has branches for the matching fields:
        /// '* SRN:', ' a ', ' ] ' and ' c '. If the board raises lineReceived on another thread,
        /// the posted parse calls wait until this UI-thread method and its caller have returned.
        /// </summary>
        private void getSensorInfo()
        {
            Thread.Sleep(100);
            sendCommand("*\r\n");   //Request serial number
            Thread.Sleep(100);
            sendCommand("a\r\n"); //Read averaging 
            Thread.Sleep(100);
            sendCommand("]\r\n");    //Read pressure comp
            Thread.Sleep(100);
            sendCommand("c\r\n");    //Read hours ran
            Thread.Sleep(100);
        }

        /// <summary>
        /// Rebuilds the port list each time the list opens, so ports that appear after start-up are
        /// offered.
        /// </summary>
        private void cmbbxComPort_DropDown(object sender, EventArgs e)
        {
            cmbbxComPort.Items.Clear();
            string[] ports = getAvailableSerialPorts();
            foreach (string port in ports)
            {

                // We know this port exists, so don't bother checking for existence first
                cmbbxComPort.Items.Add(port);
            }
        }

        /// <summary>
        /// Returns every name reported by SerialPort.GetPortNames. A name whose PortName assignment
        /// throws is skipped, and each probe port is disposed without ever being opened.
        /// </summary>
        private string[] getAvailableSerialPorts()
        {
            List<string> availablePorts = new List<string>();
            // Step through all known serial ports
            foreach (string port in SerialPort.GetPortNames())
            {
                // Create an object for the port we are checking
                SerialPort checkPort = new SerialPort(port);
                try
                {
                    // Set the port name
                    checkPort.PortName = port;
                    // We know this port exists, so don't bother checking for existence first
                     availablePorts.Add(port);
                }
                catch
                {
                    // Ignore ports whose name cannot be set
                }
                finally
                {
                    // Always explicitly dispose the port
                    checkPort.Dispose();
                }
            }
            return availablePorts.ToArray();
        }
        /// <summary>
        /// Opens a new terminal window on each click; disconnect closes these windows along with
        /// any other secondary forms.
        /// </summary>
        private void btnTerminalView_Click(object sender, EventArgs e)
        {
            frmTerminal newFrmTerminal = new frmTerminal();
            newFrmTerminal.Show();
        }

        /// <summary>
        /// Closing while connected stops the timers and closes the port through disconnect; when
        /// not connected, nothing is done.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (connectedFlag)
                disconnect();

        }
        #endregion

        #region Data threader
        /// <summary>
        /// All outgoing traffic passes through here; the board field is null before the first
        /// connect.
        /// </summary>
        public void sendCommand(string command)
        {
            pelderixCEB.sendCommand(command);
        }

        /// <summary>
        /// When raised off the UI thread, this method re-posts itself with BeginInvoke, which
        /// returns at once and runs the call later on the UI thread. That way parseLine and the
        /// chart helpers touch controls only from that thread. Any exception while parsing, such as
        /// a five-digit field above 65535 for UInt16.Parse, is dropped, and the rest of that line,
        /// including its log record, is skipped.
        /// </summary>
        void seb_lineReceived(object sender, string data)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => {
                    seb_lineReceived(sender,data);
                }));
                return;
            }
            try
            {
                parseLine(data);
            }
            catch
            {
            }
        }

        #region Data Processor
        /// <summary>
        /// Decodes one reply line field by field. Each field is a space, a letter or symbol, a
        /// space and a fixed number of digits; a line may hold several fields, and each is checked
        /// on its own. For example, ' T 00023.45' splits on spaces into an empty string, 'T' and
        /// '00023.45', so index 2 gives 23.45. The flags record which fields arrived in this line,
        /// so the log record leaves the other columns empty.
        /// </summary>
        public void parseLine(string line)
        {
            Boolean ZReceived = false;
            Boolean TReceived = false;
            Boolean RHReceived = false;
            Boolean PReceived = false;

            // Taken once per line, so every field and the log record share one timestamp.
            DateTime stamp = System.DateTime.Now;
            Datestamp = String.Format(" {0}/{1}/{2} {3}:{4}:{5}.{6}", stamp.Day.ToString("00"), stamp.Month.ToString("00"), stamp.ToString("yy"), stamp.Hour.ToString("00"), stamp.Minute.ToString("00"), stamp.Second.ToString("00"), stamp.Millisecond.ToString("000"));

            ////////////////////////////////CozIR////////////////

            if (Regex.IsMatch(line, @" T \d{5}.\d{2}"))
            {
                // The dot in the pattern matches any single character between the two digit
                // groups.
                Match stringMatch = Regex.Match(line, @" T \d{5}.\d{2}");
                Temperature = float.Parse(stringMatch.Value.Split(' ')[2]);
                TReceived = true;
                // The chart helper also writes the value into txtTempDisp.
                updateTempChart(Temperature);
            }

            if (Regex.IsMatch(line, @" P \d{5}.\d{2}"))
            {
                Match stringMatch = Regex.Match(line, @" P \d{5}.\d{2}");
                Pressure = float.Parse(stringMatch.Value.Split(' ')[2]);
                PReceived = true;
                updatePresChart(Pressure);
            }

            if (Regex.IsMatch(line, @" Z \d{5}"))
            {
                Match stringMatch = Regex.Match(line, @" Z \d{5}");
                // The CO2 value is charted through updateChart, which also writes txtCO2Disp.
                ZFiltered = UInt16.Parse(stringMatch.Value.Split(' ')[2]);
                ZReceived = true;
                updateChart(ZFiltered);
            }

            if (Regex.IsMatch(line, @" W \d{5}"))
            {
                Match stringMatch = Regex.Match(line, @" W \d{5}");
                PowerMeasurement = UInt16.Parse(stringMatch.Value.Split(' ')[2]);
            }

            if (Regex.IsMatch(line, @" E \d{5}"))
            {
                Match stringMatch = Regex.Match(line, @" E \d{5}");
                EnergyMeasurement = UInt16.Parse(stringMatch.Value.Split(' ')[2]);
            }
            if (Regex.IsMatch(line, @" I \d{5}"))
            {
                Match stringMatch = Regex.Match(line, @" I \d{5}");
                CurrentMeasurement = UInt16.Parse(stringMatch.Value.Split(' ')[2]);
                // Every sample is plotted, but only those above 1 are counted and summed below.
                updateCurrentChart(CurrentMeasurement);

                if (CurrentMeasurement > 1)//Out of range/resolution b
                {
                    currentCount++;
                    CurrentAverage += CurrentMeasurement;

                    // In Blink mode the sum is divided by 9583.295 times the poll period, where
                    // 9583.295 is twice 4791.6475. For example, a sum of 1,916,659 with a period
                    // of 10 shows 20. An empty or zero poll period leaves the display as it was.
                    // In the other modes, samples not yet received are filled in at 750 each over
                    // 4791.6475 slots. For example, 100 samples summing to 200000 give
                    // (200000 + 4691.6475*750)/4791.6475, about 776.09, shown as 776.
                    // Convert.ToInt32 rounds to the nearest integer.
                    if (rbBlinkSensor.Checked)
                    {
                        double pollTiming;
                        if (double.TryParse(txtPolltiming.Text, out pollTiming) && pollTiming > 0)
                            txtCurrentDisp.Text = Convert.ToInt32(CurrentAverage / (9583.295 * pollTiming)).ToString();
                    }
                    else
                        txtCurrentDisp.Text = Convert.ToInt32((CurrentAverage + (4791.6475 - currentCount) * 750) / 4791.6475).ToString();
                }
            }
 
            if (Regex.IsMatch(line, @"\* SRN:\d{6}"))
            {
                Match stringMatch = Regex.Match(line, @"\* SRN:\d{6}");
                // The six digits after the colon become the serial number; for example, '*
                // SRN:012345' gives 12345.
                serialNumber = UInt32.Parse(stringMatch.Value.Split(':')[1]);
                txtSerialDisp.Text = serialNumber.ToString();
            }

            if (Regex.IsMatch(line, @" B \d{6}"))
            {
                // This branch splits the whole line, not the match, so it reads the third
                // space-separated token. That token is the digits when the line begins ' B ', as
                // in ' B 123456'; if other fields come first, index 2 holds a different token.
                serialNumber = UInt32.Parse(line.Split(' ')[2]);
                txtSerialDisp.Text = serialNumber.ToString();
            }

            if (Regex.IsMatch(line, @" H \d{5}.\d{2}"))
            {
                Match stringMatch = Regex.Match(line, @" H \d{5}.\d{2}");
                RHumidity = float.Parse(stringMatch.Value.Split(' ')[2]);
                // Absolute humidity in g/m^3 from the relative humidity and the stored
                // Temperature, rounded to two decimals; for example, 50 %RH at 20 C gives about
                // 8.64.
                AHumidity = (float)Math.Round(2.1669 * RHumidity * 6.116 * (Math.Pow(10, 7.591 * Temperature / (Temperature + 240.7263))) / (Temperature + 273.15), 2);
                RHReceived = true;
                updateRhChart(RHumidity);
                updateAHChart(AHumidity);
            }

            if (Regex.IsMatch(line, @" a \d{5}"))
            {
                Match stringMatch = Regex.Match(line, @" a \d{5}");
                // Parsed as UInt16 but stored in a float. When rbBlinkSensor is checked, PollLimit
                // becomes Averaging * 0.21875 + 6.5 seconds; for example, 16 gives 3.5 + 6.5 = 10.
                Averaging = UInt16.Parse(stringMatch.Value.Split(' ')[2]);
                txtAveragingDisp.Text = Averaging.ToString();

                if (rbBlinkSensor.Checked)
                {
                    PollLimit = (Averaging * 0.21875) + 3.5 + 3;
                }
            }

            // An upper-case ' A ' reply is handled exactly like ' a '.
            if (Regex.IsMatch(line, @" A \d{5}"))
            {
                Match stringMatch = Regex.Match(line, @" A \d{5}");
                Averaging = UInt16.Parse(stringMatch.Value.Split(' ')[2]);
                txtAveragingDisp.Text = Averaging.ToString();

                if (rbBlinkSensor.Checked)
                {
                    PollLimit = (Averaging * 0.21875) + 3.5 + 3;
                }
            }

            if (Regex.IsMatch(line, @" h \d{5}"))
            {
                Match stringMatch = Regex.Match(line, @" h \d{5}");
                // Parsed as UInt16 and shown as the last zero value; the zero buttons also write
                // this box directly.
                zeroCO2 = UInt16.Parse(stringMatch.Value.Split(' ')[2]);
                txtZeroCO2Disp.Text = zeroCO2.ToString();
            }

            if (Regex.IsMatch(line, @" \] \d{5}"))
            {
                Match stringMatch = Regex.Match(line, @" \] \d{5}");
                // ' ] ' and ' [ ' replies both set the pressure compensation shown in millibars.
                PressureComp = UInt16.Parse(stringMatch.Value.Split(' ')[2]);
                txtPressCompDisp.Text = PressureComp.ToString();

            }
            if (Regex.IsMatch(line, @" \[ \d{5}"))
            {
                Match stringMatch = Regex.Match(line, @" \[ \d{5}");
                PressureComp = UInt16.Parse(stringMatch.Value.Split(' ')[2]);
                txtPressCompDisp.Text = PressureComp.ToString();

            }

            if (Regex.IsMatch(line, @" c \d{5}"))
            {
                Match stringMatch = Regex.Match(line, @" c \d{5}");
                // Hours run are parsed as Int32, so five digits cannot overflow here.
                HoursRan = Int32.Parse(stringMatch.Value.Split(' ')[2]);
                txtHoursRan.Text = HoursRan.ToString();
            }

            // While logging, a record is written for every parsed line, even one that carries none
            // of the logged fields and so has only the timestamp. The columns follow the header
            // written by btnRecord_Click. The AH column uses RHReceived because AH is computed
            // only together with humidity. The format adds a space before Datestamp, which has its
            // own leading space.
            if (DataloggingEnabled)
            {
                string recordLine = string.Format(" {0},{1},{2},{3},{4},{5}\r\n", Datestamp, (ZReceived) ? ZFiltered.ToString() : "",(TReceived) ? Temperature.ToString() : "",(PReceived) ? Pressure.ToString() : "",(RHReceived) ? RHumidity.ToString() : "",(RHReceived) ? AHumidity.ToString() : "");
                storeDataToLogFile(recordLine);
            }
        }
        #endregion
        #endregion

        #region Buttons
        /// <summary>
        /// Also runs for checks made in code, such as by the product handlers, but only when the
        /// state actually changes. It forces manual CO2 and manual THP measurement and sends the
        /// two mode commands with a three-second wait. When rbBlinkSensor is not checked, it then
        /// sends '%S 1', allows polling from 0.5 s, enables the mode group and selects continuous
        /// mode through btnK1_Click.
        /// </summary>
        private void radioUART_CheckedChanged(object sender, EventArgs e)
        {
            if (radioUART.Checked)
            {
                Cursor.Current = Cursors.WaitCursor;
                // Checking these radio buttons unchecks rbPolling and rbThpPolling. The
                // rbThpPolling handler then stops the THP timer, because setThpPolling sees that
                // button unchecked.
                rbStreaming.Checked = true;
                UARTenabled = true;
                rbThpManual.Checked = true;

                System.Threading.Thread.Sleep(100);
                sendCommand("%i 0\r\n");
                System.Threading.Thread.Sleep(100);
                sendCommand("%S 0\r\n");
                System.Threading.Thread.Sleep(3000);
                if (!rbBlinkSensor.Checked)
                {

                    sendCommand("%S 1\r\n");
                    System.Threading.Thread.Sleep(1000);

                    PollLimit = 0.5;

                    grpMode.Enabled = true;

                    btnK1_Click(sender, e);
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Asks for confirmation first because the switch stops polling. On OK it forces manual
        /// measurement, disables the mode group, opens the poll group and sends the switch
        /// commands. When rbBlinkSensor is not checked, it then allows polling from 1.5 s and calls
        /// setPolling(true); because manual measurement was just selected, the timer stays off and
        /// the status shows 'Manual'.
        /// </summary>
        private void radioI2C_CheckedChanged(object sender, EventArgs e)
        {
            if (radioI2C.Checked)
            {
                if (MessageBox.Show(String.Format("This will disable polling temporarily.\r\nContinue?\r\n"), "Communication Change", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    rbStreaming.Checked = true;
                    rbThpManual.Checked = true;
                    UARTenabled = false;
                    grpMode.Enabled = false;
                    grpPoll.Enabled = true;

                    sendCommand("%S 0\r\n");
                    System.Threading.Thread.Sleep(3000);
                    sendCommand("%i 1\r\n");
                    System.Threading.Thread.Sleep(50);
                    if (!rbBlinkSensor.Checked)
                    {
                        sendCommand("%S 1\r\n");
                        System.Threading.Thread.Sleep(1000);
                        PollLimit = 1.5;

                        setPolling(true);

                }
                    Cursor.Current = Cursors.Default;
                }
                else
                {
                    // Cancel puts UART back without sending its mode commands again.
                    radioUART.CheckedChanged -= radioUART_CheckedChanged;
                    radioUART.Checked = true;
                    radioUART.CheckedChanged += radioUART_CheckedChanged;
                }
            }
        }

        /// <summary>
        /// Builds a new dialog on each click. On OK, logging is switched on and four header lines
        /// are appended: a title line, the current local time, the serial number (0 if none has
        /// been read) and the column names that parseLine's records follow. Record is disabled and
        /// Stop enabled, so only one recording runs at a time.
        /// </summary>
        private void btnRecord_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveLogFileDialog = new SaveFileDialog();

            saveLogFileDialog.Title = "Save Log File";
            saveLogFileDialog.DefaultExt = ".csv";
            saveLogFileDialog.Filter = "csv files (*.csv)|*.csv";
            saveLogFileDialog.OverwritePrompt = true;
            saveLogFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            if (saveLogFileDialog.ShowDialog() == DialogResult.OK)
            {
                DataloggingEnabled = true;
                filename = saveLogFileDialog.FileName;

                File.AppendAllText(filename, "Recorded by PELDERIX Sensor Evaluation Board" + "\r\n");
                File.AppendAllText(filename, DateTime.Now.ToString() + "\r\n");
                File.AppendAllText(filename, serialNumber.ToString() + "\r\n");
                File.AppendAllText(filename, "Timestamp,CO2 ppm,Temperature C,Pressure mB,%RH,AH g/m^3" + "\r\n");
                

                btnStopRecording.Enabled = true;
                btnRecord.Enabled = false;
            }
        }

        /// <summary>
        /// Only clears the flag and swaps the buttons. The filename is kept, and the file needs no
        /// closing because each write opens and closes it.
        /// </summary>
        private void btnStopRecording_Click(object sender, EventArgs e)
        {
            DataloggingEnabled = false;
            btnStopRecording.Enabled = false;
            btnRecord.Enabled = true;
        }

        /// <summary>
        /// File.AppendAllText opens, writes and closes the file for each record and creates it if
        /// it is missing. An IO error here propagates into parseLine and is dropped by
        /// seb_lineReceived's catch.
        /// </summary>
        private void storeDataToLogFile(string dataString)
        {
            File.AppendAllText(filename, dataString);
        }

        #region Validation methods
        /// <summary>
        /// Enter applies the value through the Set button's handler. After that, only control
        /// characters, digits and '.' pass, so letters and minus signs are discarded; Enter is
        /// itself a control character and passes.
        /// </summary>
        private void pollTimingTxtValidation(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnSetAutoPoll_Click(sender, e);
            }
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same pattern for the THP poll period, applied through btnSetThpPoll_Click.
        /// </summary>
        private void pollThpTimingTxtValidation(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnSetThpPoll_Click(sender, e);
            }
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }
        
        /// <summary>
        /// Digits only, since the known-gas value is parsed as an integer; Enter runs the
        /// calibration, including its confirmation.
        /// </summary>
        private void xCommandTxtValidation(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnX_Click(sender, e);
            }
            
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shared by both auto-zero boxes, so Enter in either one runs btnAutoZero_Click; '.' is
        /// allowed because both values are parsed as doubles.
        /// </summary>
        private void autoZeroTxtValidation(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnAutoZero_Click(sender, e);
            }
            
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar) && e.KeyChar != '.')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Digits only; Enter submits through btnPressComp_Click_1, which checks the range.
        /// </summary>
        private void PressureCompTxtValidation(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnPressComp_Click_1(sender, e);
            }
            
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Digits only; Enter sends the filter value through btnAveraging_Click.
        /// </summary>
        private void AveragingTxtValidation(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnAveraging_Click(sender, e);
            }
            
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Digits only; Enter applies the pulse count through btnBlinkPulses_Click.
        /// </summary>
        private void k3PulsesTxtValidation(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnBlinkPulses_Click(sender, e);
            }

            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Digits only; Enter applies the cycle count through btnBlinkCycles_Click.
        /// </summary>
        private void k3CyclesTxtValidation(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                btnBlinkCycles_Click(sender, e);
            }
            
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        } 
        #endregion

        #endregion

        #region Chart methods
        /// <summary>
        /// Fixes the CO2 axis from 0 to the chosen range. It also runs when setMultiplier selects
        /// the first entry, which gives 0 to 2000.
        /// </summary>
        private void cmbRange_SelectedIndexChanged(object sender, EventArgs e)
        {
            chartYaxisMaximum = int.Parse(cmbRange.Text);

            chrtCO2.ChartAreas[0].AxisY.Minimum = 0;
            chrtCO2.ChartAreas[0].AxisY.Maximum = chartYaxisMaximum;
        }

        /// <summary>
        /// Trims the oldest points until at most chartScrollTrigger remain, then adds the new one,
        /// so the trace scrolls left with 101 points. The chart point is scaled by multiplier,
        /// while the text box shows the raw value.
        /// </summary>
        private void updateChart(UInt16 value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => {
                    updateChart(value);
                }));

                return;
            }

            while (chrtCO2.Series[0].Points.Count > chartScrollTrigger)
                chrtCO2.Series[0].Points.RemoveAt(0);

            chrtCO2.ChartAreas[0].RecalculateAxesScale();
            chrtCO2.Series[0].Points.Add(value * multiplier);

            txtCO2Disp.Text = value.ToString();

        }

        /// <summary>
        /// Scrolls like updateChart and also fits the Y range to the kept points: the rounded
        /// maximum plus 2 and the rounded minimum minus 2. For values from 21.4 to 23.6, the axis
        /// runs from 19 to 26; a single point of 22.0 gives 20 to 24.
        /// </summary>
        private  void updateTempChart(float value)
        {

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => {
                    updateTempChart(value);
                }));
                return;
            }

            while (chrtTemperature.Series[0].Points.Count > chartScrollTrigger)
                chrtTemperature.Series[0].Points.RemoveAt(0);

            chrtTemperature.ChartAreas[0].RecalculateAxesScale();
            chrtTemperature.Series[0].Points.Add(value);
            chrtTemperature.ChartAreas[0].AxisY.Maximum = Convert.ToInt32(chrtTemperature.Series[0].Points.FindMaxByValue().YValues[0]) + 2;
            chrtTemperature.ChartAreas[0].AxisY.Minimum = Convert.ToInt32(chrtTemperature.Series[0].Points.FindMinByValue().YValues[0]) - 2;
            txtTempDisp.Text = value.ToString();


        }

        /// <summary>
        /// Works like updateTempChart with a margin of 1 mB on each side; for example, readings
        /// from 1012.6 to 1013.2 give an axis from 1012 to 1014.
        /// </summary>
        private void updatePresChart(float value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => {
                    updatePresChart(value);
                }));
                return;
            }

            while (chrtPressure.Series[0].Points.Count > chartScrollTrigger)
                chrtPressure.Series[0].Points.RemoveAt(0);

            chrtPressure.ChartAreas[0].RecalculateAxesScale();
            chrtPressure.Series[0].Points.Add(value);
            chrtPressure.ChartAreas[0].AxisY.Maximum = Convert.ToInt32(chrtPressure.Series[0].Points.FindMaxByValue().YValues[0]) + 1;
            chrtPressure.ChartAreas[0].AxisY.Minimum = Convert.ToInt32(chrtPressure.Series[0].Points.FindMinByValue().YValues[0]) - 1;
            txtPresDisp.Text = value.ToString();

        }

        /// <summary>
        /// Current points are never trimmed here; btnPollCurrent_Click clears them. X comes from
        /// currentCount before parseLine increments it, so the first sample after a reset sits at
        /// (0 + 100) * 0.1176 = 11.76, and each counted sample moves the next point 0.1176 further.
        /// </summary>
        private void updateCurrentChart(UInt16 value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => {
                    updateCurrentChart(value);
                }));
                return;
            }

            chrtCurrent.Series[0].Points.AddXY((currentCount+100) * 0.0588 * 2, value);

            chrtCurrent.ChartAreas[0].AxisX.RoundAxisValues();

        }

        /// <summary>
        /// Margin of 2 %RH on each side, as for temperature.
        /// </summary>
        private void updateRhChart(float value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => {
                    updateRhChart(value);
                }));
                return;
            }

            while (chrtRH.Series[0].Points.Count > chartScrollTrigger)
                chrtRH.Series[0].Points.RemoveAt(0);

            chrtRH.ChartAreas[0].RecalculateAxesScale();
            chrtRH.Series[0].Points.Add(value);
            chrtRH.ChartAreas[0].AxisY.Maximum = Convert.ToInt32(chrtRH.Series[0].Points.FindMaxByValue().YValues[0]) + 2;
            chrtRH.ChartAreas[0].AxisY.Minimum = Convert.ToInt32(chrtRH.Series[0].Points.FindMinByValue().YValues[0]) - 2;
            txtRHDisp.Text = value.ToString();

        }

        /// <summary>
        /// Margin of 1 g/m^3 on each side.
        /// </summary>
        private void updateAHChart(float value)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => {
                    updateAHChart(value);
                }));
                return;
            }

            while (chrtAH.Series[0].Points.Count > chartScrollTrigger)
                chrtAH.Series[0].Points.RemoveAt(0);

            chrtAH.ChartAreas[0].RecalculateAxesScale();
            chrtAH.Series[0].Points.Add(value);
            chrtAH.ChartAreas[0].AxisY.Maximum = Convert.ToInt32(chrtAH.Series[0].Points.FindMaxByValue().YValues[0]) + 1;
            chrtAH.ChartAreas[0].AxisY.Minimum = Convert.ToInt32(chrtAH.Series[0].Points.FindMinByValue().YValues[0]) - 1;
            txtAHDisp.Text = value.ToString();

        }
        #endregion

        /// <summary>
        /// All six charts sit at the panel's origin and are sized to fill it, so whichever chart is
        /// shown already has the right size. Zero widths or heights are skipped.
        /// </summary>
        private void pnlCentral_SizeChanged(object sender, EventArgs e)
        {
            if (pnlCentral.Width > 0 & pnlCentral.Height > 0)
            {
                chrtCO2.Height = pnlCentral.Height;
                chrtCO2.Width = pnlCentral.Width;

                chrtTemperature.Height = pnlCentral.Height;
                chrtTemperature.Width = pnlCentral.Width;

                chrtPressure.Height = pnlCentral.Height;
                chrtPressure.Width = pnlCentral.Width;

                chrtCurrent.Height = pnlCentral.Height;
                chrtCurrent.Width = pnlCentral.Width;

                chrtRH.Height = pnlCentral.Height;
                chrtRH.Width = pnlCentral.Width;

                chrtAH.Height = pnlCentral.Height;
                chrtAH.Width = pnlCentral.Width;
            }
        }

        /// <summary>
        /// Each chart radio handler runs on both check and uncheck and always shows its own chart,
        /// so the handler that runs last decides which chart is visible.
        /// </summary>
        private void rbCO2Chrt_CheckedChanged_1(object sender, EventArgs e)
        {
            chrtCO2.Show();
            chrtTemperature.Hide();
            chrtPressure.Hide();
            chrtCurrent.Hide();
            chrtRH.Hide();
            chrtAH.Hide();
        }

        private void rbTempChrt_CheckedChanged(object sender, EventArgs e)
        {
            chrtCO2.Hide();
            chrtTemperature.Show();
            chrtPressure.Hide();
            chrtCurrent.Hide();
            chrtRH.Hide();
            chrtAH.Hide();
        }

        private void rbPressChrt_CheckedChanged(object sender, EventArgs e)
        {
            chrtCO2.Hide();
            chrtTemperature.Hide();
            chrtPressure.Show();
            chrtCurrent.Hide();
            chrtRH.Hide();
            chrtAH.Hide();
        }

        private void rbCurrentChrt_CheckedChanged(object sender, EventArgs e)
        {
            chrtCO2.Hide();
            chrtTemperature.Hide();
            chrtPressure.Hide();
            chrtCurrent.Show();
            chrtRH.Hide();
            chrtAH.Hide();
        }

        private void rbRHChrt_CheckedChanged(object sender, EventArgs e)
        {
            chrtCO2.Hide();
            chrtTemperature.Hide();
            chrtPressure.Hide();
            chrtCurrent.Hide();
            chrtRH.Show();
            chrtAH.Hide();
        }

        private void rbAHChrt_CheckedChanged(object sender, EventArgs e)
        {
            chrtCO2.Hide();
            chrtTemperature.Hide();
            chrtPressure.Hide();
            chrtCurrent.Hide();
            chrtRH.Hide();
            chrtAH.Show();
        }

        #region Zeroing and Calibration
        /// <summary>
        /// Sets the zero calibration after confirmation. When rbBlinkSensor is checked, it refuses
        /// while timed polling is on; otherwise it sends '%S 1' and '%W', then either a blank line
        /// and 'U' over UART or a register write over I2C, waits five seconds and sends '%S 0'.
        /// Otherwise one command chosen by UARTenabled is sent. The zero display is set to 0
        /// locally, without waiting for a reply.
        /// </summary>
        private void btnU_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("WARNING - This will change the sensor zero calibration", "Calibration", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                if (rbBlinkSensor.Checked)
                {
                    if (checkPollingPopup())
                    {
                        System.Threading.Thread.Sleep(1000);
                        sendCommand("%S 1\r\n");
                        System.Threading.Thread.Sleep(50);
                        sendCommand("%W\r\n");
                        System.Threading.Thread.Sleep(500);

                        if (radioUART.Checked)
                        {
                            sendCommand("\r\n");
                            System.Threading.Thread.Sleep(500);
                            sendCommand("U\r\n");
                        }
                        else
                        {
                            sendCommand("%wr8 5 2\r\n");
                        }
                        System.Threading.Thread.Sleep(5000);
                        sendCommand("%S 0\r\n");

                        txtZeroCO2Disp.Text = "0";
                    }
                }
                else
                {
                    if (UARTenabled)
                    {
                        sendCommand("U\r\n");
                    }
                    else
                    {
                        sendCommand("%wr8 5 2\r\n");
                        System.Threading.Thread.Sleep(2000);
                    }
                    txtZeroCO2Disp.Text = "0";
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same sequence as btnU_Click, with 'G' or register value 1 and the display set to 400.
        /// </summary>
        private void btnG_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("WARNING - This will change the sensor zero calibration", "Calibration", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                if (rbBlinkSensor.Checked)
                {
                    if (checkPollingPopup())
                    {
                        System.Threading.Thread.Sleep(1000);
                        sendCommand("%S 1\r\n");
                        System.Threading.Thread.Sleep(50);
                        sendCommand("%W\r\n");
                        System.Threading.Thread.Sleep(500);


                        if (radioUART.Checked)
                        {
                            sendCommand("\r\n");
                            System.Threading.Thread.Sleep(500);
                            sendCommand("G\r\n");
                        }
                        else
                        {
                            sendCommand("%wr8 5 1\r\n");
                        }
                        System.Threading.Thread.Sleep(5000);
                        sendCommand("%S 0\r\n");

                        txtZeroCO2Disp.Text = "400";
                    }
                }
                else
                {
                    if (UARTenabled)
                    {
                        sendCommand("G\r\n");
                    }
                    else
                    {
                        sendCommand("%wr8 5 1\r\n");
                        System.Threading.Thread.Sleep(2000);
                    }
                    txtZeroCO2Disp.Text = "400";
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Same sequence with a user-entered value; text that is not a whole number is sent as 0.
        /// Over I2C the value is written to one register first, and after a wait the command value
        /// 4 is written to another.
        /// </summary>
        private void btnX_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(String.Format("WARNING - This will change the sensor zero calibration.\r\n Ensure that the units are correct. For the sensor type you have selected use {0}\r\n", zeroUnits), "Calibration", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                int valuetoSend = 0;
                if (!Int32.TryParse(txtX.Text, out valuetoSend))
                    valuetoSend = 0;

                Cursor.Current = Cursors.WaitCursor;
                if (rbBlinkSensor.Checked)
                {
                    if (checkPollingPopup())
                    {
                        System.Threading.Thread.Sleep(1000);
                        sendCommand("%S 1\r\n");
                        System.Threading.Thread.Sleep(50);
                        sendCommand("%W\r\n");
                        System.Threading.Thread.Sleep(500);

                        if (radioUART.Checked)
                        {
                            sendCommand("\r\n");
                            System.Threading.Thread.Sleep(500);
                            sendCommand("X " + valuetoSend.ToString() + "\r\n");
                        }
                        else
                        {
                            sendCommand("%wr16 20 " + valuetoSend.ToString() + "\r\n");
                            System.Threading.Thread.Sleep(500);
                            sendCommand("%wr8 5 4\r\n");
                        }
                        System.Threading.Thread.Sleep(5000);
                        sendCommand("%S 0\r\n");


                        txtZeroCO2Disp.Text = valuetoSend.ToString();
                    }
                }
                else
                {
                    if (UARTenabled)
                    {
                        sendCommand("X " + valuetoSend.ToString() + "\r\n");
                    }
                    else
                    {
                        sendCommand("%wr16 20 " + valuetoSend.ToString() + "\r\n");
                        System.Threading.Thread.Sleep(2000);
                        sendCommand("%wr8 5 4\r\n");
                    }


                    txtZeroCO2Disp.Text = valuetoSend.ToString();
                }
                Cursor.Current = Cursors.Default;
            }
        }
                
        /// <summary>
        /// Accepts 750 to 1050 inclusive. Empty or non-numeric text becomes 0 and is rejected with
        /// the range message, so nothing is sent. The send path matches the zero buttons: the
        /// rbBlinkSensor path uses the '%S 1' and '%W' sequence, and the others send one command
        /// chosen by UARTenabled.
        /// </summary>
        private void btnPressComp_Click_1(object sender, EventArgs e)
        {
            int valuetoSend = 0;
            if (!Int32.TryParse(txtPressCompSend.Text, out valuetoSend))
                valuetoSend = 0;

            if (valuetoSend < 750 || valuetoSend > 1050)
            {
                MessageBox.Show("Pressure compensation value must be between 750mB and 1050mB.", "Pressure Compensation", MessageBoxButtons.OK);
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                if (rbBlinkSensor.Checked)
                {
                    if (checkPollingPopup())
                    {
                        System.Threading.Thread.Sleep(1000);
                        sendCommand("%S 1\r\n");
                        System.Threading.Thread.Sleep(50);
                        sendCommand("%W\r\n");
                        System.Threading.Thread.Sleep(500);

                        if (radioUART.Checked)
                        {
                            sendCommand("\r\n");
                            System.Threading.Thread.Sleep(500);
                            sendCommand("[ " + valuetoSend.ToString() + "\r\n");
                        }
                        else
                        {
                            sendCommand("%wr16 118 " + valuetoSend.ToString() + "\r\n");
                        }
                        System.Threading.Thread.Sleep(5000);
                        sendCommand("%S 0\r\n");
                        txtPressCompDisp.Text = valuetoSend.ToString();
                    }
                }
                else
                {
                    if (UARTenabled)
                    {
                        sendCommand("[ " + valuetoSend.ToString() + "\r\n");
                    }
                    else
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        sendCommand("%wr16 118 " + valuetoSend.ToString() + "\r\n");
                        System.Threading.Thread.Sleep(2000);
                        Cursor.Current = Cursors.Default;
                    }
                    txtPressCompDisp.Text = valuetoSend.ToString();
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// After confirmation, sends the initial and normal intervals, using 1.0 and 8.0 when a box
        /// does not parse as a number. UART sends both values in one command; I2C writes two
        /// registers two seconds apart. The rbBlinkSensor handler disables this button and both
        /// boxes.
        /// </summary>
        private void btnAutoZero_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(String.Format("WARNING - This will change the sensor automatic calibration.\r\n Make sure to include 1 decimal place, i.e. 8.0\r\n", zeroUnits), "Auto-Calibration", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                double zeroHours = 0.0;
                double zeroDays = 0.0;
                if (!Double.TryParse(txtAutoZeroDays.Text, out zeroDays))
                    zeroDays = 8.0;

                if (!Double.TryParse(txtAutoZeroInitial.Text, out zeroHours))
                    zeroHours = 1.0;

                if (UARTenabled)
                {
                    sendCommand("@ " + zeroHours.ToString() + " " + zeroDays.ToString() + "\r\n");
                }
                else
                {
                    Cursor.Current = Cursors.WaitCursor;
                    sendCommand("%wr8 6 " + zeroHours.ToString() + "\r\n");
                    System.Threading.Thread.Sleep(2000);
                    sendCommand("%wr8 8 " + zeroDays.ToString() + "\r\n");
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Sends a filter value from 1 to 256 inclusive. Out-of-range values get a message, and
        /// text that is not an integer is ignored without one. The display copies the box text
        /// rather than the parsed number.
        /// </summary>
        private void btnAveraging_Click(object sender, EventArgs e)
        {
            int setAveraging = 0;
            if (Int32.TryParse(txtAveragingToSend.Text, out setAveraging))
            {
                if (setAveraging < 1 || setAveraging > 256)
                {
                    MessageBox.Show("Filter value must be between 1 and 256.", "Filter Setting", MessageBoxButtons.OK);
                }
                else
                {
                    if (UARTenabled)
                    {
                        sendCommand("A " + setAveraging.ToString() + "\r\n");
                    }
                    else
                    {
                        sendCommand("%wr8 4 " + setAveraging.ToString() + "\r\n");
                    }
                    txtAveragingDisp.Text = txtAveragingToSend.Text;
                }
            }
        }

        /// <summary>
        /// Refused while timed polling is on. Counts below 100 are rejected, and unparsable text
        /// sends nothing. Otherwise, after the '%S 1' and '%W' sequence, the count goes out with
        /// '@' over UART or as a register write over I2C, followed five seconds later by '%S 0'.
        /// </summary>
        private void btnBlinkCycles_Click(object sender, EventArgs e)
        {
            if (checkPollingPopup())
            {
                Cursor.Current = Cursors.WaitCursor;

                int numCycles;
                if (Int32.TryParse(txtBlinkCycles.Text, out numCycles))
                {
                    if (numCycles < 100)
                    {
                        MessageBox.Show("Blink Cycles value must be greater than 100.", "Blink Cycles Settings", MessageBoxButtons.OK);
                    }
                    else
                    {

                        System.Threading.Thread.Sleep(1000);
                        sendCommand("%S 1\r\n");
                        System.Threading.Thread.Sleep(50);
                        sendCommand("%W\r\n");
                        System.Threading.Thread.Sleep(500);

                        if (radioUART.Checked)
                        {
                            sendCommand("\r\n");
                            System.Threading.Thread.Sleep(500);
                            sendCommand("@ " + numCycles.ToString() + "\r\n");
                        }
                        else
                        {
                            sendCommand("%wr16 26 " + numCycles.ToString() + "\r\n");
                        }
                        System.Threading.Thread.Sleep(5000);
                        sendCommand("%S 0\r\n");
                    }
                }
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Accepts a pulse count from 1 to 32. Over I2C the register value is count * 256 + 200;
        /// for example, 4 gives 1224. PollLimit is recomputed from Averaging, which is the last
        /// value parsed from an a or A reply, and the filter display shows the typed count.
        /// </summary>
        private void btnBlinkPulses_Click(object sender, EventArgs e)
        {
            if (checkPollingPopup())
            {
                Cursor.Current = Cursors.WaitCursor;

                int numPulses;
                if (Int32.TryParse(txtBlinkPulses.Text, out numPulses))
                {
                    if (numPulses < 1 || numPulses > 32)
                    {
                        MessageBox.Show("Blink npulse value must be between 1 and 32.", "Blink Pulse Settings", MessageBoxButtons.OK);
                    }
                    else
                    {

                        System.Threading.Thread.Sleep(1000);
                        sendCommand("%S 1\r\n");
                        System.Threading.Thread.Sleep(50);
                        sendCommand("%W\r\n");
                        System.Threading.Thread.Sleep(500);

                        if (radioUART.Checked)
                        {
                            sendCommand("\r\n");
                            System.Threading.Thread.Sleep(500);
                            sendCommand("A " + numPulses.ToString() + "\r\n");
                        }
                        else
                        {
                            numPulses = numPulses * 256 + 200;
                            sendCommand("%wr16 42 " + numPulses.ToString() + "\r\n");
                        }
                        PollLimit = (Averaging * 0.21875) + 3.5 + 3;
                        System.Threading.Thread.Sleep(5000);
                        sendCommand("%S 0\r\n");
                        txtAveragingDisp.Text = txtBlinkPulses.Text;
                    }
                }
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        #region Sensor Mode and Polling Selection
        /// <summary>
        /// Stops measurement and the CO2 poll timer; both status boxes read 'Stopped'.
        /// </summary>
        private void btnK0_Click(object sender, EventArgs e)
        {
            sendCommand("K 0\r\n");
            setPolling(false);
            txtPollingMode.Text = "Stopped";
            txtKMode.Text = "Stopped";

        }

        /// <summary>
        /// Continuous mode uses no timer, so polling is switched off.
        /// </summary>
        private void btnK1_Click(object sender, EventArgs e)
        {
            sendCommand("K 1\r\n");
            setPolling(false);
            txtPollingMode.Text = "Auto";
            txtKMode.Text = "Continuous";


        }

        /// <summary>
        /// Poll mode opens the poll group; setPolling then sets txtPollingMode to the period or to
        /// 'Manual'.
        /// </summary>
        private void btnK2_Click(object sender, EventArgs e)
        {
            sendCommand("K 2\r\n");
            setPolling(true);
                      
            txtKMode.Text = "Polling";
        }

        /// <summary>
        /// Both product branches set the same scale, units and range list. Selecting index 0 runs
        /// cmbRange_SelectedIndexChanged, which fixes the CO2 axis at 0 to 2000. With neither
        /// product checked, nothing changes.
        /// </summary>
        private void setMultiplier()
        {
            if (rbLP3Sensor.Checked)
            {
                multiplier = 1.0f;
                zeroUnits = "ppm";
                cmbRange.Items.Clear();
                cmbRange.Items.Add(2000);
                cmbRange.Items.Add(5000);
                cmbRange.Items.Add(10000);
                cmbRange.SelectedIndex = 0;
                chrtCO2.ChartAreas[0].AxisY.Title = "CO2 Concentration (ppm)";
            }

            if (rbBlinkSensor.Checked)
            {
                multiplier = 1.0f;
                zeroUnits = "ppm";
                cmbRange.Items.Clear();
                cmbRange.Items.Add(2000);
                cmbRange.Items.Add(5000);
                cmbRange.Items.Add(10000);
                cmbRange.SelectedIndex = 0;
                chrtCO2.ChartAreas[0].AxisY.Title = "CO2 Concentration (ppm)";

            }
        }

        /// <summary>
        /// Order matters: showControls(true) first enables every group, and the lines after it
        /// narrow that down for this product. Checking radioUART may run its handler, with several
        /// seconds of waits and the continuous-mode command, before this product's configuration
        /// commands are sent. getSensorInfo then queries serial number, filter, pressure
        /// compensation and hours. Any exception is swallowed, and unchecking re-enables the Blink
        /// choice.
        /// </summary>
        private void rbLP3Sensor_CheckedChanged(object sender, EventArgs e)
        {
            if (rbLP3Sensor.Checked)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    showControls(true);
                    setMultiplier();
                    groupBox2.Enabled = false;
                    rbBlinkSensor.Enabled = false;
                    rbExtraSensor2.Enabled = false;
                    grpMode.Enabled = true;
                    grpZero.Enabled = true;

                    setPolling(false);

                    radioUART.Checked = true;
                    label23.Text = "Filter";

                    sendCommand("%S 0\r\n");
                    sendCommand("%K 0\r\n");
                    System.Threading.Thread.Sleep(50);
                    sendCommand("%U 0\r\n");
                    System.Threading.Thread.Sleep(50);
                    sendCommand("%S 1\r\n");
                    System.Threading.Thread.Sleep(50);

                    sendCommand("K 1\r\n");
                    txtPollingMode.Text = "Auto";
                    txtKMode.Text = "Continuous";

                    System.Threading.Thread.Sleep(500);
                    getSensorInfo();

                    Cursor.Current = Cursors.Default;
                }
                catch
                {
                }
            }
            else
            {
                rbBlinkSensor.Enabled = true;
            }
        }

        /// <summary>
        /// Configures the sensor first and enables controls afterwards. After '%S 1' and a
        /// one-second wait, it sends a blank line, queries the sensor and sends '%S 0' with a
        /// three-second wait. Then the Blink settings group and the poll group open, the mode and
        /// filter groups close, and the auto-zero and hours controls are disabled; unchecking
        /// re-enables them.
        /// </summary>
        private void rbBlinkSensor_CheckedChanged(object sender, EventArgs e)
        {
            if (rbBlinkSensor.Checked)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    setMultiplier();
                    radioUART.Checked = true;
                    
                    txtKMode.Text = "Blink";

                    sendCommand("%S 0\r\n");
                    sendCommand("%K 3\r\n");
                    System.Threading.Thread.Sleep(50);
                    sendCommand("%U 1\r\n");
                    System.Threading.Thread.Sleep(50);
                    sendCommand("%S 1\r\n");
                    System.Threading.Thread.Sleep(1000);
                    sendCommand("\r\n");
                    System.Threading.Thread.Sleep(50);
                    getSensorInfo();
                    System.Threading.Thread.Sleep(100);
                    sendCommand("%S 0\r\n");
                    System.Threading.Thread.Sleep(3000);
                    
                    showControls(true);
                    rbLP3Sensor.Enabled = false;
                    rbExtraSensor2.Enabled = false;
                    groupBox2.Enabled = true;
                    grpMode.Enabled = false;
                    grpPoll.Enabled = true;
                    groupBox6.Enabled = false;
                    setPolling(true);
                    
                    label23.Text = "No. of Pulses";
                    btnAutoZero.Enabled = false;
                    txtAutoZeroDays.Enabled = false;
                    txtAutoZeroInitial.Enabled = false;
                    txtHoursRan.Enabled = false;
                    label34.Enabled = false;

                    Cursor.Current = Cursors.Default;
                }
                catch
                {

                }
            }
            else
            {
                txtHoursRan.Enabled = true;
                label34.Enabled = true;
                rbLP3Sensor.Enabled = true;
                btnAutoZero.Enabled = true;
                txtAutoZeroDays.Enabled = true;
                txtAutoZeroInitial.Enabled = true;
            }
        }

        /// <summary>
        /// Follows the rbLP3Sensor_CheckedChanged sequence with '%K 2' and '%U 1' and also disables
        /// the communications group, so UART stays selected. This radio button starts disabled in
        /// InitializeComponent.
        /// </summary>
        private void rbExtraSensor2_CheckedChanged(object sender, EventArgs e)
        {
        if (rbExtraSensor2.Checked)
        {
          try
          {
            Cursor.Current = Cursors.WaitCursor;

            showControls(true);
            setMultiplier();
            groupBox2.Enabled = false;
            rbBlinkSensor.Enabled = false;
            rbLP3Sensor.Enabled = false;
            grpMode.Enabled = true;
            grpZero.Enabled = true;

            setPolling(false);

            radioUART.Checked = true;

            groupBox5.Enabled = false;

            label23.Text = "Filter";

            sendCommand("%S 0\r\n");
            sendCommand("%K 2\r\n");
            System.Threading.Thread.Sleep(50);
            sendCommand("%U 1\r\n");
            System.Threading.Thread.Sleep(50);
            sendCommand("%S 1\r\n");
            System.Threading.Thread.Sleep(50);

            sendCommand("K 1\r\n");
            txtPollingMode.Text = "Auto";
            txtKMode.Text = "Continuous";

            System.Threading.Thread.Sleep(500);
            getSensorInfo();

            Cursor.Current = Cursors.Default;
          }
          catch
          {
          }
        }
        else
        {
          rbBlinkSensor.Enabled = true;
          groupBox5.Enabled = true;
          rbLP3Sensor.Enabled = true;
        }
        }

        /// <summary>
        /// Opens or closes the poll group and sets the CO2 timer. With timed polling chosen, the
        /// period text must parse and be at least PollLimit: with '15' and a limit of 10, the timer
        /// runs every 15000 ms. A shorter period shows the minimum and clears the box, and
        /// unparsable text changes nothing. With manual measurement chosen, the timer stops and the
        /// status reads 'Manual'.
        /// </summary>
        private void setPolling(Boolean pollingOn)
        {
            grpPoll.Enabled = pollingOn;
            if (!pollingOn)
            {
                setPollTimer(0);
            }
            else
            {
                if (rbPolling.Checked)
                {
                    float pollTime = 0;
                    if (float.TryParse(txtPolltiming.Text, out pollTime))
                    {
                        if (pollTime >= PollLimit)
                        {
                            setPollTimer(pollTime);
                            txtPollingMode.Text = txtPolltiming.Text;
                        }
                        else
                        {
                            MessageBox.Show(String.Format("Minimum polling period for this sensor type is {0}s.\r\n",PollLimit), "Polling Period", MessageBoxButtons.OK);
                            txtPolltiming.Clear();
                        }
                    }
                }
                else
                {
                    setPollTimer(0.0f);
                    txtPollingMode.Text = "Manual";
                }
            }
        }

        /// <summary>
        /// rbPolling.Enabled reads false whenever grpPoll or an outer container is disabled, since
        /// a control's Enabled depends on its parents. When rbPolling has just been unchecked,
        /// either branch stops the timer, because setPolling(true) then takes its manual branch.
        /// </summary>
        private void rbPolling_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPolling.Enabled)
            {
                setPolling(true);
            }
            else
            {
                setPolling(false);
            }
        }

        #region Polling methods
        /// <summary>
        /// Converts seconds to milliseconds, rounded to the nearest integer; 15 gives 15000. Values
        /// that round to 0 ms or below, such as 0 or 0.0004, stop the timer instead, since
        /// Timer.Interval must be positive.
        /// </summary>
        private void setPollTimer(Single timespanSeconds)
        {
            int timerVal = Convert.ToInt32(timespanSeconds * 1000);
            if (timerVal > 0)
            {
                timCO2Poll.Interval = timerVal;
                timCO2Poll.Enabled = true;
            }
            else
            {
                timCO2Poll.Enabled = false;
            }
        }

        /// <summary>
        /// If rbPolling is already checked, the new period is applied by the first call. Otherwise
        /// that call takes the manual branch, and checking rbPolling fires
        /// rbPolling_CheckedChanged, which applies the period.
        /// </summary>
        private void btnSetAutoPoll_Click(object sender, EventArgs e)
        {
            setPolling(true);
            rbPolling.Checked = true;
        }

        /// <summary>
        /// DoEvents first handles pending window messages, including line handlers posted by
        /// seb_lineReceived, before the next query is sent. The query is the same as in
        /// btnPollZ_Click.
        /// </summary>
        private void timCO2Poll_Tick(object sender, EventArgs e)
        {

            Application.DoEvents();
            if (!rbBlinkSensor.Checked)
            {
                if (UARTenabled)
                    sendCommand("Z\r\n");
                else
                    sendCommand("%rd16 2\r\n");
            }
            else
            {
                sendCommand("%B\r\n");
            }
        }
        #endregion

        #region Temptherature Pressure Humidity Polling
        /// <summary>
        /// Same seconds-to-milliseconds rule as setPollTimer, applied to the THP timer.
        /// </summary>
        private void setTHPTimer(Single timespanSeconds)
        {
            int timerVal = Convert.ToInt32(timespanSeconds * 1000);
            if (timerVal > 0)
            {
                timThpPoll.Interval = timerVal;
                timThpPoll.Enabled = true;
            }
            else
            {
                timThpPoll.Enabled = false;
            }
        }

        /// <summary>
        /// Same order as btnSetAutoPoll_Click: if rbThpPolling is already checked, the new period
        /// applies here; otherwise checking it fires rbThpPolling_CheckedChanged, which applies the
        /// period.
        /// </summary>
        private void btnSetThpPoll_Click(object sender, EventArgs e)
        {
            setThpPolling(true);
            rbThpPolling.Checked = true;
        }

        /// <summary>
        /// Reads rbThpPolling rather than its argument. When it is checked, a parsable period
        /// starts the THP timer with no lower limit; for example, '5' gives 5000 ms. Unparsable
        /// text leaves the timer as it was, and when unchecked the timer stops.
        /// </summary>
        private void setThpPolling(Boolean pollingOn)
        {
            if (rbThpPolling.Checked)
            {
                float pollTime = 0;
                if (float.TryParse(txtThpPolling.Text, out pollTime))
                {
                    setTHPTimer(pollTime);
                }
            }
            else
            {
                setTHPTimer(0.0f);
            }
        }

        /// <summary>
        /// Each tick sends the same command as btnPollT_Click.
        /// </summary>
        private void timThpPoll_Tick(object sender, EventArgs e)
        {
            sendCommand("%M\r\n");
        }
        #endregion

        /// <summary>
        /// Runs on both check and uncheck, so selecting manual THP measurement stops the timer.
        /// </summary>
        private void rbThpPolling_CheckedChanged(object sender, EventArgs e)
        {
            setThpPolling(true);
        }

        /// <summary>
        /// Guard for commands that must not overlap timed CO2 polling: it shows a message and
        /// returns false when rbPolling is checked, and returns true otherwise. It looks at the
        /// radio button, not at whether the timer is running.
        /// </summary>
        private Boolean checkPollingPopup()
        {
            if (rbPolling.Checked)
            {
                MessageBox.Show(String.Format("Please disable polling before attempting to change CozIR Blink settings.\r\nYou may enable polling again after the setting has been changed\r\n"), "CozIR Blink Settings Change", MessageBoxButtons.OK);
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        /// <summary>
        /// Sends one CO2 query: '%B' when rbBlinkSensor is checked, otherwise 'Z' over UART or a
        /// register read over I2C. Any reply is handled by parseLine.
        /// </summary>
        private void btnPollZ_Click(object sender, EventArgs e)
        {
            if (!rbBlinkSensor.Checked)
            {
                if (UARTenabled)
                    sendCommand("Z\r\n");
                else
                    sendCommand("%rd16 2\r\n");
            }
            else
            {
                sendCommand("%B\r\n");
            }
        }

        /// <summary>
        /// Sends the same command as btnPollT_Click.
        /// </summary>
        private void btnPollH_Click(object sender, EventArgs e)
        {
            sendCommand("%M\r\n");
        }

        private void btnPollT_Click(object sender, EventArgs e)
        {
            sendCommand("%M\r\n");
        }

        /// <summary>
        /// Sends the CO2 query chosen by UARTenabled, then the THP command; unlike btnPollZ_Click,
        /// it has no rbBlinkSensor branch.
        /// </summary>
        private void btnPollAll_Click(object sender, EventArgs e)
        {
            if (UARTenabled)
                sendCommand("Z\r\n");
            else
                sendCommand("%rd16 2\r\n");
            sendCommand("%M\r\n");
        }

        /// <summary>
        /// Also wired to the Update button in the chart group. It is refused while timed polling is
        /// on and then asks for confirmation. It shows the current chart and resets the count and
        /// the sum before the measurement command, so parseLine's average restarts. The chart is
        /// refilled with 99 zero points at X = i * 0.10428, the last near 10.32, with Y fixed from
        /// 0 to 20000. The ten-second Sleep holds the UI thread, so reply lines posted from another
        /// thread are parsed after it, onto the rebuilt chart.
        /// </summary>
        private void btnPollCurrent_Click(object sender, EventArgs e)
        {
            if (checkPollingPopup())
            {
                if (MessageBox.Show(String.Format("WARNING - This operation can take up to 30s to complete due to high resolution.\r\n"), "Current Measurement", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    rbCurrentChrt.Checked = true;
                    currentCount = 0;
                    CurrentAverage = 0;
                    sendCommand("%m\r\n");

                    chrtCurrent.Series[0].Points.Clear();

                    for (int i = 1; i < 100; i++)
                        chrtCurrent.Series[0].Points.AddXY(i * 0.006 * 17.38, 0);

                    chrtCurrent.ChartAreas[0].AxisY.Minimum = 0;
                    chrtCurrent.ChartAreas[0].AxisY.Maximum = 20000;
                    System.Threading.Thread.Sleep(10000);
                    Cursor.Current = Cursors.Default;
                }
            }
        }
    }
}
