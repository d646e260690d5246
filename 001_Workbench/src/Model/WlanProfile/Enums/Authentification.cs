namespace Workbench.Model.WlanProfile.Enums
{
    public enum Authentication
    {
        open,  //Open authentication.
        shared, //Shared authentication.
        WPA, //WPA authentication.
        WPAPSK,  //WPA-PSK authentication.
        WPA2,  //WPA-2 authentication.
        WPA2PSK  //WPA-2 personal.
    }
}
