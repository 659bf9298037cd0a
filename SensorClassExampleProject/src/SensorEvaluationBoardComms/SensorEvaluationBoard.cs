/*
 * Opens a serial port to a sensor board, appends whatever text arrives to a buffer, and raises
 * lineReceived once per complete CRLF-terminated line, while sendCommand writes raw strings back
 * to the board.
 */
using System;
using System.IO.Ports;
using System.ComponentModel;

namespace SensorEvaluationBoardComms
{
	
	public class SensorEvaluationBoard
	{
		public string port; 
		public SerialPort serialPort;
		public string latestLine = "";
		
		public event MessageTransferEventHandler lineReceived;

		public SensorEvaluationBoard(string comport)
		{
			serialPort = new SerialPort(comport, 480600);
			serialPort.Open();
			serialPort.DataReceived += new SerialDataReceivedEventHandler(	DataReceivedHandler);
		}
		
        protected virtual void LineReceived(object sender, string data)
        {
            if (lineReceived != null) lineReceived(this, data);
        }

        public void DataReceivedHandler(object sender,  SerialDataReceivedEventArgs e)
        {
            SerialPort sp = (SerialPort)sender;
            
            // ReadExisting may return only part of a line, so the unfinished tail stays buffered
            // until its CRLF arrives in a later event.
            latestLine += sp.ReadExisting();
            while (latestLine.Contains("\r\n"))
            {
            	int index = latestLine.IndexOf("\r\n");
            	// The emitted line keeps its trailing CRLF; with "A\r\nB" buffered, "A\r\n" is
            	// raised and "B" remains.
            	string line = latestLine.Substring(0, index+2);
            	LineReceived(sender, line);
            	latestLine = latestLine.Remove(0, index + 2);
            }
        }
        
        public void sendCommand(string command)
        {
        	// Writes the string exactly as given; no line terminator is appended.
        	serialPort.Write(command);
        }

        public delegate void MessageTransferEventHandler(object sender, string data);

        public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
	}
}
