/*
 * Event argument types that carry the result of a calibration upload and of a debug data request
 * to event handlers.
 */
using System;
using System.ComponentModel;

namespace BribeRix
{
    public class uploadCalibrationFilesCompletedEventArgs : AsyncCompletedEventArgs
    {
        /// <summary>
        /// Error, cancel flag and state go to AsyncCompletedEventArgs; only the upload result is
        /// stored here.
        /// </summary>
        public uploadCalibrationFilesCompletedEventArgs(UploadResult Result, Exception e, bool canceled, Object state): base ( e, canceled, state)
        {
            this.Result = Result;
        }



        public UploadResult Result
        {
            get;
            private set;


        }
    }

    /// <summary>
    /// Unlike the upload arguments, this has no base class, so it has no error or cancel
    /// information.
    /// </summary>
    public class getDebugDataAsyncCompletedCompletedEventArgs
    {
        public getDebugDataAsyncCompletedCompletedEventArgs(SensorDebugResponse Result)
        {
            this.Result = Result;
        }

        public SensorDebugResponse Result
        {
            get;
            private set;


        }


    }

}
