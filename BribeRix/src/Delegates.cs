/*
 * Delegate types for the events and callbacks raised by sensors, uploaders and initializers.
 */
using System.ComponentModel;

namespace BribeRix
{
    public delegate void InformationEventHandler(object sender, string data);

    public delegate void MessageTransferEventHandler(object sender, string data);

    /// <summary>
    /// This type is declared in BribeRix and takes only the event args, with no sender. Code in
    /// this namespace gets it instead of System.ComponentModel's two-argument handler of the same
    /// name.
    /// </summary>
    public delegate void ProgressChangedEventHandler(ProgressChangedEventArgs e);

    public delegate void getDebugDataAsyncCompletedEventHandler(object sender, getDebugDataAsyncCompletedCompletedEventArgs e);

    public delegate void setPinDelegate(object sender, SensorPin pin, SensorPinState state);

    public delegate void setPowerDelegate(object sender, SensorPowerState state);

    public delegate void uploadCalibrationFilesEventHandler(object sender, uploadCalibrationFilesCompletedEventArgs e);
}
