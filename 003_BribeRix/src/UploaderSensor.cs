using System;
using System.ComponentModel;

namespace BribeRix
{
    public delegate void InformationEventHandler(object sender, string data);
    
    /// <summary>
    /// Defaults to Fail, so a result returned before any outcome is set reads as a failure.
    /// </summary>
    public class UploadResult
    {
        public TimeSpan timeTaken;
        public PassFail passFail = PassFail.Fail;
    }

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
