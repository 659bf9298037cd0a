using System;

namespace BribeRix
{
    /// <summary>
    /// Register addresses for reading back settings from version 1 AL firmware. The values match
    /// the AL_EEPROM positions of the same settings, so both must change together.
    /// </summary>
    internal enum ALV1DebugData : ushort
    {
        /// <summary>
        /// Each setting spanning two bytes is read from its high byte's address; Limit at 0x15
        /// covers 0x15 and 0x16.
        /// </summary>
        EEPROMValid = 0x00,
        Limit = 0x15,
        PWM = 0x0d,
        Alarm = 0x17,
        Zero = 0x24,
        Mask = 0x26,
        Span = 0x28,
        Filter = 0x2A,
        AutoCal = 0x33,
    }

    /// <summary>
    /// Same layout as version 1 with one extra register added at the end, so existing addresses
    /// must not move.
    /// </summary>
    internal enum ALV2DebugData : ushort
    {
        EEPROMValid = 0x00,
        Limit = 0x15,
        PWM = 0x0d,
        Alarm = 0x17,
        Zero = 0x24,
        Mask = 0x26,
        Span = 0x28,
        Filter = 0x2A,
        AutoCal = 0x33,
        /// <summary>
        /// Matches AL_EEPROM.EEP_DOT_COMMAND_SENSOR_PPM_MULT.
        /// </summary>
        DotMultiplier = 0x43,
    }

    /// <summary>
    /// CA firmware uses a different layout, so these addresses cannot be swapped with the AL ones.
    /// </summary>
    internal enum CAV1DebugData : ushort
    {
        EEPROMValid = 0x00,
        /// <summary>
        /// These values match the CA_EEPROM positions of the present zero, mask and span settings.
        /// </summary>
        Zero = 0x2B,
        Mask = 0x2D,
        Span = 0x2F,
        /// <summary>
        /// Limit and alarm come after the CA serial number and run state bytes, which is why they
        /// sit above zero and span.
        /// </summary>
        Limit = 0x39,
        Alarm = 0x3B,
        Filter = 0x3D,
        AutoCal = 0x6F,
    }

    /// <summary>
    /// What the sensor is doing at the moment, reported through ISensor.SensorActivity.
    /// </summary>
    public enum sensorActivity
    {
        SENSORACTIVITY_LOGGING = 0x00,
        SENSORACTIVITY_AUTOWRITE,
    }

    /// <summary>
    /// Argument passed to the power callback registered with setPowerDelegate.
    /// </summary>
    public enum SensorPowerState
    {
        OFF = 0x00,
        ON
    }

    /// <summary>
    /// Lines the cable can drive on the sensor through setPin.
    /// </summary>
    public enum SensorPin
    {
        AirZero = 0x00,
        NitrogenZero,
        Boot,
    }

    public enum SensorPinState
    {
        low = 0x00,
        high = 0x01
    }

    /// <summary>
    /// Pass is zero, so a result that was never assigned reads as Pass.
    /// </summary>
    public enum PassFail
    {
        Pass = 0x00,
        Fail = 0x01
    }

    /// <summary>
    /// Byte addresses in AL sensor memory, counted up from zero. Inserting or reordering a member
    /// moves every address after it.
    /// </summary>
    internal enum AL_EEPROM : ushort
    {
        /// <summary>
        /// Holds the EEPROM valid flag; debug reads begin here.
        /// </summary>
        EEP_EXTEE_VALID = 0x00, //            ; PAGE 0

        // SERIAL NUMBER
        EEP_SERIAL_NUM3,//         ; Record of the Serial Number
        EEP_SERIAL_NUM2,
        EEP_SERIAL_NUM1,
        EEP_SERIAL_NUM0,

        EEP_X5,

        EEP_PRM_NPULSES,
        EEP_PRM_DMA_PULSE_BUFFER_SIZE,
        EEP_PRM_DMA_PULSE_SWITCH_POINT,
        EEP_PRM_BASE_START, //     ; Calibration State
        EEP_PRM_BASE_END, //     ; Calibration State
        EEP_PRM_HIGH_START, //     ; ignore high parameters
        EEP_PRM_HIGH_END, //     ; ignore high parameters
        EEP_PWM,//                 ; Output To PWM (04/11/08)
        EEP_WATCHDOG_OVERRIDE, //   ; Watchdog Production Debug Setting
        EEP_K_0_STOP_OVERRIDE, //   ; Run All Headers Production Debug Setting
        EEP_STOP_RTC_CYCLESHI, //   ; Overnight Calibration pulse count Hi - normally 22hr's of pulses
        EEP_STOP_RTC_CYCLESLO, //   ; Overnight Calibration pulse count Lo
        EEP_HUMIDITY, //           ; Humdity Compensation
        EEP_DAYLIGHT,//            ; Daylight Savings Time
        EEP_DAYLIGHT_INTERVAL,
        /// <summary>
        /// Limit high byte lands at 0x15 and alarm high byte at 0x17; the uploader writes those
        /// addresses directly.
        /// </summary>
        EEP_CO2_READING_LIMITHI,
        EEP_CO2_READING_LIMITLO,
        EEP_CO2_READING_ALARMVALHI,
        EEP_CO2_READING_ALARMVALLO,

        // adaptive d filter
        EEP_X25,

        EEP_FILTER_TEMPERATURE_ADAPTIVE_D_DIVIDER,
        EEP_FILTER_TYPE,// ; 00=Normal, 01=High 02=Noise 03=Fixed User Value
        EEP_FILTER_NOISE_TIMEOUT,
        EEP_FILTER_HIGHTEMP_NOISE_THRESHOLDHI,
        EEP_FILTER_HIGHTEMP_NOISE_THRESHOLDLO,
        EEP_FILTER_NORMTEMP_NOISE_THRESHOLDHI,
        EEP_FILTER_NORMTEMP_NOISE_THRESHOLDLO,
        EEP_FILTER_HIGHTEMP_TABLE_THRESHOLDHI,
        EEP_FILTER_HIGHTEMP_TABLE_THRESHOLDLO,
        /// <summary>
        /// The present zero setting that follows sits at 0x24, which matches the debug Zero
        /// register.
        /// </summary>
        EEP_RUNSTATE, // Used to record last run state
        EEP_PRESENT_ZERO_SETTINGHI,
        EEP_PRESENT_ZERO_SETTINGLO,
        EEP_REPORT_MASKHI, // High Altitude Operation
        EEP_REPORT_MASKLO, // High Altitude Operation
        EEP_PRESENT_SPAN_SETTINGHI,
        EEP_PRESENT_SPAN_SETTINGLO,//    G Calc
        EEP_FILTER_FIXED_USER_VALUE_EEPROMHI,
        EEP_FILTER_FIXED_USER_VALUE_EEPROMLO,
        EEP_AN_SCALE_HI, // 2^14 = 16384
        EEP_AN_SCALE_LOW, // ^
        EEP_AN_SOURCE, // 00 V 01 F 02 19
        EEP_AUTOCAL_COUNTER_INIT_HI, // AC1 H
        EEP_AUTOCAL_COUNTER_INIT_LO, // AC1 L
        EEP_AUTOCAL_TRIGGER_HI, // AC2 H
        EEP_AUTOCAL_TRIGGER_LO, // AC2 L
        EEP_AUTOCAL_INCREMENTOR, // AC3
        EEP_AUTOCAL_PPMHI,
        EEP_AUTOCAL_PPMLO,
        EEP_GCMMD_PPMHI,
        EEP_GCMMD_PPMLO,
        EEP_STAY_ALERT_HI, //     64887 = 7s between pulses, 90% duty between goes retry high/low overall 54k*64k*7sec = 21hours retry time
        EEP_STAY_ALERT_LOW, //    ^
        EEP_LAST_ZERO_REASON, // 00 Temp 01 Span 02 20 03 User 99 Power up
        EEP_LAST_ZERO_Z_FILTERED_HI, // Last Zero Filtered Hi
        EEP_LAST_ZERO_Z_FILTERED_LO, // Last Zero Filtered Low
        EEP_LAST_ZERO_D_FILTERED_MAX_HI, // Last Zero Maximum Filtered D Hi
        EEP_LAST_ZERO_D_FILTERED_MAX_LO, // Last Zero Maximum Filtered D Low
        EEP_O_MULTIPLIER,				 // '82 
        EEP_O_DIVIDER,					// '83 General For 687 and PPM
        EEP_NIT_LINE_USAGE,				// 00 = None, 01 = Normal, 02 = Delayed
        EEP_NIT_LINE_USAGE_DELAY,		// 1 = 1 second per count
        EEP_DOT_COMMAND_SENSOR_PPM_MULT,// PPM Sensor Cell Conversion .COMMAND
        EEP_EMC_PULSE_DIVIDER,
        EEP_EMC_SWITCH_ON_OFF,
        EEP_EMC_COUNT,
        /// <summary>
        /// Equals the number of entries above it, so it gives the size of the block and is not a
        /// real address.
        /// </summary>
        EEP_LAST_ITEM               // Not EEPROM, Just Number Of Items Above
    }

    /// <summary>
    /// Byte addresses in CA sensor memory. Order fixes every address, as in AL_EEPROM.
    /// </summary>
    internal enum CA_EEPROM : ushort
    {
        USET_EXTEE_VALID = 0x00,   // ; PAGE 0
        // CO2 Parameters 
        USET_CO2_BASE_PARAMS,    //    ; [2 bytes] 15bits interpulse delay, 1 bit Run Check
        USET_CO2_INPUT_CHANNEL,    //  ; Analog Input Value (313 check only)
        USET_CO2_RISETIME_DELAY,    // ; [2 bytes] Sample Risetime Setting
        USET_CO2_BITSHIFT,        // ; Bits Shifted Into sum32 (shift value starts at USET_BITSHIFT) 
        USET_CO2_DRIVE,        // ; Drive State [1 bytes] 
        USET_CO2_GASSAMPLES,        // ; Gas Samples To Run 
        USET_CO2_INNER_LOOPS,        // ; Inner Loops: Differential Loops 
        USET_CO2_INTERPULSE_DELAY,        // ; Interpulse Delay Requested 
        USET_CO2_NUMPULSES,  // ; Number Of Pulses
        USET_CO2_SHIFT_LIMIT,       // ; Shift Limit For Data Shifting 

        USET_REF_BASE_PARAMS, //    ; [2 bytes] 15bits interpulse delay, 1 bit Run Check
        USET_REF_INPUT_CHANNEL, //  ; Analog Input Value (313 check only)
        USET_REF_RISETIME_DELAY, // ; [2 bytes] Sample Risetime Setting
        USET_REF_BITSHIFT, //        ; Bits Shifted Into sum32
        USET_REF_DRIVE, //        ; Drive State [1 bytes] 
        USET_REF_GASSAMPLES, //        ; Gas Samples To Run 
        USET_REF_INNER_LOOPS, //        ; Inner Loops: Differential Loops 
        USET_REF_INTERPULSE_DELAY, //        ; Interpulse Delay Requested 
        USET_REF_NUMPULSES,  // ; Number Of Pulses
        USET_REF_SHIFT_LIMIT,       // ; Shift Limit For Data Shifting 

        USET_MBTEMP_BASE_PARAMS, //    ; [2 bytes] 15bits interpulse delay, 1 bit Run Check
        USET_MBTEMP_INPUT_CHANNEL, //  ; Analog Input Value (313 check only)
        USET_MBTEMP_RISETIME_DELAY, // ; [2 bytes] Sample Risetime Setting
        USET_MBTEMP_BITSHIFT, //        ; Bits Shifted Into sum32
        USET_MBTEMP_DRIVE, //        ; Drive State [1 bytes] 
        USET_MBTEMP_GASSAMPLES, //        ; Gas Samples To Run 
        USET_MBTEMP_INNER_LOOPS, //        ; Inner Loops: Differential Loops 
        USET_MBTEMP_INTERPULSE_DELAY, //        ; Interpulse Delay Requested 
        USET_MBTEMP_NUMPULSES,  // ; Number Of Pulses
        USET_MBTEMP_SHIFT_LIMIT,       // ; Shift Limit For Data Shifting 

        USET_VF_BASE_PARAMS, //    ; [2 bytes] 15bits interpulse delay, 1 bit Run Check
        USET_VF_INPUT_CHANNEL, //  ; Analog Input Value (313 check only)
        USET_VF_RISETIME_DELAY, // ; [2 bytes] Sample Risetime Setting
        USET_VF_BITSHIFT, //        ; Bits Shifted Into sum32
        USET_VF_DRIVE, //        ; Drive State [1 bytes] 
        USET_VF_GASSAMPLES, //        ; Gas Samples To Run 
        USET_VF_INNER_LOOPS, //        ; Inner Loops: Differential Loops 
        USET_VF_INTERPULSE_DELAY, //        ; Interpulse Delay Requested 
        USET_VF_NUMPULSES,  // ; Number Of Pulses
        USET_VF_SHIFT_LIMIT,       // ; Shift Limit For Data Shifting 

        USET_UI_LOGGING_RATE,    // ; Display and Communication Upload Logging Rate Multiplier
        USET_UI_AVERAGING_COUNT, // ; Display and Upload Averaging Count - Using Zero as 1 (So Zero Works)

                                 // Sensor Current Status Storage
        USET_PRESENT_ZERO_SETTINGHI,    //;    Present Zero (Measured D) Setting Used
        USET_PRESENT_ZERO_SETTINGLO,
        USET_REPORT_MASKHI, //;  Web Style Report Mask High Bit [1511]
        USET_REPORT_MASKLO, //;  Grouping Logic Report Mask [1511 15 14 13 12 11 10 1f 1e 1d 1c 1b 1a 19 18 2f] Low Bit (LSB)
        USET_PRESENT_SPAN_SETTINGHI,    //;    Present Span (Measured D/MBTemp) Setting Used
        USET_PRESENT_SPAN_SETTINGLO,    //;    G Calc

        USET_LOGGING_RATE,  // Ultimate Logging Rate [default is 2 seconds]
        USET_SERIAL_NUM3,//        ; Required To Set Ultimate Version Flag ; SERIAL NUMBER
        USET_SERIAL_NUM2,
        USET_SERIAL_NUM1,
        USET_SERIAL_NUM0,
        USET_RUNSTATE,        // ; Run State [1 bytes] Hold At USET_STAGE From Here To Save: 
        USET_G_VALUE_SETHI,    // ;    Span Value/Incoming Temperature Voltage Setting Used
        USET_G_VALUE_SETLO,    // ;    G Calc
        /// <summary>
        /// Lands at 0x39 and 0x3B for limit and alarm, which match the CA debug registers.
        /// </summary>
        USET_CO2_READING_LIMITHI, // 316
        USET_CO2_READING_LIMITLO, // 317
        USET_CO2_READING_ALARMVALHI, // 318
        USET_CO2_READING_ALARMVALLO, // 319
        USET_CO2_AIR_OFFSETHI, // 320 Normal AIR OFFSET Value - Returned Low - Clamped @ 0: G
        USET_CO2_AIR_OFFSETLO, // ^ see above
        USET_MINV_FOR_AUTOCALHI, // 322 - Minimum Sample Required under AC Command
        USET_MINV_FOR_AUTOCALLO, // 323 ^
        USET_AUTOCAL_COUNTER_INIT_HI, //324
        USET_AUTOCAL_COUNTER_INIT_LO, //325
        USET_AUTOCAL_TRIGGER_HI,//326
        USET_AUTOCAL_TRIGGER_LO,//327
        USET_AUTOCAL_INCREMENTOR,//328
        USET_COMMAND_LOCKOUT, // 329 - DOT HC UW Locked Commands defined at e_subscriber.asm
        /// <summary>
        /// Count of items above, not an address.
        /// </summary>
        USET_LAST_ITEM
    }
}
