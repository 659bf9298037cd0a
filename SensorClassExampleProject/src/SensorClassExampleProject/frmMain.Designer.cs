namespace SensorClassExampleProject
{
    partial class frmMain
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea3 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea4 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea5 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series5 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea6 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series6 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea7 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Series series7 = new System.Windows.Forms.DataVisualization.Charting.Series();
            this.chrtCO2 = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.cmbbxComPort = new System.Windows.Forms.ComboBox();
            this.bttnConnect = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.txtThpPolling = new System.Windows.Forms.TextBox();
            this.btnSetThpPoll = new System.Windows.Forms.Button();
            this.label32 = new System.Windows.Forms.Label();
            this.rbThpPolling = new System.Windows.Forms.RadioButton();
            this.rbThpManual = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.grpPoll = new System.Windows.Forms.GroupBox();
            this.txtPolltiming = new System.Windows.Forms.TextBox();
            this.btnSetAutoPoll = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.rbStreaming = new System.Windows.Forms.RadioButton();
            this.rbPolling = new System.Windows.Forms.RadioButton();
            this.grpPolling = new System.Windows.Forms.GroupBox();
            this.btnPollCurrent = new System.Windows.Forms.Button();
            this.btnPollT = new System.Windows.Forms.Button();
            this.btnPollZ = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grpStyle = new System.Windows.Forms.GroupBox();
            this.cmbRange = new System.Windows.Forms.ComboBox();
            this.rbExtraSensor3 = new System.Windows.Forms.RadioButton();
            this.rbExtraSensor2 = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.rbExtraSensor1 = new System.Windows.Forms.RadioButton();
            this.rbBlinkSensor = new System.Windows.Forms.RadioButton();
            this.rbLP3Sensor = new System.Windows.Forms.RadioButton();
            this.grpMode = new System.Windows.Forms.GroupBox();
            this.btnK2 = new System.Windows.Forms.Button();
            this.btnK1 = new System.Windows.Forms.Button();
            this.btnK0 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnBlinkCycles = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBlinkCycles = new System.Windows.Forms.TextBox();
            this.txtBlinkPulses = new System.Windows.Forms.TextBox();
            this.btnBlinkPulses = new System.Windows.Forms.Button();
            this.grpCapture = new System.Windows.Forms.GroupBox();
            this.btnStopRecording = new System.Windows.Forms.Button();
            this.btnRecord = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtAveragingToSend = new System.Windows.Forms.TextBox();
            this.btnAveraging = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnUpdateCurrent = new System.Windows.Forms.Button();
            this.rbRHChrt = new System.Windows.Forms.RadioButton();
            this.rbAHChrt = new System.Windows.Forms.RadioButton();
            this.rbCurrentChrt = new System.Windows.Forms.RadioButton();
            this.rbPressChrt = new System.Windows.Forms.RadioButton();
            this.rbTempChrt = new System.Windows.Forms.RadioButton();
            this.rbCO2Chrt = new System.Windows.Forms.RadioButton();
            this.grpZero = new System.Windows.Forms.GroupBox();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label35 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPressCompSend = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnPressComp = new System.Windows.Forms.Button();
            this.btnU = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.txtAutoZeroInitial = new System.Windows.Forms.TextBox();
            this.txtAutoZeroDays = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.btnAutoZero = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.txtX = new System.Windows.Forms.TextBox();
            this.btnX = new System.Windows.Forms.Button();
            this.btnG = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioUART = new System.Windows.Forms.RadioButton();
            this.radioI2C = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label34 = new System.Windows.Forms.Label();
            this.txtHoursRan = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txtPressCompDisp = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnTerminalView = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.txtZeroCO2Disp = new System.Windows.Forms.TextBox();
            this.txtAveragingDisp = new System.Windows.Forms.TextBox();
            this.txtPollingMode = new System.Windows.Forms.TextBox();
            this.txtKMode = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.txtAHDisp = new System.Windows.Forms.TextBox();
            this.txtRHDisp = new System.Windows.Forms.TextBox();
            this.txtCurrentDisp = new System.Windows.Forms.TextBox();
            this.txtPresDisp = new System.Windows.Forms.TextBox();
            this.txtTempDisp = new System.Windows.Forms.TextBox();
            this.txtCO2Disp = new System.Windows.Forms.TextBox();
            this.txtSerialDisp = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.pnlCentral = new System.Windows.Forms.Panel();
            this.chrtAH = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chrtRH = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chrtCurrent = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chrtTemperature = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chrtPressure = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.saveLogFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.timCO2Poll = new System.Windows.Forms.Timer(this.components);
            this.timThpPoll = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.chrtCO2)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.grpPoll.SuspendLayout();
            this.grpPolling.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpStyle.SuspendLayout();
            this.grpMode.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpCapture.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.grpZero.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnlCentral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chrtAH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtRH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtPressure)).BeginInit();
            this.SuspendLayout();
            // 
            // chrtCO2
            // 
            chartArea1.AxisX.LabelStyle.Enabled = false;
            chartArea1.AxisX.LineColor = System.Drawing.Color.Transparent;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisY.IsStartedFromZero = false;
            chartArea1.AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea1.AxisY.Title = "CO2 (ppm)";
            chartArea1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalRight;
            chartArea1.BackSecondaryColor = System.Drawing.Color.DarkSeaGreen;
            chartArea1.Name = "ChartArea1";
            this.chrtCO2.ChartAreas.Add(chartArea1);
            this.chrtCO2.Location = new System.Drawing.Point(0, 0);
            this.chrtCO2.Name = "chrtCO2";
            series1.BorderWidth = 3;
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series1.Color = System.Drawing.Color.Yellow;
            series1.MarkerBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            series1.MarkerSize = 8;
            series1.Name = "Series1";
            this.chrtCO2.Series.Add(series1);
            this.chrtCO2.Size = new System.Drawing.Size(644, 421);
            this.chrtCO2.TabIndex = 0;
            this.chrtCO2.Text = "chrtCO2";
            // 
            // cmbbxComPort
            // 
            this.cmbbxComPort.FormattingEnabled = true;
            this.cmbbxComPort.Location = new System.Drawing.Point(24, 19);
            this.cmbbxComPort.Name = "cmbbxComPort";
            this.cmbbxComPort.Size = new System.Drawing.Size(93, 21);
            this.cmbbxComPort.TabIndex = 15;
            this.cmbbxComPort.DropDown += new System.EventHandler(this.cmbbxComPort_DropDown);
            // 
            // bttnConnect
            // 
            this.bttnConnect.Location = new System.Drawing.Point(24, 43);
            this.bttnConnect.Name = "bttnConnect";
            this.bttnConnect.Size = new System.Drawing.Size(93, 25);
            this.bttnConnect.TabIndex = 14;
            this.bttnConnect.Text = "Connect";
            this.bttnConnect.UseVisualStyleBackColor = true;
            this.bttnConnect.Click += new System.EventHandler(this.BttnConnect_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.AutoSize = true;
            this.panel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.grpPoll);
            this.panel1.Controls.Add(this.grpPolling);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.grpStyle);
            this.panel1.Controls.Add(this.grpMode);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(151, 780);
            this.panel1.TabIndex = 19;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.txtThpPolling);
            this.groupBox4.Controls.Add(this.btnSetThpPoll);
            this.groupBox4.Controls.Add(this.label32);
            this.groupBox4.Controls.Add(this.rbThpPolling);
            this.groupBox4.Controls.Add(this.rbThpManual);
            this.groupBox4.Enabled = false;
            this.groupBox4.Location = new System.Drawing.Point(6, 518);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(142, 123);
            this.groupBox4.TabIndex = 23;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Temperature, Humidity and Pressure Settings";
            // 
            // txtThpPolling
            // 
            this.txtThpPolling.Location = new System.Drawing.Point(101, 59);
            this.txtThpPolling.Name = "txtThpPolling";
            this.txtThpPolling.Size = new System.Drawing.Size(30, 20);
            this.txtThpPolling.TabIndex = 0;
            this.txtThpPolling.Text = "5";
            this.txtThpPolling.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtThpPolling.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pollThpTimingTxtValidation);
            // 
            // btnSetThpPoll
            // 
            this.btnSetThpPoll.Location = new System.Drawing.Point(24, 96);
            this.btnSetThpPoll.Name = "btnSetThpPoll";
            this.btnSetThpPoll.Size = new System.Drawing.Size(93, 19);
            this.btnSetThpPoll.TabIndex = 7;
            this.btnSetThpPoll.Text = "Set";
            this.btnSetThpPoll.UseVisualStyleBackColor = true;
            this.btnSetThpPoll.Click += new System.EventHandler(this.btnSetThpPoll_Click);
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(28, 80);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(47, 13);
            this.label32.TabIndex = 6;
            this.label32.Text = "seconds";
            // 
            // rbThpPolling
            // 
            this.rbThpPolling.AutoSize = true;
            this.rbThpPolling.Location = new System.Drawing.Point(9, 60);
            this.rbThpPolling.Name = "rbThpPolling";
            this.rbThpPolling.Size = new System.Drawing.Size(95, 17);
            this.rbThpPolling.TabIndex = 2;
            this.rbThpPolling.Text = "Measure every";
            this.rbThpPolling.UseVisualStyleBackColor = true;
            this.rbThpPolling.CheckedChanged += new System.EventHandler(this.rbThpPolling_CheckedChanged);
            // 
            // rbThpManual
            // 
            this.rbThpManual.AutoSize = true;
            this.rbThpManual.Checked = true;
            this.rbThpManual.Location = new System.Drawing.Point(9, 36);
            this.rbThpManual.Name = "rbThpManual";
            this.rbThpManual.Size = new System.Drawing.Size(127, 17);
            this.rbThpManual.TabIndex = 1;
            this.rbThpManual.TabStop = true;
            this.rbThpManual.Text = "Manual Measurement";
            this.rbThpManual.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(17, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(120, 60);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 21;
            this.pictureBox1.TabStop = false;
            // 
            // grpPoll
            // 
            this.grpPoll.Controls.Add(this.txtPolltiming);
            this.grpPoll.Controls.Add(this.btnSetAutoPoll);
            this.grpPoll.Controls.Add(this.label7);
            this.grpPoll.Controls.Add(this.rbStreaming);
            this.grpPoll.Controls.Add(this.rbPolling);
            this.grpPoll.Enabled = false;
            this.grpPoll.Location = new System.Drawing.Point(6, 396);
            this.grpPoll.Name = "grpPoll";
            this.grpPoll.Size = new System.Drawing.Size(142, 116);
            this.grpPoll.TabIndex = 20;
            this.grpPoll.TabStop = false;
            this.grpPoll.Text = "Measurement Time";
            // 
            // txtPolltiming
            // 
            this.txtPolltiming.Location = new System.Drawing.Point(101, 40);
            this.txtPolltiming.Name = "txtPolltiming";
            this.txtPolltiming.Size = new System.Drawing.Size(30, 20);
            this.txtPolltiming.TabIndex = 4;
            this.txtPolltiming.Text = "15";
            this.txtPolltiming.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPolltiming.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pollTimingTxtValidation);
            // 
            // btnSetAutoPoll
            // 
            this.btnSetAutoPoll.Location = new System.Drawing.Point(24, 77);
            this.btnSetAutoPoll.Name = "btnSetAutoPoll";
            this.btnSetAutoPoll.Size = new System.Drawing.Size(93, 19);
            this.btnSetAutoPoll.TabIndex = 6;
            this.btnSetAutoPoll.Text = "Set";
            this.btnSetAutoPoll.UseVisualStyleBackColor = true;
            this.btnSetAutoPoll.Click += new System.EventHandler(this.btnSetAutoPoll_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(28, 61);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "seconds";
            // 
            // rbStreaming
            // 
            this.rbStreaming.AutoSize = true;
            this.rbStreaming.Checked = true;
            this.rbStreaming.Location = new System.Drawing.Point(9, 17);
            this.rbStreaming.Name = "rbStreaming";
            this.rbStreaming.Size = new System.Drawing.Size(127, 17);
            this.rbStreaming.TabIndex = 2;
            this.rbStreaming.TabStop = true;
            this.rbStreaming.Text = "Manual Measurement";
            this.rbStreaming.UseVisualStyleBackColor = true;
            // 
            // rbPolling
            // 
            this.rbPolling.AutoSize = true;
            this.rbPolling.Location = new System.Drawing.Point(9, 41);
            this.rbPolling.Name = "rbPolling";
            this.rbPolling.Size = new System.Drawing.Size(95, 17);
            this.rbPolling.TabIndex = 3;
            this.rbPolling.Text = "Measure every";
            this.rbPolling.UseVisualStyleBackColor = true;
            this.rbPolling.CheckedChanged += new System.EventHandler(this.rbPolling_CheckedChanged);
            // 
            // grpPolling
            // 
            this.grpPolling.Controls.Add(this.btnPollCurrent);
            this.grpPolling.Controls.Add(this.btnPollT);
            this.grpPolling.Controls.Add(this.btnPollZ);
            this.grpPolling.Enabled = false;
            this.grpPolling.Location = new System.Drawing.Point(6, 647);
            this.grpPolling.Name = "grpPolling";
            this.grpPolling.Size = new System.Drawing.Size(142, 122);
            this.grpPolling.TabIndex = 6;
            this.grpPolling.TabStop = false;
            this.grpPolling.Text = "Manual Polling";
            // 
            // btnPollCurrent
            // 
            this.btnPollCurrent.Location = new System.Drawing.Point(24, 43);
            this.btnPollCurrent.Name = "btnPollCurrent";
            this.btnPollCurrent.Size = new System.Drawing.Size(93, 20);
            this.btnPollCurrent.TabIndex = 8;
            this.btnPollCurrent.Text = "Current";
            this.btnPollCurrent.UseVisualStyleBackColor = true;
            this.btnPollCurrent.Click += new System.EventHandler(this.btnPollCurrent_Click);
            // 
            // btnPollT
            // 
            this.btnPollT.Location = new System.Drawing.Point(24, 69);
            this.btnPollT.Name = "btnPollT";
            this.btnPollT.Size = new System.Drawing.Size(93, 47);
            this.btnPollT.TabIndex = 5;
            this.btnPollT.Text = "Temperature Pressure Humidity";
            this.btnPollT.UseVisualStyleBackColor = true;
            this.btnPollT.Click += new System.EventHandler(this.btnPollT_Click);
            // 
            // btnPollZ
            // 
            this.btnPollZ.Location = new System.Drawing.Point(24, 17);
            this.btnPollZ.Name = "btnPollZ";
            this.btnPollZ.Size = new System.Drawing.Size(93, 20);
            this.btnPollZ.TabIndex = 3;
            this.btnPollZ.Text = "CO2";
            this.btnPollZ.UseVisualStyleBackColor = true;
            this.btnPollZ.Click += new System.EventHandler(this.btnPollZ_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbbxComPort);
            this.groupBox1.Controls.Add(this.bttnConnect);
            this.groupBox1.Location = new System.Drawing.Point(6, 64);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(142, 74);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Connection";
            // 
            // grpStyle
            // 
            this.grpStyle.Controls.Add(this.cmbRange);
            this.grpStyle.Controls.Add(this.rbExtraSensor3);
            this.grpStyle.Controls.Add(this.rbExtraSensor2);
            this.grpStyle.Controls.Add(this.label5);
            this.grpStyle.Controls.Add(this.rbExtraSensor1);
            this.grpStyle.Controls.Add(this.rbBlinkSensor);
            this.grpStyle.Controls.Add(this.rbLP3Sensor);
            this.grpStyle.Enabled = false;
            this.grpStyle.Location = new System.Drawing.Point(6, 144);
            this.grpStyle.Name = "grpStyle";
            this.grpStyle.Size = new System.Drawing.Size(142, 146);
            this.grpStyle.TabIndex = 16;
            this.grpStyle.TabStop = false;
            this.grpStyle.Text = "Product";
            // 
            // cmbRange
            // 
            this.cmbRange.FormattingEnabled = true;
            this.cmbRange.Location = new System.Drawing.Point(74, 116);
            this.cmbRange.Name = "cmbRange";
            this.cmbRange.Size = new System.Drawing.Size(57, 21);
            this.cmbRange.TabIndex = 3;
            this.cmbRange.SelectedIndexChanged += new System.EventHandler(this.cmbRange_SelectedIndexChanged);
            // 
            // rbExtraSensor3
            // 
            this.rbExtraSensor3.AutoSize = true;
            this.rbExtraSensor3.Enabled = false;
            this.rbExtraSensor3.Location = new System.Drawing.Point(9, 96);
            this.rbExtraSensor3.Name = "rbExtraSensor3";
            this.rbExtraSensor3.Size = new System.Drawing.Size(88, 17);
            this.rbExtraSensor3.TabIndex = 6;
            this.rbExtraSensor3.Text = "Coming Soon";
            this.rbExtraSensor3.UseVisualStyleBackColor = true;
            // 
            // rbExtraSensor2
            // 
            this.rbExtraSensor2.AutoSize = true;
            this.rbExtraSensor2.Enabled = false;
            this.rbExtraSensor2.Location = new System.Drawing.Point(9, 77);
            this.rbExtraSensor2.Name = "rbExtraSensor2";
            this.rbExtraSensor2.Size = new System.Drawing.Size(88, 17);
            this.rbExtraSensor2.TabIndex = 5;
            this.rbExtraSensor2.Text = "Coming Soon";
            this.rbExtraSensor2.UseVisualStyleBackColor = true;
            this.rbExtraSensor2.CheckedChanged += new System.EventHandler(this.rbExtraSensor2_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(8, 119);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Range (ppm)";
            // 
            // rbExtraSensor1
            // 
            this.rbExtraSensor1.AutoSize = true;
            this.rbExtraSensor1.Enabled = false;
            this.rbExtraSensor1.Location = new System.Drawing.Point(9, 58);
            this.rbExtraSensor1.Name = "rbExtraSensor1";
            this.rbExtraSensor1.Size = new System.Drawing.Size(88, 17);
            this.rbExtraSensor1.TabIndex = 2;
            this.rbExtraSensor1.Text = "Coming Soon";
            this.rbExtraSensor1.UseVisualStyleBackColor = true;
            // 
            // rbBlinkSensor
            // 
            this.rbBlinkSensor.AutoSize = true;
            this.rbBlinkSensor.Location = new System.Drawing.Point(9, 37);
            this.rbBlinkSensor.Name = "rbBlinkSensor";
            this.rbBlinkSensor.Size = new System.Drawing.Size(80, 17);
            this.rbBlinkSensor.TabIndex = 1;
            this.rbBlinkSensor.Text = "CozIR-Blink";
            this.rbBlinkSensor.UseVisualStyleBackColor = true;
            this.rbBlinkSensor.CheckedChanged += new System.EventHandler(this.rbBlinkSensor_CheckedChanged);
            // 
            // rbLP3Sensor
            // 
            this.rbLP3Sensor.AutoSize = true;
            this.rbLP3Sensor.Location = new System.Drawing.Point(9, 17);
            this.rbLP3Sensor.Name = "rbLP3Sensor";
            this.rbLP3Sensor.Size = new System.Drawing.Size(76, 17);
            this.rbLP3Sensor.TabIndex = 0;
            this.rbLP3Sensor.Text = "CozIR-LP3";
            this.rbLP3Sensor.UseVisualStyleBackColor = true;
            this.rbLP3Sensor.CheckedChanged += new System.EventHandler(this.rbLP3Sensor_CheckedChanged);
            // 
            // grpMode
            // 
            this.grpMode.Controls.Add(this.btnK2);
            this.grpMode.Controls.Add(this.btnK1);
            this.grpMode.Controls.Add(this.btnK0);
            this.grpMode.Enabled = false;
            this.grpMode.Location = new System.Drawing.Point(6, 296);
            this.grpMode.Name = "grpMode";
            this.grpMode.Size = new System.Drawing.Size(142, 94);
            this.grpMode.TabIndex = 5;
            this.grpMode.TabStop = false;
            this.grpMode.Text = "Mode";
            // 
            // btnK2
            // 
            this.btnK2.Location = new System.Drawing.Point(24, 62);
            this.btnK2.Name = "btnK2";
            this.btnK2.Size = new System.Drawing.Size(93, 20);
            this.btnK2.TabIndex = 2;
            this.btnK2.Text = "Polling";
            this.btnK2.UseVisualStyleBackColor = true;
            this.btnK2.Click += new System.EventHandler(this.btnK2_Click);
            // 
            // btnK1
            // 
            this.btnK1.Location = new System.Drawing.Point(24, 41);
            this.btnK1.Name = "btnK1";
            this.btnK1.Size = new System.Drawing.Size(93, 20);
            this.btnK1.TabIndex = 1;
            this.btnK1.Text = "Continuous";
            this.btnK1.UseVisualStyleBackColor = true;
            this.btnK1.Click += new System.EventHandler(this.btnK1_Click);
            // 
            // btnK0
            // 
            this.btnK0.Location = new System.Drawing.Point(24, 20);
            this.btnK0.Name = "btnK0";
            this.btnK0.Size = new System.Drawing.Size(93, 20);
            this.btnK0.TabIndex = 0;
            this.btnK0.Text = "Stopped";
            this.btnK0.UseVisualStyleBackColor = true;
            this.btnK0.Click += new System.EventHandler(this.btnK0_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnBlinkCycles);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.txtBlinkCycles);
            this.groupBox2.Controls.Add(this.txtBlinkPulses);
            this.groupBox2.Controls.Add(this.btnBlinkPulses);
            this.groupBox2.Enabled = false;
            this.groupBox2.Location = new System.Drawing.Point(6, 173);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(184, 141);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Blink Mode Settings";
            // 
            // btnBlinkCycles
            // 
            this.btnBlinkCycles.Location = new System.Drawing.Point(44, 78);
            this.btnBlinkCycles.Name = "btnBlinkCycles";
            this.btnBlinkCycles.Size = new System.Drawing.Size(93, 27);
            this.btnBlinkCycles.TabIndex = 11;
            this.btnBlinkCycles.Text = "Auto Zero Cycles";
            this.btnBlinkCycles.UseVisualStyleBackColor = true;
            this.btnBlinkCycles.Click += new System.EventHandler(this.btnBlinkCycles_Click);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(21, 114);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(58, 13);
            this.label22.TabIndex = 10;
            this.label22.Text = "No. Cycles";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(58, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "No. Pulses";
            // 
            // txtBlinkCycles
            // 
            this.txtBlinkCycles.Location = new System.Drawing.Point(85, 111);
            this.txtBlinkCycles.Name = "txtBlinkCycles";
            this.txtBlinkCycles.Size = new System.Drawing.Size(52, 20);
            this.txtBlinkCycles.TabIndex = 8;
            this.txtBlinkCycles.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.k3CyclesTxtValidation);
            // 
            // txtBlinkPulses
            // 
            this.txtBlinkPulses.Location = new System.Drawing.Point(85, 52);
            this.txtBlinkPulses.Name = "txtBlinkPulses";
            this.txtBlinkPulses.Size = new System.Drawing.Size(52, 20);
            this.txtBlinkPulses.TabIndex = 6;
            this.txtBlinkPulses.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.k3PulsesTxtValidation);
            // 
            // btnBlinkPulses
            // 
            this.btnBlinkPulses.Location = new System.Drawing.Point(44, 19);
            this.btnBlinkPulses.Name = "btnBlinkPulses";
            this.btnBlinkPulses.Size = new System.Drawing.Size(93, 27);
            this.btnBlinkPulses.TabIndex = 4;
            this.btnBlinkPulses.Text = "Update Pulses";
            this.btnBlinkPulses.UseVisualStyleBackColor = true;
            this.btnBlinkPulses.Click += new System.EventHandler(this.btnBlinkPulses_Click);
            // 
            // grpCapture
            // 
            this.grpCapture.Controls.Add(this.btnStopRecording);
            this.grpCapture.Controls.Add(this.btnRecord);
            this.grpCapture.Enabled = false;
            this.grpCapture.Location = new System.Drawing.Point(533, 7);
            this.grpCapture.Name = "grpCapture";
            this.grpCapture.Size = new System.Drawing.Size(105, 72);
            this.grpCapture.TabIndex = 17;
            this.grpCapture.TabStop = false;
            this.grpCapture.Text = "Datalogging";
            // 
            // btnStopRecording
            // 
            this.btnStopRecording.Enabled = false;
            this.btnStopRecording.Location = new System.Drawing.Point(6, 42);
            this.btnStopRecording.Name = "btnStopRecording";
            this.btnStopRecording.Size = new System.Drawing.Size(93, 20);
            this.btnStopRecording.TabIndex = 1;
            this.btnStopRecording.Text = "Stop";
            this.btnStopRecording.UseVisualStyleBackColor = true;
            this.btnStopRecording.Click += new System.EventHandler(this.btnStopRecording_Click);
            // 
            // btnRecord
            // 
            this.btnRecord.Location = new System.Drawing.Point(6, 19);
            this.btnRecord.Name = "btnRecord";
            this.btnRecord.Size = new System.Drawing.Size(93, 20);
            this.btnRecord.TabIndex = 0;
            this.btnRecord.Text = "Record";
            this.btnRecord.UseVisualStyleBackColor = true;
            this.btnRecord.Click += new System.EventHandler(this.btnRecord_Click);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.AutoSize = true;
            this.panel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.groupBox6);
            this.panel2.Controls.Add(this.groupBox2);
            this.panel2.Controls.Add(this.groupBox3);
            this.panel2.Controls.Add(this.grpZero);
            this.panel2.Controls.Add(this.groupBox5);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(810, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(193, 780);
            this.panel2.TabIndex = 20;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.label33);
            this.groupBox6.Controls.Add(this.txtAveragingToSend);
            this.groupBox6.Controls.Add(this.btnAveraging);
            this.groupBox6.Enabled = false;
            this.groupBox6.Location = new System.Drawing.Point(6, 617);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(184, 80);
            this.groupBox6.TabIndex = 56;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Digital Filter Setting";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(51, 51);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(33, 13);
            this.label33.TabIndex = 24;
            this.label33.Text = "set to";
            // 
            // txtAveragingToSend
            // 
            this.txtAveragingToSend.Location = new System.Drawing.Point(90, 47);
            this.txtAveragingToSend.Name = "txtAveragingToSend";
            this.txtAveragingToSend.Size = new System.Drawing.Size(47, 20);
            this.txtAveragingToSend.TabIndex = 23;
            this.txtAveragingToSend.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AveragingTxtValidation);
            // 
            // btnAveraging
            // 
            this.btnAveraging.Location = new System.Drawing.Point(44, 14);
            this.btnAveraging.Name = "btnAveraging";
            this.btnAveraging.Size = new System.Drawing.Size(93, 27);
            this.btnAveraging.TabIndex = 22;
            this.btnAveraging.Text = "Filter";
            this.btnAveraging.UseVisualStyleBackColor = true;
            this.btnAveraging.Click += new System.EventHandler(this.btnAveraging_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnUpdateCurrent);
            this.groupBox3.Controls.Add(this.rbRHChrt);
            this.groupBox3.Controls.Add(this.rbAHChrt);
            this.groupBox3.Controls.Add(this.rbCurrentChrt);
            this.groupBox3.Controls.Add(this.rbPressChrt);
            this.groupBox3.Controls.Add(this.rbTempChrt);
            this.groupBox3.Controls.Add(this.rbCO2Chrt);
            this.groupBox3.Enabled = false;
            this.groupBox3.Location = new System.Drawing.Point(6, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(184, 155);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Graph Data";
            // 
            // btnUpdateCurrent
            // 
            this.btnUpdateCurrent.Location = new System.Drawing.Point(110, 87);
            this.btnUpdateCurrent.Name = "btnUpdateCurrent";
            this.btnUpdateCurrent.Size = new System.Drawing.Size(55, 20);
            this.btnUpdateCurrent.TabIndex = 9;
            this.btnUpdateCurrent.Text = "Update";
            this.btnUpdateCurrent.UseVisualStyleBackColor = true;
            this.btnUpdateCurrent.Click += new System.EventHandler(this.btnPollCurrent_Click);
            // 
            // rbRHChrt
            // 
            this.rbRHChrt.AutoSize = true;
            this.rbRHChrt.Location = new System.Drawing.Point(7, 135);
            this.rbRHChrt.Name = "rbRHChrt";
            this.rbRHChrt.Size = new System.Drawing.Size(140, 17);
            this.rbRHChrt.TabIndex = 5;
            this.rbRHChrt.Text = "Relative Humidity (%RH)";
            this.rbRHChrt.UseVisualStyleBackColor = true;
            this.rbRHChrt.CheckedChanged += new System.EventHandler(this.rbRHChrt_CheckedChanged);
            // 
            // rbAHChrt
            // 
            this.rbAHChrt.AutoSize = true;
            this.rbAHChrt.Location = new System.Drawing.Point(7, 112);
            this.rbAHChrt.Name = "rbAHChrt";
            this.rbAHChrt.Size = new System.Drawing.Size(149, 17);
            this.rbAHChrt.TabIndex = 4;
            this.rbAHChrt.Text = "Absolute Humidity (g/m^3)";
            this.rbAHChrt.UseVisualStyleBackColor = true;
            this.rbAHChrt.CheckedChanged += new System.EventHandler(this.rbAHChrt_CheckedChanged);
            // 
            // rbCurrentChrt
            // 
            this.rbCurrentChrt.AutoSize = true;
            this.rbCurrentChrt.Location = new System.Drawing.Point(7, 89);
            this.rbCurrentChrt.Name = "rbCurrentChrt";
            this.rbCurrentChrt.Size = new System.Drawing.Size(81, 17);
            this.rbCurrentChrt.TabIndex = 3;
            this.rbCurrentChrt.Text = "Current (uA)";
            this.rbCurrentChrt.UseVisualStyleBackColor = true;
            this.rbCurrentChrt.CheckedChanged += new System.EventHandler(this.rbCurrentChrt_CheckedChanged);
            // 
            // rbPressChrt
            // 
            this.rbPressChrt.AutoSize = true;
            this.rbPressChrt.Location = new System.Drawing.Point(7, 66);
            this.rbPressChrt.Name = "rbPressChrt";
            this.rbPressChrt.Size = new System.Drawing.Size(90, 17);
            this.rbPressChrt.TabIndex = 2;
            this.rbPressChrt.Text = "Pressure (mB)";
            this.rbPressChrt.UseVisualStyleBackColor = true;
            this.rbPressChrt.CheckedChanged += new System.EventHandler(this.rbPressChrt_CheckedChanged);
            // 
            // rbTempChrt
            // 
            this.rbTempChrt.AutoSize = true;
            this.rbTempChrt.Location = new System.Drawing.Point(7, 43);
            this.rbTempChrt.Name = "rbTempChrt";
            this.rbTempChrt.Size = new System.Drawing.Size(101, 17);
            this.rbTempChrt.TabIndex = 1;
            this.rbTempChrt.Text = "Temperature (C)";
            this.rbTempChrt.UseVisualStyleBackColor = true;
            this.rbTempChrt.CheckedChanged += new System.EventHandler(this.rbTempChrt_CheckedChanged);
            // 
            // rbCO2Chrt
            // 
            this.rbCO2Chrt.AutoSize = true;
            this.rbCO2Chrt.Location = new System.Drawing.Point(7, 20);
            this.rbCO2Chrt.Name = "rbCO2Chrt";
            this.rbCO2Chrt.Size = new System.Drawing.Size(75, 17);
            this.rbCO2Chrt.TabIndex = 0;
            this.rbCO2Chrt.Text = "CO2 (ppm)";
            this.rbCO2Chrt.UseVisualStyleBackColor = true;
            this.rbCO2Chrt.CheckedChanged += new System.EventHandler(this.rbCO2Chrt_CheckedChanged_1);
            // 
            // grpZero
            // 
            this.grpZero.BackColor = System.Drawing.SystemColors.Control;
            this.grpZero.Controls.Add(this.label37);
            this.grpZero.Controls.Add(this.label36);
            this.grpZero.Controls.Add(this.label35);
            this.grpZero.Controls.Add(this.label4);
            this.grpZero.Controls.Add(this.txtPressCompSend);
            this.grpZero.Controls.Add(this.label2);
            this.grpZero.Controls.Add(this.btnPressComp);
            this.grpZero.Controls.Add(this.btnU);
            this.grpZero.Controls.Add(this.label12);
            this.grpZero.Controls.Add(this.txtAutoZeroInitial);
            this.grpZero.Controls.Add(this.txtAutoZeroDays);
            this.grpZero.Controls.Add(this.label11);
            this.grpZero.Controls.Add(this.btnAutoZero);
            this.grpZero.Controls.Add(this.label6);
            this.grpZero.Controls.Add(this.txtX);
            this.grpZero.Controls.Add(this.btnX);
            this.grpZero.Controls.Add(this.btnG);
            this.grpZero.Enabled = false;
            this.grpZero.Location = new System.Drawing.Point(6, 320);
            this.grpZero.Name = "grpZero";
            this.grpZero.Size = new System.Drawing.Size(184, 291);
            this.grpZero.TabIndex = 7;
            this.grpZero.TabStop = false;
            this.grpZero.Text = "Zeroing Settings";
            // 
            // label37
            // 
            this.label37.AutoSize = true;
            this.label37.Location = new System.Drawing.Point(143, 206);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(31, 13);
            this.label37.TabIndex = 62;
            this.label37.Text = "Days";
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(143, 180);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(31, 13);
            this.label36.TabIndex = 61;
            this.label36.Text = "Days";
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(143, 121);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(27, 13);
            this.label35.TabIndex = 60;
            this.label35.Text = "ppm";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(143, 265);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(22, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "mB";
            // 
            // txtPressCompSend
            // 
            this.txtPressCompSend.Location = new System.Drawing.Point(90, 262);
            this.txtPressCompSend.Name = "txtPressCompSend";
            this.txtPressCompSend.Size = new System.Drawing.Size(47, 20);
            this.txtPressCompSend.TabIndex = 20;
            this.txtPressCompSend.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PressureCompTxtValidation);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(55, 265);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "set to";
            // 
            // btnPressComp
            // 
            this.btnPressComp.Location = new System.Drawing.Point(44, 229);
            this.btnPressComp.Name = "btnPressComp";
            this.btnPressComp.Size = new System.Drawing.Size(93, 27);
            this.btnPressComp.TabIndex = 18;
            this.btnPressComp.Text = "Pressure Comp";
            this.btnPressComp.UseVisualStyleBackColor = true;
            this.btnPressComp.Click += new System.EventHandler(this.btnPressComp_Click_1);
            // 
            // btnU
            // 
            this.btnU.Location = new System.Drawing.Point(44, 19);
            this.btnU.Name = "btnU";
            this.btnU.Size = new System.Drawing.Size(93, 27);
            this.btnU.TabIndex = 1;
            this.btnU.Text = "Nitrogen";
            this.btnU.UseVisualStyleBackColor = true;
            this.btnU.Click += new System.EventHandler(this.btnU_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 180);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(69, 13);
            this.label12.TabIndex = 17;
            this.label12.Text = "Initial Interval";
            // 
            // txtAutoZeroInitial
            // 
            this.txtAutoZeroInitial.Location = new System.Drawing.Point(90, 177);
            this.txtAutoZeroInitial.Name = "txtAutoZeroInitial";
            this.txtAutoZeroInitial.Size = new System.Drawing.Size(47, 20);
            this.txtAutoZeroInitial.TabIndex = 16;
            this.txtAutoZeroInitial.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.autoZeroTxtValidation);
            // 
            // txtAutoZeroDays
            // 
            this.txtAutoZeroDays.Location = new System.Drawing.Point(90, 203);
            this.txtAutoZeroDays.Name = "txtAutoZeroDays";
            this.txtAutoZeroDays.Size = new System.Drawing.Size(47, 20);
            this.txtAutoZeroDays.TabIndex = 15;
            this.txtAutoZeroDays.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.autoZeroTxtValidation);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(6, 206);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(78, 13);
            this.label11.TabIndex = 14;
            this.label11.Text = "Normal Interval";
            // 
            // btnAutoZero
            // 
            this.btnAutoZero.Location = new System.Drawing.Point(44, 144);
            this.btnAutoZero.Name = "btnAutoZero";
            this.btnAutoZero.Size = new System.Drawing.Size(93, 27);
            this.btnAutoZero.TabIndex = 13;
            this.btnAutoZero.Text = "Auto Zero";
            this.btnAutoZero.UseVisualStyleBackColor = true;
            this.btnAutoZero.Click += new System.EventHandler(this.btnAutoZero_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(55, 121);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(33, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "set to";
            // 
            // txtX
            // 
            this.txtX.Location = new System.Drawing.Point(90, 118);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(47, 20);
            this.txtX.TabIndex = 3;
            this.txtX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.xCommandTxtValidation);
            // 
            // btnX
            // 
            this.btnX.Location = new System.Drawing.Point(44, 85);
            this.btnX.Name = "btnX";
            this.btnX.Size = new System.Drawing.Size(93, 27);
            this.btnX.TabIndex = 2;
            this.btnX.Text = "Known Gas";
            this.btnX.UseVisualStyleBackColor = true;
            this.btnX.Click += new System.EventHandler(this.btnX_Click);
            // 
            // btnG
            // 
            this.btnG.Location = new System.Drawing.Point(44, 52);
            this.btnG.Name = "btnG";
            this.btnG.Size = new System.Drawing.Size(93, 27);
            this.btnG.TabIndex = 0;
            this.btnG.Text = "Ambient";
            this.btnG.UseVisualStyleBackColor = true;
            this.btnG.Click += new System.EventHandler(this.btnG_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radioUART);
            this.groupBox5.Controls.Add(this.radioI2C);
            this.groupBox5.Enabled = false;
            this.groupBox5.Location = new System.Drawing.Point(6, 703);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(184, 66);
            this.groupBox5.TabIndex = 55;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Communications";
            // 
            // radioUART
            // 
            this.radioUART.AutoSize = true;
            this.radioUART.Location = new System.Drawing.Point(7, 19);
            this.radioUART.Name = "radioUART";
            this.radioUART.Size = new System.Drawing.Size(92, 17);
            this.radioUART.TabIndex = 54;
            this.radioUART.Text = "UART Comms";
            this.radioUART.UseVisualStyleBackColor = true;
            this.radioUART.CheckedChanged += new System.EventHandler(this.radioUART_CheckedChanged);
            // 
            // radioI2C
            // 
            this.radioI2C.AutoSize = true;
            this.radioI2C.Location = new System.Drawing.Point(7, 42);
            this.radioI2C.Name = "radioI2C";
            this.radioI2C.Size = new System.Drawing.Size(78, 17);
            this.radioI2C.TabIndex = 53;
            this.radioI2C.Text = "I2C Comms";
            this.radioI2C.UseVisualStyleBackColor = true;
            this.radioI2C.CheckedChanged += new System.EventHandler(this.radioI2C_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel3.Controls.Add(this.label34);
            this.panel3.Controls.Add(this.txtHoursRan);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.txtPressCompDisp);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.btnTerminalView);
            this.panel3.Controls.Add(this.label31);
            this.panel3.Controls.Add(this.label30);
            this.panel3.Controls.Add(this.label29);
            this.panel3.Controls.Add(this.label28);
            this.panel3.Controls.Add(this.label27);
            this.panel3.Controls.Add(this.label26);
            this.panel3.Controls.Add(this.label25);
            this.panel3.Controls.Add(this.txtZeroCO2Disp);
            this.panel3.Controls.Add(this.txtAveragingDisp);
            this.panel3.Controls.Add(this.txtPollingMode);
            this.panel3.Controls.Add(this.txtKMode);
            this.panel3.Controls.Add(this.label24);
            this.panel3.Controls.Add(this.label23);
            this.panel3.Controls.Add(this.label21);
            this.panel3.Controls.Add(this.label20);
            this.panel3.Controls.Add(this.txtAHDisp);
            this.panel3.Controls.Add(this.txtRHDisp);
            this.panel3.Controls.Add(this.txtCurrentDisp);
            this.panel3.Controls.Add(this.txtPresDisp);
            this.panel3.Controls.Add(this.txtTempDisp);
            this.panel3.Controls.Add(this.txtCO2Disp);
            this.panel3.Controls.Add(this.txtSerialDisp);
            this.panel3.Controls.Add(this.label19);
            this.panel3.Controls.Add(this.label18);
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.label16);
            this.panel3.Controls.Add(this.label15);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Controls.Add(this.label13);
            this.panel3.Controls.Add(this.grpCapture);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(151, 500);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(659, 280);
            this.panel3.TabIndex = 21;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(278, 160);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(58, 13);
            this.label34.TabIndex = 61;
            this.label34.Text = "Hours Ran";
            // 
            // txtHoursRan
            // 
            this.txtHoursRan.Location = new System.Drawing.Point(366, 157);
            this.txtHoursRan.Name = "txtHoursRan";
            this.txtHoursRan.ReadOnly = true;
            this.txtHoursRan.Size = new System.Drawing.Size(117, 20);
            this.txtHoursRan.TabIndex = 60;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(489, 107);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(27, 13);
            this.label10.TabIndex = 59;
            this.label10.Text = "ppm";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(489, 133);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(22, 13);
            this.label9.TabIndex = 58;
            this.label9.Text = "mB";
            // 
            // txtPressCompDisp
            // 
            this.txtPressCompDisp.Location = new System.Drawing.Point(366, 130);
            this.txtPressCompDisp.Name = "txtPressCompDisp";
            this.txtPressCompDisp.ReadOnly = true;
            this.txtPressCompDisp.Size = new System.Drawing.Size(117, 20);
            this.txtPressCompDisp.TabIndex = 57;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(278, 133);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 13);
            this.label8.TabIndex = 56;
            this.label8.Text = "Pressure Comp";
            // 
            // btnTerminalView
            // 
            this.btnTerminalView.Enabled = false;
            this.btnTerminalView.Location = new System.Drawing.Point(539, 160);
            this.btnTerminalView.Name = "btnTerminalView";
            this.btnTerminalView.Size = new System.Drawing.Size(93, 42);
            this.btnTerminalView.TabIndex = 52;
            this.btnTerminalView.Text = "Terminal View";
            this.btnTerminalView.UseVisualStyleBackColor = true;
            this.btnTerminalView.Click += new System.EventHandler(this.btnTerminalView_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(489, 56);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(12, 13);
            this.label31.TabIndex = 51;
            this.label31.Text = "s";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(233, 185);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(38, 13);
            this.label30.TabIndex = 47;
            this.label30.Text = "g/m^3";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(233, 159);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(31, 13);
            this.label29.TabIndex = 46;
            this.label29.Text = "%RH";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(233, 133);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(20, 13);
            this.label28.TabIndex = 45;
            this.label28.Text = "uA";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(233, 107);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(22, 13);
            this.label27.TabIndex = 44;
            this.label27.Text = "mB";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(233, 81);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(14, 13);
            this.label26.TabIndex = 43;
            this.label26.Text = "C";
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(233, 56);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(27, 13);
            this.label25.TabIndex = 42;
            this.label25.Text = "ppm";
            // 
            // txtZeroCO2Disp
            // 
            this.txtZeroCO2Disp.Location = new System.Drawing.Point(366, 104);
            this.txtZeroCO2Disp.Name = "txtZeroCO2Disp";
            this.txtZeroCO2Disp.ReadOnly = true;
            this.txtZeroCO2Disp.Size = new System.Drawing.Size(117, 20);
            this.txtZeroCO2Disp.TabIndex = 41;
            this.txtZeroCO2Disp.Text = "Default";
            // 
            // txtAveragingDisp
            // 
            this.txtAveragingDisp.Location = new System.Drawing.Point(366, 78);
            this.txtAveragingDisp.Name = "txtAveragingDisp";
            this.txtAveragingDisp.ReadOnly = true;
            this.txtAveragingDisp.Size = new System.Drawing.Size(117, 20);
            this.txtAveragingDisp.TabIndex = 40;
            // 
            // txtPollingMode
            // 
            this.txtPollingMode.Location = new System.Drawing.Point(366, 53);
            this.txtPollingMode.Name = "txtPollingMode";
            this.txtPollingMode.ReadOnly = true;
            this.txtPollingMode.Size = new System.Drawing.Size(117, 20);
            this.txtPollingMode.TabIndex = 38;
            this.txtPollingMode.Text = "Default";
            // 
            // txtKMode
            // 
            this.txtKMode.Location = new System.Drawing.Point(366, 27);
            this.txtKMode.Name = "txtKMode";
            this.txtKMode.ReadOnly = true;
            this.txtKMode.Size = new System.Drawing.Size(117, 20);
            this.txtKMode.TabIndex = 37;
            this.txtKMode.Text = "Default";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(278, 107);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(82, 13);
            this.label24.TabIndex = 36;
            this.label24.Text = "Last Zero Value";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(278, 81);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(29, 13);
            this.label23.TabIndex = 35;
            this.label23.Text = "Filter";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(279, 56);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(57, 13);
            this.label21.TabIndex = 33;
            this.label21.Text = "Poll Period";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(279, 30);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(34, 13);
            this.label20.TabIndex = 32;
            this.label20.Text = "Mode";
            // 
            // txtAHDisp
            // 
            this.txtAHDisp.Location = new System.Drawing.Point(110, 182);
            this.txtAHDisp.Name = "txtAHDisp";
            this.txtAHDisp.ReadOnly = true;
            this.txtAHDisp.Size = new System.Drawing.Size(117, 20);
            this.txtAHDisp.TabIndex = 31;
            // 
            // txtRHDisp
            // 
            this.txtRHDisp.Location = new System.Drawing.Point(110, 156);
            this.txtRHDisp.Name = "txtRHDisp";
            this.txtRHDisp.ReadOnly = true;
            this.txtRHDisp.Size = new System.Drawing.Size(117, 20);
            this.txtRHDisp.TabIndex = 30;
            // 
            // txtCurrentDisp
            // 
            this.txtCurrentDisp.Location = new System.Drawing.Point(110, 130);
            this.txtCurrentDisp.Name = "txtCurrentDisp";
            this.txtCurrentDisp.ReadOnly = true;
            this.txtCurrentDisp.Size = new System.Drawing.Size(117, 20);
            this.txtCurrentDisp.TabIndex = 29;
            // 
            // txtPresDisp
            // 
            this.txtPresDisp.Location = new System.Drawing.Point(110, 104);
            this.txtPresDisp.Name = "txtPresDisp";
            this.txtPresDisp.ReadOnly = true;
            this.txtPresDisp.Size = new System.Drawing.Size(117, 20);
            this.txtPresDisp.TabIndex = 28;
            // 
            // txtTempDisp
            // 
            this.txtTempDisp.Location = new System.Drawing.Point(110, 78);
            this.txtTempDisp.Name = "txtTempDisp";
            this.txtTempDisp.ReadOnly = true;
            this.txtTempDisp.Size = new System.Drawing.Size(117, 20);
            this.txtTempDisp.TabIndex = 27;
            // 
            // txtCO2Disp
            // 
            this.txtCO2Disp.Location = new System.Drawing.Point(110, 53);
            this.txtCO2Disp.Name = "txtCO2Disp";
            this.txtCO2Disp.ReadOnly = true;
            this.txtCO2Disp.Size = new System.Drawing.Size(117, 20);
            this.txtCO2Disp.TabIndex = 26;
            // 
            // txtSerialDisp
            // 
            this.txtSerialDisp.Location = new System.Drawing.Point(110, 27);
            this.txtSerialDisp.Name = "txtSerialDisp";
            this.txtSerialDisp.ReadOnly = true;
            this.txtSerialDisp.Size = new System.Drawing.Size(117, 20);
            this.txtSerialDisp.TabIndex = 25;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(13, 185);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(91, 13);
            this.label19.TabIndex = 24;
            this.label19.Text = "Absolute Humidity";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(13, 159);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(89, 13);
            this.label18.TabIndex = 23;
            this.label18.Text = "Relative Humidity";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(13, 133);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(84, 13);
            this.label17.TabIndex = 22;
            this.label17.Text = "Average Current";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(13, 107);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 13);
            this.label16.TabIndex = 21;
            this.label16.Text = "Pressure";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(13, 81);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(67, 13);
            this.label15.TabIndex = 20;
            this.label15.Text = "Temperature";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(13, 56);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(28, 13);
            this.label14.TabIndex = 19;
            this.label14.Text = "CO2";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 30);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(74, 13);
            this.label13.TabIndex = 18;
            this.label13.Text = "Sensor ID No.";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.Controls.Add(this.label3);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(151, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(659, 40);
            this.panel4.TabIndex = 22;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(396, 29);
            this.label3.TabIndex = 0;
            this.label3.Text = "Evaluation and Logging Software";
            // 
            // pnlCentral
            // 
            this.pnlCentral.BackColor = System.Drawing.Color.White;
            this.pnlCentral.Controls.Add(this.chrtAH);
            this.pnlCentral.Controls.Add(this.chrtRH);
            this.pnlCentral.Controls.Add(this.chrtCurrent);
            this.pnlCentral.Controls.Add(this.chrtTemperature);
            this.pnlCentral.Controls.Add(this.chrtPressure);
            this.pnlCentral.Controls.Add(this.chrtCO2);
            this.pnlCentral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCentral.Location = new System.Drawing.Point(151, 40);
            this.pnlCentral.Name = "pnlCentral";
            this.pnlCentral.Size = new System.Drawing.Size(659, 460);
            this.pnlCentral.TabIndex = 23;
            this.pnlCentral.SizeChanged += new System.EventHandler(this.pnlCentral_SizeChanged);
            // 
            // chrtAH
            // 
            chartArea2.AxisX.LabelStyle.Enabled = false;
            chartArea2.AxisX.LineColor = System.Drawing.Color.Transparent;
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisY.IsStartedFromZero = false;
            chartArea2.AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea2.AxisY.Title = "Absolute Humidity (g/m^3)";
            chartArea2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            chartArea2.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalRight;
            chartArea2.BackSecondaryColor = System.Drawing.Color.DarkSeaGreen;
            chartArea2.Name = "ChartArea1";
            this.chrtAH.ChartAreas.Add(chartArea2);
            this.chrtAH.Location = new System.Drawing.Point(0, 0);
            this.chrtAH.Name = "chrtAH";
            series2.BorderWidth = 3;
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Color = System.Drawing.Color.Yellow;
            series2.MarkerBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            series2.MarkerSize = 8;
            series2.Name = "Series1";
            this.chrtAH.Series.Add(series2);
            this.chrtAH.Size = new System.Drawing.Size(644, 421);
            this.chrtAH.TabIndex = 5;
            this.chrtAH.Text = "chrtAH";
            // 
            // chrtRH
            // 
            chartArea3.AxisX.LabelStyle.Enabled = false;
            chartArea3.AxisX.LineColor = System.Drawing.Color.Transparent;
            chartArea3.AxisX.MajorGrid.Enabled = false;
            chartArea3.AxisY.IsStartedFromZero = false;
            chartArea3.AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea3.AxisY.Title = "Relative Humidity";
            chartArea3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            chartArea3.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalRight;
            chartArea3.BackSecondaryColor = System.Drawing.Color.DarkSeaGreen;
            chartArea3.Name = "ChartArea1";
            this.chrtRH.ChartAreas.Add(chartArea3);
            this.chrtRH.Location = new System.Drawing.Point(0, 0);
            this.chrtRH.Name = "chrtRH";
            series3.BorderWidth = 3;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Color = System.Drawing.Color.Yellow;
            series3.MarkerBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            series3.MarkerSize = 8;
            series3.Name = "Series1";
            this.chrtRH.Series.Add(series3);
            this.chrtRH.Size = new System.Drawing.Size(644, 421);
            this.chrtRH.TabIndex = 4;
            this.chrtRH.Text = "chrtRH";
            // 
            // chrtCurrent
            // 
            chartArea4.AxisX.LineColor = System.Drawing.Color.Transparent;
            chartArea4.AxisX.MinorGrid.Enabled = true;
            chartArea4.AxisX.Title = "Time (mS)";
            chartArea4.AxisY.IsStartedFromZero = false;
            chartArea4.AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea4.AxisY.Title = "Current (uA)";
            chartArea4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            chartArea4.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalRight;
            chartArea4.BackSecondaryColor = System.Drawing.Color.DarkSeaGreen;
            chartArea4.Name = "ChartArea1";
            this.chrtCurrent.ChartAreas.Add(chartArea4);
            this.chrtCurrent.Location = new System.Drawing.Point(0, 0);
            this.chrtCurrent.Name = "chrtCurrent";
            series4.BorderWidth = 3;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Color = System.Drawing.Color.Yellow;
            series4.MarkerBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            series4.MarkerSize = 8;
            series4.Name = "Series1";
            this.chrtCurrent.Series.Add(series4);
            this.chrtCurrent.Size = new System.Drawing.Size(644, 421);
            this.chrtCurrent.TabIndex = 3;
            this.chrtCurrent.Text = "chrtCurrent";
            // 
            // chrtTemperature
            // 
            chartArea5.AxisX.LabelStyle.Enabled = false;
            chartArea5.AxisX.LineColor = System.Drawing.Color.Transparent;
            chartArea5.AxisX.MajorGrid.Enabled = false;
            chartArea5.AxisY.IsStartedFromZero = false;
            chartArea5.AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea5.AxisY.Title = "Temperature (C)";
            chartArea5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            chartArea5.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalRight;
            chartArea5.BackSecondaryColor = System.Drawing.Color.DarkSeaGreen;
            chartArea5.Name = "ChartArea1";
            this.chrtTemperature.ChartAreas.Add(chartArea5);
            this.chrtTemperature.Location = new System.Drawing.Point(0, 0);
            this.chrtTemperature.Name = "chrtTemperature";
            series5.BorderWidth = 3;
            series5.ChartArea = "ChartArea1";
            series5.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series5.Color = System.Drawing.Color.Yellow;
            series5.MarkerBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            series5.MarkerSize = 8;
            series5.Name = "Series1";
            this.chrtTemperature.Series.Add(series5);
            this.chrtTemperature.Size = new System.Drawing.Size(644, 421);
            this.chrtTemperature.TabIndex = 1;
            this.chrtTemperature.Text = "chrtTemperature";
            // 
            // chrtPressure
            // 
            chartArea6.AxisX.LabelStyle.Enabled = false;
            chartArea6.AxisX.LineColor = System.Drawing.Color.Transparent;
            chartArea6.AxisX.MajorGrid.Enabled = false;
            chartArea6.AxisY.IsStartedFromZero = false;
            chartArea6.AxisY.TextOrientation = System.Windows.Forms.DataVisualization.Charting.TextOrientation.Rotated270;
            chartArea6.AxisY.Title = "Pressure (mB)";
            chartArea6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            chartArea6.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.DiagonalRight;
            chartArea6.BackSecondaryColor = System.Drawing.Color.DarkSeaGreen;
            chartArea6.Name = "ChartArea1";
            this.chrtPressure.ChartAreas.Add(chartArea6);
            this.chrtPressure.Location = new System.Drawing.Point(0, 0);
            this.chrtPressure.Name = "chrtPressure";
            series6.BorderWidth = 3;
            series6.ChartArea = "ChartArea1";
            series6.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series6.Color = System.Drawing.Color.Yellow;
            series6.MarkerBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            series6.MarkerSize = 8;
            series6.Name = "Series1";
            this.chrtPressure.Series.Add(series6);
            this.chrtPressure.Size = new System.Drawing.Size(644, 421);
            this.chrtPressure.TabIndex = 2;
            this.chrtPressure.Text = "chrtPressure";
            // 
            // timCO2Poll
            // 
            this.timCO2Poll.Tick += new System.EventHandler(this.timCO2Poll_Tick);
            // 
            // timThpPoll
            // 
            this.timThpPoll.Tick += new System.EventHandler(this.timThpPoll_Tick);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(20, 20);
            this.ClientSize = new System.Drawing.Size(1003, 780);
            this.Controls.Add(this.pnlCentral);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SEB Test Software v";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chrtCO2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.grpPoll.ResumeLayout(false);
            this.grpPoll.PerformLayout();
            this.grpPolling.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.grpStyle.ResumeLayout(false);
            this.grpStyle.PerformLayout();
            this.grpMode.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.grpCapture.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.grpZero.ResumeLayout(false);
            this.grpZero.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnlCentral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chrtAH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtRH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chrtPressure)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataVisualization.Charting.Chart chrtCO2;
        private System.Windows.Forms.ComboBox cmbbxComPort;
        private System.Windows.Forms.Button bttnConnect;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox grpCapture;
        private System.Windows.Forms.Button btnStopRecording;
        private System.Windows.Forms.Button btnRecord;
        private System.Windows.Forms.GroupBox grpStyle;
        private System.Windows.Forms.RadioButton rbExtraSensor1;
        private System.Windows.Forms.RadioButton rbBlinkSensor;
        private System.Windows.Forms.RadioButton rbLP3Sensor;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel pnlCentral;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox grpZero;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.Button btnU;
        private System.Windows.Forms.Button btnX;
        private System.Windows.Forms.Button btnG;
        private System.Windows.Forms.GroupBox grpPolling;
        private System.Windows.Forms.Button btnPollZ;
        private System.Windows.Forms.GroupBox grpMode;
        private System.Windows.Forms.Button btnK2;
        private System.Windows.Forms.Button btnK1;
        private System.Windows.Forms.Button btnK0;
        private System.Windows.Forms.SaveFileDialog saveLogFileDialog;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPolltiming;
        private System.Windows.Forms.RadioButton rbPolling;
        private System.Windows.Forms.RadioButton rbStreaming;
        private System.Windows.Forms.GroupBox grpPoll;
        private System.Windows.Forms.Timer timCO2Poll;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbRange;
        private System.Windows.Forms.RadioButton rbExtraSensor2;
        private System.Windows.Forms.RadioButton rbExtraSensor3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chrtCurrent;
        private System.Windows.Forms.DataVisualization.Charting.Chart chrtPressure;
        private System.Windows.Forms.DataVisualization.Charting.Chart chrtTemperature;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton rbAHChrt;
        private System.Windows.Forms.RadioButton rbCurrentChrt;
        private System.Windows.Forms.RadioButton rbPressChrt;
        private System.Windows.Forms.RadioButton rbTempChrt;
        private System.Windows.Forms.RadioButton rbCO2Chrt;
        private System.Windows.Forms.DataVisualization.Charting.Chart chrtRH;
        private System.Windows.Forms.DataVisualization.Charting.Chart chrtAH;
        private System.Windows.Forms.TextBox txtAutoZeroDays;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnAutoZero;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtAutoZeroInitial;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox txtAHDisp;
        private System.Windows.Forms.TextBox txtRHDisp;
        private System.Windows.Forms.TextBox txtCurrentDisp;
        private System.Windows.Forms.TextBox txtPresDisp;
        private System.Windows.Forms.TextBox txtTempDisp;
        private System.Windows.Forms.TextBox txtCO2Disp;
        private System.Windows.Forms.TextBox txtSerialDisp;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtZeroCO2Disp;
        private System.Windows.Forms.TextBox txtAveragingDisp;
        private System.Windows.Forms.TextBox txtPollingMode;
        private System.Windows.Forms.TextBox txtKMode;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.RadioButton rbRHChrt;
        private System.Windows.Forms.Timer timThpPoll;
        private System.Windows.Forms.Button btnTerminalView;
        private System.Windows.Forms.RadioButton radioUART;
        private System.Windows.Forms.RadioButton radioI2C;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.RadioButton rbThpPolling;
        private System.Windows.Forms.RadioButton rbThpManual;
        private System.Windows.Forms.TextBox txtThpPolling;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button btnBlinkPulses;
        private System.Windows.Forms.TextBox txtBlinkPulses;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtPressCompSend;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnPressComp;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtPressCompDisp;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnBlinkCycles;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBlinkCycles;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtAveragingToSend;
        private System.Windows.Forms.Button btnAveraging;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TextBox txtHoursRan;
        private System.Windows.Forms.Button btnPollCurrent;
        private System.Windows.Forms.Button btnSetThpPoll;
        private System.Windows.Forms.Button btnSetAutoPoll;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Button btnPollT;
        private System.Windows.Forms.Button btnUpdateCurrent;
    }
}
