/*
 * Connects a SerialPort to an EnergyBoard. Each time the port raises DataReceived, all text
 * currently buffered is read and passed straight to the board's dataReceive, and only after that
 * is this channel's own DataReceived event raised. Send writes strings to the port unchanged, so
 * callers must add their own line endings.
 */
using System;
using System.IO.Ports;

namespace EnergyBoard
{
	public class EBCommunicationChannel : ICommunicationChannel 
	{
		SerialPort _serialPort;
		private string _rxBuffer = "";
        private EnergyBoard _energyBoard;
	
		#region ICommunicationChannel Members 

		public event EventHandler DataReceived;
        public EBCommunicationChannel(SerialPort sp,EnergyBoard energyboard)
        {
            _serialPort = sp;
            _energyBoard = energyboard;
            _serialPort.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
        }

        /// <summary>
        /// SerialPort raises this event on a worker thread, so dataReceive and every board event it
        /// triggers also run on that thread.
        /// </summary>
        void _serialPort_DataReceived(object sender, System.IO.Ports.SerialDataReceivedEventArgs e)
        {
            string inData = _serialPort.ReadExisting();
            // Holds only the latest chunk; nothing in this class reads it.
            _rxBuffer = inData;
            _energyBoard.dataReceive(inData);
            OnDataReceived(new EventArgs());
        }

        public void OnDataReceived(EventArgs e)
        {
            if (DataReceived != null)
                DataReceived(this, e);
        }

        public void Send(string data)
		{
			_serialPort.Write(data);
		}


		#endregion
	}
}
