using System;
using System.Linq;
using System.IO.Ports;

namespace BribeRix
{
    /// <summary>
    /// Bundle containing things necessary for communication with a smart sensor
    /// over a usb connected to a serial port
    /// All serial port communication parameters should come from this bundle
    /// </summary>
    public class USBCableWithSensor
    {
        /// <summary>
        /// The sensor, the open port and the channel joining them belong together and share one
        /// lifetime.
        /// </summary>
        Sensor sensor;
        ICommunicationChannel commsChannel;
        SerialPort serialPort;

        public Sensor Sensor
        {
            get { return sensor; }
            set { sensor = value; }                
        }

        public ICommunicationChannel CommsChannel
        {
            get { return commsChannel; }
            set { commsChannel = value; }
        }

        public SerialPort SerialPort
        {
            get { return serialPort; }
            set { serialPort = value; }
        }

        /// <summary>
        /// Creat a bundle containing a sensor, serial port(at provided port name at 38400 baud)
        /// and a communications channel
        /// </summary>
        /// <param name="comport"></param>
        public USBCableWithSensor(string comport)
        {
            try
            {
                sensor = new Sensor();
                // 38400 baud, 8 data bits, no parity, one stop bit. The sensor expects these
                // settings.
                serialPort = new SerialPort(comport, 38400,
                    Parity.None, 8, StopBits.One);
                // The port opens inside the constructor, so a port that is missing or busy throws
                // from here.
                serialPort.Open();
                // The channel is created after Open so that it wraps a port that is already live.
                commsChannel = new SerialCommunicationChannel(
                    serialPort, sensor);
            }
            catch (InvalidOperationException ex)
            {
                // Rethrowing with throw ex resets the stack trace to this line.
                throw ex;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw ex;
            }
            catch (ArgumentException ex)
            {
                throw ex;
            }
            catch (UnauthorizedAccessException ex)
            {
                throw ex;
            }
            catch (System.IO.IOException ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creat a bundle containing a sensor, serial port (at provided port name and baud rate)
        /// and a communications channel
        /// </summary>
        /// <param name="comport"></param>
        public USBCableWithSensor(string comport,int baud)
        {
            try
            {
                sensor = new Sensor();
                serialPort = new SerialPort(comport, baud,
                    Parity.None, 8, StopBits.One);
                serialPort.Open();
                commsChannel = new SerialCommunicationChannel(
                    serialPort, sensor);
            }
            catch (InvalidOperationException ex)
            {
                throw ex;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                throw ex;
            }
            catch (ArgumentException ex)
            {
                throw ex;
            }
            catch (UnauthorizedAccessException ex)
            {
                throw ex;
            }
            catch (System.IO.IOException ex)
            {
                throw ex;
            }
        }
    }
}
