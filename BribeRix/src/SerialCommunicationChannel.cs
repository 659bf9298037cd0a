/*
 * Connects a SerialPort to a Sensor in both directions: text raised by the sensor's MessageSending
 * event is written to the port, and incoming text is passed to Sensor.Receive. Incoming text is
 * also appended to a buffer that ReadExisting drains, after which DataReceived is raised.
 * sendDataGetResponseWithTerminator takes the reply directly, detaching the event path for the
 * length of one call.
 */
using System;
using System.IO.Ports;

namespace BribeRix
{
    public class SerialCommunicationChannel : ICommunicationChannel
    {
        public event EventHandler DataReceived;
        private SerialPort _serialPort;
        private Sensor _sensor;
        private string _rxBuffer;
        public SerialCommunicationChannel(SerialPort sp, Sensor sensor)
        {
            _serialPort = sp;
            _sensor = sensor;

            _serialPort.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
            _sensor.MessageSending += new MessageTransferEventHandler(_sensor_MessageSending);
            
        }

        void _sensor_MessageSending(object sender, string data)
        {
            this.Send(data);
        }


        void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // SerialPort raises this on a secondary thread, so DataReceived subscribers run there
            // too.
            String data = _serialPort.ReadExisting();
            _rxBuffer += data;
            _sensor.Receive(data);
            OnDataReceived(new EventArgs());

        }
        public string ReadExisting()
        {
            // Returns everything buffered since the last call and empties the buffer; before any
            // data arrives it returns null.
            String received = _rxBuffer;
            _rxBuffer = "";
            return received;

        }
        public void Send(String data)
        {
            _serialPort.Write(data);


        }
        public void OnDataReceived(EventArgs e)
        {
            if (DataReceived != null)
            {
                DataReceived(this, e);

            }

        }


        public string sendDataGetResponseWithTerminator(string data, string terminator)
        {
            // The received-data handler is off until the reply is read, so it cannot drain it.
            _serialPort.DataReceived -= new SerialDataReceivedEventHandler(_serialPort_DataReceived);
            try
            {
                _serialPort.Write(data);
                // ReadLine then blocks until this terminator or the port's ReadTimeout, and the
                // terminator is not part of the returned text.
                _serialPort.NewLine = terminator;
                return _serialPort.ReadLine();
            }
            finally
            {
                // Runs even when ReadLine times out, so receiving resumes. A new delegate for the
                // same method is equal to the one removed earlier, which is why removing and
                // adding it works.
                _serialPort.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
            }

        }
    }

}
