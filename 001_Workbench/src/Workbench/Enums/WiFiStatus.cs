namespace Workbench.Enums
{
    public enum WiFiStatus
    {
        RssiStatus, //Signal strength
        SecurityModeStatus, //Security
        BandStatus, //Band
        ChannelStatus, //Channel
        ApMacAddressStatus, //Mac address
        HoistIpAddressStatus, //Hoist ip address
        ApIpAddressStatus, //Access point ip address
        SubnetStatus, //Subnet
        GatewayStatus, //Gateway
        DnsAddressStatus, //Dns Address
        LastSuccesfulCommandStatus, //Last successful command
        CurrentCommandStatus, //Current command
        LastErrorStatus, //Last error
        LastErrorStatusDescription,
        ExpectedCommandStatus,
        WiFiModuleTypeStatus, //WiFi Version
    }
}
