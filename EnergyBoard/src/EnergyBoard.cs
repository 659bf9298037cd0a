/*
 * Drives a measurement board over a line-based text protocol. Commands are short strings ending in
 * "\r\n" sent through an ICommunicationChannel, so setCommsChannel must be called before any
 * command method or before the integrationTime setter is used. Incoming text arrives through
 * dataReceive in arbitrary chunks. It is joined into complete lines, and each line is scanned for
 * uJ and uW readings, whose setters raise the matching events. energyBoardwithUSB wires these
 * pieces together: it opens a serial port at 115200 baud, wraps it in an EBCommunicationChannel
 * and gives that channel to the board.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace EnergyBoard
{
    public delegate void newuJEventHandler(Object sender);
    public delegate void newuWEventHandler(Object sender);
    public delegate void newEBLineEventHandler(Object sender, string data);
    public enum EnergyBoardMode{SINGLESHOT,INTEGRATING,PROFILE};

    public interface ICommunicationChannel
    {
        void Send(string data);
        event EventHandler DataReceived;
    }

    public interface IEnergy
    {
        // Is implemented in EnergyBoard.cs
        void powerSensor(bool powered);
        void dataReceive(string data);
        void setCommsChannel(ICommunicationChannel commsChannel);
        void triggerSingle();
        void triggerContinuous();
        void captureProfile();

        event newuJEventHandler newuJEvent;
        event newuWEventHandler newuWEvent;
        event newEBLineEventHandler newEBLine;

        float uW { get; }
        float uJ { get; }
        int integrationTime { get; set; }

        EnergyBoardMode mode { get; }

      
    }

    public class EnergyBoard : IEnergy
    {
        private ICommunicationChannel _commschannel;
        private float _uW, _uJ;
        private int _integrationTime;
        /// <summary>
        /// Records only the last mode command sent from this class, not a state reported back by
        /// the board; until a command is sent it is SINGLESHOT, the enum's zero value.
        /// </summary>
        private EnergyBoardMode _mode;

        /// <summary>
        /// Holds any text after the last "\r\n" seen, so a partial line waits here until the rest
        /// of it arrives.
        /// </summary>
        private string _inputString = "";

        public void setCommsChannel(ICommunicationChannel commsChannel)
        {
            _commschannel = commsChannel;
        }

        public void powerSensor(bool power)
        {
            if (power) _commschannel.Send("+\r\n");
            else _commschannel.Send("-\r\n");
        }

        public void captureProfile()
        {
            _commschannel.Send("P\r\n");
            _mode = EnergyBoardMode.PROFILE;
        }

        public void triggerSingle()
        {
            _commschannel.Send("S\r\n");
            _mode = EnergyBoardMode.SINGLESHOT;
        }

        public void triggerContinuous()
        {
            _commschannel.Send("M\r\n");
            _mode = EnergyBoardMode.INTEGRATING;
        }

        public EnergyBoardMode mode
        {
            get
            {
                return _mode;
            }
        }

        public event newuJEventHandler newuJEvent;
        public event newuWEventHandler newuWEvent;
        public event newEBLineEventHandler newEBLine;

        protected void OnNewuJEvent()
        {
            if (newuJEvent != null)
                newuJEvent(this);
        }

        protected void OnNewuWEvent()
        {
            if (newuWEvent != null)
                newuWEvent(this);
        }

        protected void OnNewEBLineEvent(string data)
        {
            if (newEBLine != null)
                newEBLine(this, data);
        }

        public float uW
        {
            get { return _uW; }
            // Raises newuWEvent on every assignment, even when the value has not changed.
            private set
            {
                _uW = value;
                OnNewuWEvent();
            }
        }
        public float uJ
        {
            get { return _uJ; }
            private set { _uJ = value; OnNewuJEvent(); }
        }
        public int integrationTime
        {
            get { return _integrationTime; }
            // Sends the new value to the board immediately, for example 500 becomes "N 500\r\n".
            set
            {
                _integrationTime = value;
                _commschannel.Send("N " + _integrationTime.ToString() + "\r\n");
            }
        }

        private void parseLine(string line)
        {
            // Takes the unsigned number right before " uJ", with its decimal part if any, so a
            // sign is dropped.
            Match match = Regex.Match(line, @"\d+(\.\d+)?(?= uJ)");
            // The invariant culture makes "12.5" parse as twelve and a half on any locale; because
            // uJ is checked first, a line containing both readings raises newuJEvent before
            // newuWEvent.
            if (match.Success) uJ = float.Parse(match.Value, CultureInfo.InvariantCulture);
            // The uW value is read the same way, so "12.5 uW" is read as 12.5.
            match = Regex.Match(line, @"\d+(\.\d+)?(?= uW)");
            if (match.Success) uW = float.Parse(match.Value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Subscribers to newEBLine get the raw chunk before it is split, so they may see part of a
        /// line or several lines at once.
        /// </summary>
        public void dataReceive(string data)
        {
            OnNewEBLineEvent(data);
            _inputString += data;
            Int32 endlineindex;
            // Handles any number of complete lines in one pass. For example, the chunks "12.5 u"
            // and then "J\r\n3" first leave "12.5 u" buffered, then yield the line "12.5 uJ\r\n"
            // with uJ 12.5, and "3" stays buffered.
            while(_inputString.Contains("\r\n")){
                endlineindex = _inputString.IndexOf("\r\n");
                // The line keeps its trailing "\r\n"; the regex lookaheads match on the text
                // before it.
                string line = _inputString.Substring(0,endlineindex+2);
                parseLine(line);
                _inputString = _inputString.Remove(0, endlineindex+2);
            }
            
        }

    }

    // Class to make the wrapper where all components are glued

    public class energyBoardwithUSB
    {
        public EnergyBoard energyBoard;
        public ICommunicationChannel commsChannel;
        public SerialPort serialPort;

        public energyBoardwithUSB(string comport)
        {
            try
            {
                energyBoard = new EnergyBoard();
                // Uses 8 data bits, no parity and one stop bit; the port is opened before the
                // channel attaches its handler.
                serialPort = new SerialPort(comport, 115200, Parity.None, 8, StopBits.One);
                serialPort.Open();
                commsChannel = new EBCommunicationChannel(serialPort, energyBoard);
                energyBoard.setCommsChannel(commsChannel);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
