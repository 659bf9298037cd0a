/*
 * Declares the progress and information hooks that each debug getter overrides and calls once per
 * entry while it reads.
 */
using System.ComponentModel;

namespace BribeRix
{
    public abstract class BaseDebugGetter
    {
        protected abstract void ReportProgress(object state);

        protected abstract void OnProgressChanged(ProgressChangedEventArgs e);

        protected abstract void OnUploadInformation(string data);
    }
}
