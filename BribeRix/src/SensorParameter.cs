/*
 * Subscribes to a given ISensor's lineReceived event on construction and raises PropertyChanged
 * for listeners through OnPropertyChanged.
 */
using System.ComponentModel;

namespace BribeRix
{
    public class SensorParameter : INotifyPropertyChanged
    {
        ISensor sensor;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Copying the delegate first stops a handler removed after the null check from causing
            // a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }    

        public SensorParameter(ISensor sensor)
        {
            // A null sensor throws here; once subscribed, the sensor's event keeps this instance
            // reachable.
            sensor.lineReceived += new MessageTransferEventHandler(sensor_lineReceived);
        }

        void sensor_lineReceived(object sender, string data)
        {
        }
    }
}
