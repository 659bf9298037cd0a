/*
 * Contracts shared by the sensor, uploader and channel code, with no behaviour of their own.
 * During an upload MP01MiniProbe calls ISensor's getSerialNumber, then EnterK0Mode, then
 * SendStringGetResponse and sendBulkTransfer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace BribeRix
{
    /// <summary>
    /// Returns a debug response for the assigned Sensor and raises the same progress and text
    /// events the uploaders raise.
    /// </summary>
    public interface IDebugResponseGetter
    {
        ISensor Sensor { get; set; }
        event ProgressChangedEventHandler ProgressChanged;
        event InformationEventHandler UploadInformation;
        SensorDebugResponse getDebugResponse();
    }

    public interface ISensorCommands
    {
        AutoCalInfo getAutocalInfo();
        ushort getMask();
        ushort getLimit();
        ushort getAlarm();
        ushort getSpan();
        ushort getFilter();
        float getOMultiplier();
        ushort getSleepCycles();
        ushort getAnalogueScale();
        ushort getGCommandSetting();
        ushort getZero();
        bool FactoryReset();
    }
    /// <summary>
    /// Exposes calibration data as MemoryLocation entries, each an address with its data.
    /// </summary>
    public interface ICalibrationFile
    {
        List<MemoryLocation> sensorMemoryData { get; }
    }

    /// <summary>
    /// USBCableWithSensor builds a SerialCommunicationChannel over an open SerialPort and a Sensor
    /// to fill this role.
    /// </summary>
    public interface ICommunicationChannel
    {
        void Send(string data);
        string ReadExisting();
        event EventHandler DataReceived;
    }

    public interface ISensor
    {
        void Send(string data);
        string SendStringGetResponse(string data);
        /// <summary>
        /// MP01MiniProbe compares the returned string with expectedResponse itself and treats a
        /// mismatch as failure, so getting a string back does not by itself mean the sensor
        /// matched.
        /// </summary>
        string SendStringGetResponse(string data, string expectedResponse, int numberOfAttempts);
        void uploadCalibrationFilesAsync(ushort limit, ushort alarm);
        event uploadCalibrationFilesEventHandler uploadCalibrationFilesCompleted;
        void getDebugDataAsync();
        event getDebugDataAsyncCompletedEventHandler getDebugDataAsyncCompleted;
        event MessageTransferEventHandler lineReceived;
        ushort read16(ushort address);
        byte read8(ushort address);
        byte read8_r(ushort address);
        ushort read16_r(ushort address);
        SensorDebugResponse getDebugResponse();
        SensorParameter parameter { get; }
        void EnterK0Mode();
        void EnterK1Mode();
        uint getSerialNumber();
        string getFirmware();
        /// <summary>
        /// MP01MiniProbe passes its queued chain writes here, with a handler that receives
        /// percentages; that caller reports 100 itself after this returns.
        /// </summary>
        void sendBulkTransfer(IEnumerable<CommandWithResponse> commands, ProgressChangedEventHandler progressChanged);
        string dumpEEPROM();
        sensorActivity SensorActivity { get ; }
        void setPin(SensorPin pin, SensorPinState state);
        void setPinDelegate(setPinDelegate pinDelegate);
        void setPowerDelegate(setPowerDelegate PowerDelegate);
        ushort DUnfiltered { get; }
        ushort OUnfiltered { get; }
        ushort VUnfiltered { get; }
        ushort ZUnfiltered { get; }
        ushort DFiltered { get; }
        ushort OFiltered { get; }
        ushort VFiltered { get; }
        ushort ZFiltered { get; }
        float Voltage { get; set; }
    }
}
