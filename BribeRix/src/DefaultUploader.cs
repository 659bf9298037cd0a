using System.ComponentModel;
using System.Linq;
using System.IO.Ports;
using System.Resources;

namespace BribeRix
{
    /// <summary>
    /// Used to upload calibration data for sensors that
    /// do not have an uploader class written for them 
    /// </summary>
    class DefaultUploader : ICalibrationFileUploader
    {
        /// <summary>
        /// Fires when the uploader needs to 
        /// communicate some information.
        /// Used to log or trace the operation of the uploader
        /// Will most likely fire from a seperate thread
        /// use <code>Invoke</code>
        /// </summary>
        public event InformationEventHandler UploadInformation;
		
		 /// <summary>
		 /// Raised without a sender. Handlers run on the uploader's thread.
		 /// </summary>
		 public event ProgressChangedEventHandler ProgressChanged;

        protected void ReportProgress(object state)
        {
            // Any state that is not ProgressChangedEventArgs is passed on as null.
            var progressChangedEventArgs = state as ProgressChangedEventArgs;

            OnProgressChanged(progressChangedEventArgs);
        }

        protected void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
            {
                ProgressChanged(e);
            }
        }

        ISensor sensor;

        #region ICalibrationFileUploader Members

        public ushort limit { get; set; }
        public ushort alarm { get; set; }


        #endregion
        
        /// <summary>
        /// Used for firmware that has no specific uploader. It never writes to the sensor.
        /// </summary>
        public DefaultUploader(ISensor sensor)
        {
            this.sensor = sensor;
        }

        private void OnUploadInformation(string data)
        {
            if (UploadInformation != null)
            {
                UploadInformation(this, data);
            }
        }

        #region ICalibrationFileUploader Members

        /// <summary>
        /// Always returns Fail. A serial number that cannot be read is reported as 0.
        /// </summary>
        public UploadResult doUpload()
        {
            uint sensorSerialNumber = 0;
            try
            {
                sensorSerialNumber = sensor.getSerialNumber();
            }
            catch
            {
            }

            UploadResult result = new UploadResult();
            result.passFail = PassFail.Fail;

            OnUploadInformation(string.Format("No uploader for this firmware\r\n"));
            OnUploadInformation(string.Format("{0} : Fail\r\n", sensorSerialNumber));

            return result;
        }

        #endregion
    }
}
