using System;

namespace Workbench.Enums
{
    public enum TextLabel
    {
        /* General Errors */
        NotAvailable,

        /* Lift Statistics */
        AverageLiftsPerWeek,
        SinceLastReset,
        TotalLiftsPerWeek,
        LifeSpan,

        /* Service */
        SinceLastService,
        LastServiceDate,
        NextServiceDate,

        /* General Info */
        SerialNumber,
        ProductNumber,
        ScaleReading,
        HoistSN,
        Manufacturer,
        EAN,
        BoardNumber,
        HoistConnection,

        /* Settings */
        AppSettings,
        WeightUnit,
        LanguageUnit,

        /* Updates */
        Updates,
        GetLatestFirmware,
        AllRightsReserved,
        Product,
        And,
        LastUpdate,
        CurrentFirmware,
        AvailableFirmware,
        ReducedSpeed,

        /* License */
        License,
        LicenseName,
        LicenseKey,
        LicenseExpiryDate,
        LicenseExpired,

        /* Tools */
        
        // Common        
        DateTimeFormat,

        // Scale Manager
        ScaleVersion,
        ScaleChanges,

        /* WiFi */
        WiFiSsid,
        WiFiBand,
        WiFiMac,
        WiFiWpaKey, //Pre-shared key (PSK)
        WiFiProtectionMode, //Security protocol
        WifiEapMethod, //EAP method
        WiFiEapUserName, //EAP Username
        WiFiEapPassword, //EAP password
        WiFiHoistIp, //IP address
        WiFiSubnet, //Subnet mask
        WiFiGateway, //Default gateway
        WiFiDnsMode, //DNS mode
        WiFiDnsOne, //Primary DNS
        WiFiDnsTwo, //Secondary DNS
        WiFiHostUrl, //Host url
        WiFiHostPort, //Host port
        WiFiNoError, //NoError
        WiFiResultLabel, //Test results result

        WiFiDhcp,
        AutoLabel,

        /* Dashboard */
        Years,
        NormalLifts,
        MaxLifeTime,
        LowBatteryWarnings,
        CriticalLowBatteryWarnings,
        HoistErrors,

        /* Miscellaneous */
        ProductLabel,
        Strap,
        TimingBelt,
        Battery,
        HoistId,
        StatisticsResetDate,

        /* Hoist Data Logger */
        NumberOfWeighings,
        TotalLifts,
        HeavyLifts,
        OverloadLifts,
        DateTime,
        LocalDateTime,
        EmptyMessage,
        Date,
        ErrorCode,
        ErrorDescription,
        Source,

        /* Log Info */
        LogId,


        /* Error Log */
        NoErrors,

        /* Hoist Details */
        FirmwareVersion,
        LeaderHoist,
        FollowerHoist,
        UnknownResult,

        /* General Hoist Data */
        Modules,

        /* Service Data */
        ServiceWarning,

        /* Motor configurations */
        NoChargingSound,
        HorizontalSpeed,
        ChargeNotifications,
        SoundVolume,
        Turbo,
        TurboDelay,

        /* Wifi */
        WiFiModuleTypeStatus, //Version
        WiFiHttpsPort, //Https
        WiFiAmqpPort, //Amqp
        WiFiMqttPort, //Mqtt
        WiFiConnectedToWiFi, //Wifi
        WiFiConnectedToInternet, //Internet
        WiFiConnectedToCloud, //Cloud

        /* Given Distance */
        TotalTrainerSessions,
        TotalTrainerTime,
        TotalTrainerNormalizedLiftsMetric,
        TotalTrainerNormalizedLiftsUS,

        TrainerWeightSupportMetric,
        TrainerWeightSupportUS,
        TrainerDuration,
        Battery1State,
        Battery2State,
        TrainerEndBattery1,
        TrainerEndBattery2,

        NormalLiftsWithUnitMetric,
        NormalLiftsWithUnitUS,
        HeavyLiftsWithUnitMetric,
        HeavyLiftsWithUnitUS,

        SendCLMData,
        SendLocationData,
        IrChannel,
        StandbyOnDocked,

    }
}
