using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using SensorClassExampleProject;
using SensorEvaluationBoardComms;
using SerialPortEvents;
using Xunit;

namespace EmbeddedHardware.Tests
{
    /// <summary>
    /// The program's window against the seb stand-in, driven through frmMain's own handlers. Dialogs
    /// are answered with answer (OK unless a test sets it) and their captions kept; a save dialog
    /// saves to RecordPath.
    /// </summary>
    public sealed class SensorClassExampleProjectTests : IDisposable
    {
        /// <summary>
        /// Binding flags for frmMain's private instance fields and handlers, used by Get and Click.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        readonly frmMain form = new frmMain();
        /// <summary>
        /// Captions of every message box the answerer has closed, in order; tests compare them to
        /// check which validation messages appeared.
        /// </summary>
        readonly List<string> dialogs = new List<string>();
        /// <summary>
        /// Every line the board sent since Connect, with trailing whitespace removed; it is shared
        /// with the port listener, so every read and write takes a lock on it.
        /// </summary>
        readonly List<string> lines = new List<string>();
        /// <summary>
        /// A WinForms timer ticks only while a message loop runs, which is either a modal dialog's
        /// own loop or Application.DoEvents in WaitFor, so it can close dialogs that would
        /// otherwise block the test thread.
        /// </summary>
        readonly System.Windows.Forms.Timer answerer = new System.Windows.Forms.Timer { Interval = 100 };
        /// <summary>
        /// A unique temporary file per test instance, so recording tests never find rows left by an
        /// earlier run.
        /// </summary>
        readonly string RecordPath = Path.Combine(Path.GetTempPath(), "record-" + Guid.NewGuid().ToString("N") + ".csv");
        DeviceOnPty device;
        /// <summary>
        /// The result given to each message box; SwitchesBetweenUartAndI2c sets Cancel to refuse
        /// the switch.
        /// </summary>
        DialogResult answer = DialogResult.OK;

        public SensorClassExampleProjectTests()
        {
            // The flag is a static field, so without this reset a test that switched to I2C would
            // leave the next test's fresh form in that mode.
            typeof(frmMain).GetField("_UARTenabled", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
            answerer.Tick += AnswerDialogs;
            answerer.Start();
        }

        public void Dispose()
        {
            // Disconnects while the form still exists, so the port is closed before the device
            // behind it is disposed.
            if (Get<Button>("bttnConnect").Text == "Disconnect")
                Click("BttnConnect_Click");
            answerer.Stop();
            form.Dispose();
            if (device != null)
                device.Dispose();
        }

        void AnswerDialogs(object sender, EventArgs e)
        {
            // The open-forms list is copied first, because closing a dialog changes the collection
            // during the loop.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                // Dialogs are matched by the name of their runtime type, since the test cannot
                // refer to those types directly.
                if (open.GetType().Name == "MessageBoxForm")
                {
                    dialogs.Add(open.Text);
                    // Setting DialogResult on a modal form ends its loop, so the caller's
                    // ShowDialog returns this value.
                    open.DialogResult = answer;
                }
                else if (open.GetType().Name == "DialogForm")
                {
                    List<Control> controls = Descendants(open).ToList();
                    // The path goes into the plain, editable ComboBox; subclasses and
                    // drop-down-list boxes are skipped by the exact type and style test.
                    controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = RecordPath;
                    controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
                }
            }
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            // Depth first: each control comes before its own children, so nested charts and group
            // boxes are reached too.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }

        T Get<T>(string field)
        {
            // Throws a null reference if the field name is not found, which fails the test at
            // once.
            return (T)typeof(frmMain).GetField(field, Private).GetValue(form);
        }

        void Click(string handler)
        {
            // Passes the form as sender and empty event arguments, the same way a click or a
            // change event would arrive.
            typeof(frmMain).GetMethod(handler, Private).Invoke(form, new object[] { form, EventArgs.Empty });
        }

        /// <summary>
        /// Runs the window's messages, lines re-posted from the serial port among them, until the
        /// condition holds.
        /// </summary>
        static void WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (!condition())
            {
                // The condition is checked before the clock, so a condition that already holds
                // returns without pumping any messages.
                Assert.True(waited.ElapsedMilliseconds < milliseconds, "timed out");
                // Pumping here lets lines posted to the window, timer ticks and the dialog
                // answerer all run on the test thread.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        int Count(string line)
        {
            // Matches by prefix, so " Z " counts every CO2 line while " K 00000" only counts that
            // exact mode reply.
            lock (lines)
                return lines.Count(l => l.StartsWith(line));
        }

        void WaitForLine(string line, int milliseconds = 5000)
        {
            WaitFor(() => Count(line) > 0, milliseconds);
        }

        /// <summary>
        /// The last CO2 value that the board sent.
        /// </summary>
        int LastCo2()
        {
            // Drops the three-character " Z " prefix, so " Z 00450" gives 450; it throws if no CO2
            // line has arrived yet.
            lock (lines)
                return int.Parse(lines.Last(l => l.StartsWith(" Z ")).Substring(3));
        }

        /// <summary>
        /// Connects to a new seb stand-in as the user does: its port in the box, then Connect.
        /// </summary>
        void Connect()
        {
            device = new DeviceOnPty("seb");
            // Reading Handle creates the window handle without showing the form, so lines posted
            // to the window from the port have a target.
            IntPtr handle = form.Handle;
            Get<ComboBox>("cmbbxComPort").Text = device.Port;
            Click("BttnConnect_Click");
            DataReceivedPump.Start(frmMain.pelderixCEB.serialPort);
            // Added after the click, so only lines received once Connect has finished are
            // recorded.
            frmMain.pelderixCEB.lineReceived += (sender, data) => { lock (lines) lines.Add(data.TrimEnd()); };
        }

        [Fact]
        public void BuildsTheWindowWithItsChartsAndTitle()
        {
            // Showing the form runs its load code, which sets the title the assertions check.
            form.Show();

            Assert.Equal("SEB Test Software v1.3", form.Text);
            Assert.Equal(6, Descendants(form).OfType<Chart>().Count());
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is Splash);
        }

        [Fact]
        public void ParsesTheBoardsLinesIntoReadings()
        {
            // Lines carry the board's "\r\n" ending, just as they arrive from the port.
            form.parseLine(" Z 00450\r\n");
            form.parseLine(" T 00025.00 P 01013.25 H 00050.00\r\n");
            form.parseLine(" I 00800\r\n");
            form.parseLine(" I 15000\r\n");

            Assert.Equal(450, form.ZFiltered);
            Assert.Equal(450, Get<Chart>("chrtCO2").Series[0].Points.Last().YValues[0]);
            // The fourth value is absolute humidity; it is not in any line, so the form must
            // compute it from the temperature and relative humidity it parsed.
            Assert.Equal(new[] { 25f, 1013.25f, 50f, 11.51f }, new[] { form.Temperature, form.Pressure, form.RHumidity, form.AHumidity });
            Assert.Equal(11.51, Get<Chart>("chrtAH").Series[0].Points.Last().YValues[0], 2);
            // Each " I " line adds one point to the current chart, so the two lines give two
            // points.
            Assert.Equal(2, Get<Chart>("chrtCurrent").Series[0].Points.Count);
            // (800 + 15000 + (4791.6475 - 2) * 750) / 4791.6475
            Assert.Equal("753", Get<TextBox>("txtCurrentDisp").Text);
        }

        [Fact]
        public void ShowsTheBlinkCurrentForADecimalPollPeriodAndSkipsAnEmptyOne()
        {
            Get<RadioButton>("rbBlinkSensor").Checked = true;
            TextBox period = Get<TextBox>("txtPolltiming");

            // An empty period makes the first line's blink current be skipped, so the box shows
            // only the second line's result.
            period.Text = "";
            form.parseLine(" I 09583\r\n");
            period.Text = "0.5";
            form.parseLine(" I 09583\r\n");

            // 2 * 9583 / (9583.295 * 0.5)
            Assert.Equal("4", Get<TextBox>("txtCurrentDisp").Text);
        }

        [Fact]
        public void DropsALineWhoseCo2IsAbove65535()
        {
            // Called directly with a null sender, so no port is involved.
            MethodInfo received = typeof(frmMain).GetMethod("seb_lineReceived", Private);
            received.Invoke(form, new object[] { null, " Z 00450\r\n" });

            // 70000 does not fit in 16 bits, so the whole line is dropped and the earlier 450
            // stays in both the reading and the box.
            received.Invoke(form, new object[] { null, " Z 70000\r\n" });

            Assert.Equal(450, form.ZFiltered);
            Assert.Equal("450", Get<TextBox>("txtCO2Disp").Text);
        }

        [Fact]
        public void ShowsTheChosenChartAlone()
        {
            form.Show();

            // Invoked directly, without checking the radio button; the handler alone decides which
            // chart is visible.
            Click("rbPressChrt_CheckedChanged");

            Assert.Equal(new[] { "chrtPressure" }, Descendants(form).OfType<Chart>().Where(c => c.Visible).Select(c => c.Name));
        }

        [Fact]
        public void ListsThePortsAndConnectsAndDisconnects()
        {
            // The drop-down handler refills the box from the ports the system lists right now.
            Click("cmbbxComPort_DropDown");
            Assert.Equal(SerialPort.GetPortNames(), Get<ComboBox>("cmbbxComPort").Items.Cast<string>());

            Click("BttnConnect_Click");
            // Connecting with an empty port box raises one message box with an empty caption and
            // leaves the button unchanged.
            Assert.Equal(new[] { "" }, dialogs);
            Assert.Equal("Connect", Get<Button>("bttnConnect").Text);

            Connect();
            Assert.Equal("Disconnect", Get<Button>("bttnConnect").Text);
            // Waits for one CO2 line first, so the disconnect happens while data is flowing.
            WaitForLine(" Z ");
            Click("BttnConnect_Click");
            Assert.Equal("Connect", Get<Button>("bttnConnect").Text);
            Assert.False(frmMain.pelderixCEB.serialPort.IsOpen);
        }

        [Theory]
        [InlineData("rbLP3Sensor", "%K 0")]
        [InlineData("rbBlinkSensor", "%K 3")]
        [InlineData("rbExtraSensor2", "%K 2")]
        public void ChoosingTheSensorTypeReadsTheBoardsInformation(string sensorType, string mode)
        {
            Connect();

            Get<RadioButton>(sensorType).Checked = true;

            WaitFor(() => Get<TextBox>("txtHoursRan").Text != "");
            Assert.Equal(new[] { "123456", "16", "1013", "1234" }, new[] { "txtSerialDisp", "txtAveragingDisp", "txtPressCompDisp", "txtHoursRan" }.Select(box => Get<TextBox>(box).Text));
            // Exactly one mode command with this prefix is expected for the chosen sensor type.
            Assert.Equal(1, Count(" " + mode));
        }

        [Fact]
        public void ContinuousReadingsFillTheCo2ChartAndBox()
        {
            Connect();
            Series co2 = Get<Chart>("chrtCO2").Series[0];

            // The chart holds 101 points; the test waits until the last three, indexes 98 to 100,
            // carry real readings above zero.
            WaitFor(() => co2.Points.Skip(98).All(p => p.YValues[0] > 0));

            Assert.Equal(101, co2.Points.Count);
            Assert.InRange(co2.Points.Last().YValues[0], 400, 500);
            Assert.Equal(co2.Points.Last().YValues[0].ToString(), Get<TextBox>("txtCO2Disp").Text);
        }

        [Fact]
        public void SetsTheSensorsMode()
        {
            Connect();

            Click("btnK0_Click");
            WaitForLine(" K 00000");
            Assert.Equal("Stopped", Get<TextBox>("txtKMode").Text);
            Click("btnK2_Click");
            WaitForLine(" K 00002");
            Assert.Equal("Polling", Get<TextBox>("txtKMode").Text);
            Assert.True(Get<GroupBox>("grpPoll").Enabled);
            int readings = Count(" Z ");
            // In polling mode no CO2 lines should arrive without a poll, so the count must stay
            // the same through 1.2 s of quiet.
            Thread.Sleep(1200);
            Assert.Equal(readings, Count(" Z "));

            Click("btnK1_Click");
            Assert.Equal("Continuous", Get<TextBox>("txtKMode").Text);
            WaitFor(() => Count(" Z ") > readings);
        }

        [Fact]
        public void PollsOnItsTimersAtThePeriodsGiven()
        {
            Connect();
            Get<RadioButton>("radioUART").Checked = true;
            Click("btnK0_Click");
            Get<TextBox>("txtPolltiming").Text = "0.2";
            Click("btnSetAutoPoll_Click");
            // A period of 0.2 is rejected with one "Polling Period" message, and the box is
            // cleared.
            Assert.Equal(new[] { "Polling Period" }, dialogs);
            Assert.Equal("", Get<TextBox>("txtPolltiming").Text);

            Get<TextBox>("txtPolltiming").Text = "1";
            Click("btnSetAutoPoll_Click");
            Get<TextBox>("txtThpPolling").Text = "1";
            Click("btnSetThpPoll_Click");

            int readings = Count(" Z ");
            // With both periods set to 1 s, two more CO2 lines and two THP lines should fit within
            // the 4 s budget.
            WaitFor(() => Count(" Z ") >= readings + 2 && Count(" T ") >= 2, 4000);
            // A 1 s period becomes a 1000 ms timer interval.
            Assert.Equal(1000, Get<System.Windows.Forms.Timer>("timCO2Poll").Interval);
            Assert.Equal("1", Get<TextBox>("txtPollingMode").Text);
            Assert.NotEqual("", Get<TextBox>("txtAHDisp").Text);
        }

        [Fact]
        public void PollsByHandAndMeasuresTheCurrent()
        {
            Connect();
            Click("btnK0_Click");
            WaitForLine(" K 00000");

            Click("btnPollZ_Click");
            Click("btnPollT_Click");
            Click("btnPollH_Click");
            Click("btnPollAll_Click");
            // Waits until three " T " lines have arrived and the humidity box has been filled.
            WaitFor(() => Count(" T ") == 3 && Get<TextBox>("txtRHDisp").Text != "");
            Assert.Equal(LastCo2().ToString(), Get<TextBox>("txtCO2Disp").Text);

            Click("btnPollCurrent_Click");
            // The current poll raises one "Current Measurement" message, which the answerer
            // confirms before the samples arrive.
            Assert.Equal(new[] { "Current Measurement" }, dialogs);
            // The expected total is 99 points plus the 120 samples of the measurement that the
            // comment below sums.
            WaitFor(() => Get<Chart>("chrtCurrent").Series[0].Points.Count == 99 + 120);
            // 30 samples of 15000 uA and 90 of 800 uA: (522000 + (4791.6475 - 120) * 750) / 4791.6475
            Assert.Equal("840", Get<TextBox>("txtCurrentDisp").Text);
        }

        [Fact]
        public void CalibratesTheZeroOverUart()
        {
            Connect();
            Click("btnK0_Click");

            Click("btnU_Click");
            Click("btnPollZ_Click");
            WaitForLine(" U 00000");
            WaitFor(() => Count(" Z ") == 1);
            Assert.InRange(LastCo2(), 0, 30);
            Assert.Equal("0", Get<TextBox>("txtZeroCO2Disp").Text);

            Click("btnG_Click");
            Click("btnPollZ_Click");
            WaitFor(() => Count(" Z ") == 2);
            Assert.InRange(LastCo2(), 370, 430);

            Get<TextBox>("txtX").Text = "1000";
            Click("btnX_Click");
            Click("btnPollZ_Click");
            WaitFor(() => Count(" Z ") == 3);
            Assert.InRange(LastCo2(), 970, 1030);

            Get<TextBox>("txtAutoZeroInitial").Text = "1.5";
            Get<TextBox>("txtAutoZeroDays").Text = "8.0";
            Click("btnAutoZero_Click");
            WaitForLine(" @ 1.5 8");
            // By here four message boxes have been answered during the calibration steps.
            Assert.Equal(4, dialogs.Count);
        }

        [Fact]
        public void SetsPressureCompensationAndFilterWithinTheirRanges()
        {
            Connect();

            Get<TextBox>("txtPressCompSend").Text = "700";
            Click("btnPressComp_Click_1");
            Get<TextBox>("txtAveragingToSend").Text = "300";
            Click("btnAveraging_Click");
            // A pressure of 700 and a filter of 300 are each refused with one message, and no
            // reply lines are expected for them.
            Assert.Equal(new[] { "Pressure Compensation", "Filter Setting" }, dialogs);

            Get<TextBox>("txtPressCompSend").Text = "900";
            Click("btnPressComp_Click_1");
            Get<TextBox>("txtAveragingToSend").Text = "32";
            Click("btnAveraging_Click");
            // The accepted values come back from the board as reply lines, which then fill the
            // display boxes.
            WaitForLine(" [ 00900");
            WaitForLine(" A 00032");
            Assert.Equal("900", Get<TextBox>("txtPressCompDisp").Text);
            Assert.Equal("32", Get<TextBox>("txtAveragingDisp").Text);
        }

        [Fact]
        public void SetsBlinkPulsesAndCycles()
        {
            Connect();
            Get<RadioButton>("rbBlinkSensor").Checked = true;

            Get<TextBox>("txtBlinkPulses").Text = "33";
            Click("btnBlinkPulses_Click");
            Get<TextBox>("txtBlinkCycles").Text = "99";
            Click("btnBlinkCycles_Click");
            // 33 pulses and 99 cycles are refused; 8 pulses and 100 cycles are accepted below.
            Assert.Equal(new[] { "Blink Pulse Settings", "Blink Cycles Settings" }, dialogs);

            Get<TextBox>("txtBlinkPulses").Text = "8";
            Click("btnBlinkPulses_Click");
            Get<TextBox>("txtBlinkCycles").Text = "100";
            Click("btnBlinkCycles_Click");
            WaitForLine(" A 00008");
            WaitForLine(" @ 100");
            // The pulse setting comes back as an " A " line, so it shows in the averaging box.
            Assert.Equal("8", Get<TextBox>("txtAveragingDisp").Text);
        }

        [Fact]
        public void SwitchesBetweenUartAndI2c()
        {
            Connect();

            Get<RadioButton>("radioI2C").Checked = true;
            Assert.False(frmMain.UARTenabled);
            Assert.False(Get<GroupBox>("grpMode").Enabled);
            WaitForLine(" %i 1");

            Get<RadioButton>("radioUART").Checked = true;
            Assert.True(frmMain.UARTenabled);
            WaitForLine(" %i 0");
            WaitForLine(" K 00001");
            Assert.Equal("Continuous", Get<TextBox>("txtKMode").Text);
            Assert.Equal(new[] { "Communication Change" }, dialogs);

            // Cancel answers the confirmation, so the switch to I2C must be undone and UART must
            // stay selected.
            answer = DialogResult.Cancel;
            Get<RadioButton>("radioI2C").Checked = true;
            Assert.True(Get<RadioButton>("radioUART").Checked);
            Assert.True(frmMain.UARTenabled);
            // The refused switch still shows one dialog, which brings the count to two.
            Assert.Equal(2, dialogs.Count);
        }

        [Fact]
        public void CalibratesOverI2c()
        {
            Connect();
            Click("btnK0_Click");
            WaitForLine(" K 00000");
            Get<RadioButton>("radioI2C").Checked = true;

            Click("btnU_Click");
            Click("btnPollZ_Click");
            // In I2C mode the commands reach the board as register writes, which come back as
            // "%wr8" lines.
            WaitForLine(" %wr8 5 2");
            int readings = Count(" Z ");
            WaitFor(() => Count(" Z ") > readings);
            Assert.InRange(LastCo2(), 0, 30);
            Get<TextBox>("txtX").Text = "1000";
            Click("btnX_Click");
            Click("btnPollZ_Click");
            WaitFor(() => Count(" Z ") > readings + 1);
            Assert.InRange(LastCo2(), 970, 1030);

            Get<TextBox>("txtPressCompSend").Text = "900";
            Click("btnPressComp_Click_1");
            Get<TextBox>("txtAveragingToSend").Text = "32";
            Click("btnAveraging_Click");
            Click("btnAutoZero_Click");
            // Each setting appears as its own register write; all four lines must arrive, in any
            // order.
            foreach (string line in new[] { " %wr16 118 900", " %wr8 4 32", " %wr8 6 1", " %wr8 8 8" })
                WaitForLine(line);
        }

        [Fact]
        public void RecordsReceivedLinesToACsvFile()
        {
            Connect();

            Click("btnRecord_Click");
            // Six lines means four header lines plus at least two data rows.
            WaitFor(() => File.Exists(RecordPath) && File.ReadAllLines(RecordPath).Length >= 6);
            Click("btnStopRecording_Click");
            Application.DoEvents();
            int rows = File.ReadAllLines(RecordPath).Length;
            Thread.Sleep(1200);
            // Lets any write that was still pending run, so a row appended after stopping would be
            // caught by the count below.
            Application.DoEvents();

            string[] file = File.ReadAllLines(RecordPath);
            Assert.Equal(rows, file.Length);
            Assert.Equal("Recorded by PELDERIX Sensor Evaluation Board", file[0]);
            Assert.Equal("Timestamp,CO2 ppm,Temperature C,Pressure mB,%RH,AH g/m^3", file[3]);
            // Only CO2 lines arrive in continuous mode, so each row has a timestamp, a CO2 value
            // and four empty fields.
            Assert.Matches(@"^  \d\d/\d\d/\d\d \d\d:\d\d:\d\d\.\d{3},\d+,,,,$", file[4]);
        }

        [Fact]
        public void TheTerminalViewShowsLinesAndSendsCommands()
        {
            Connect();
            FieldInfo listeners = typeof(SensorEvaluationBoard).GetField("lineReceived", Private);
            // Counts the handlers on the board's private lineReceived event before the terminal
            // opens.
            int before = ((Delegate)listeners.GetValue(frmMain.pelderixCEB)).GetInvocationList().Length;

            Click("btnTerminalView_Click");
            frmTerminal terminal = Application.OpenForms.OfType<frmTerminal>().Single();
            TextBox received = (TextBox)typeof(frmTerminal).GetField("txtReceived", Private).GetValue(terminal);
            WaitFor(() => received.Text.Contains(" Z "));
            ((TextBox)typeof(frmTerminal).GetField("txtCommand", Private).GetValue(terminal)).Text = "K 0";
            // Simulates pressing Enter by calling the key handler with a carriage return.
            typeof(frmTerminal).GetMethod("txtCommand_KeyPress", Private).Invoke(terminal, new object[] { terminal, new KeyPressEventArgs('\r') });

            WaitFor(() => received.Text.Contains(" K 00000\r\n"));
            terminal.Close();
            // The count must return to its earlier value, which shows that closing the terminal
            // removed its line handler.
            Assert.Equal(before, ((Delegate)listeners.GetValue(frmMain.pelderixCEB)).GetInvocationList().Length);
        }
    }
}
