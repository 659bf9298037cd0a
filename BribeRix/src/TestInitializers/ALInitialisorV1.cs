/*
 * Provides the ITestInitializer events and their raise helpers, but doInitialize throws
 * NotSupportedException on every call. Nothing is initialized and no event is raised by this
 * class.
 */
using System;
using System.ComponentModel;

namespace BribeRix.TestInitializers
{
    class ALInitialisorV1 : ITestInitializer
    {
        public event InformationEventHandler UploadInformation;

        public event ProgressChangedEventHandler ProgressChanged;

        /// <summary>
        /// The state is cast with as, so anything other than ProgressChangedEventArgs is passed on
        /// to the handlers as null.
        /// </summary>
        protected void ReportProgress(object state)
        {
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

        private void OnUploadInformation(string data)
        {
            if (UploadInformation != null)
            {
                UploadInformation(this, data);
            }
        }

        public InitializeResult doInitialize()
        {
            throw new NotSupportedException();
        }
    }
}
