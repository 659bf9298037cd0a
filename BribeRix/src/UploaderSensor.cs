using System;
using System.ComponentModel;

namespace BribeRix
{
    /// <summary>
    /// Defaults to Fail, so a result returned before any outcome is set reads as a failure.
    /// </summary>
    public class UploadResult
    {
        public TimeSpan timeTaken;
        public PassFail passFail = PassFail.Fail;
    }

    /// <summary>
    /// Writes calibration data and thresholds into one sensor. Set alarm and limit before calling
    /// doUpload, because it writes both as well.
    /// </summary>
    public interface ICalibrationFileUploader
    {
        
        /// <summary>
        /// carries out the upload
        /// </summary>
        UploadResult doUpload();
        /// <summary>
        /// Limit and alarm are 16-bit values, each written as two bytes.
        /// </summary>
        ushort limit { get; set; }
        ushort alarm { get; set; }
        
        /// <summary>
        /// this is provided to return human readable uploading information
        /// </summary>
        event InformationEventHandler UploadInformation;

        event ProgressChangedEventHandler ProgressChanged;
    }
}
