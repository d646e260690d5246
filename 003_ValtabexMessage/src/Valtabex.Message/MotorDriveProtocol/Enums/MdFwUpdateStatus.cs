namespace Valtabex.Message.Enums
{
    /// <summary>
    /// Enumeration defining possible status values from motor drive firmware update process.
    /// LANGUAGE: C
    /// </summary>
    public enum MdFwUpdateStatus : byte
    {
        MD_FW_UPDATE_STATUS_IDLE                            = 0,        //Idle
        MD_FW_UPDATE_STATUS_CHECKING_FOR_NEW_APP            = 1,        //In progress: Checking for new application
        MD_FW_UPDATE_STATUS_ENTERING_BOOTLOADER             = 2,        //In progress: Entering bootloader
        MD_FW_UPDATE_STATUS_ERASING_EXISTING_APP            = 3,        //In progress: Erasing existing application
        MD_FW_UPDATE_STATUS_WRITING_APP                     = 4,        //In progress: Writing new application
        MD_FW_UPDATE_STATUS_CHECKING_APP                    = 5,        //In progress: Checking new application
        MD_FW_UPDATE_STATUS_GET_APP_VERSION                 = 6,        //In progress: Getting application version
        MD_FW_UPDATE_STATUS_SUCCESS                         = 7,        //Success
        MD_FW_UPDATE_STATUS_FAILED_NO_VALID_APP             = 8,        //Failed: No valid application available in partition
        MD_FW_UPDATE_STATUS_FAILED_NOT_RESPONDING           = 9,        //Failed: Not responding
        MD_FW_UPDATE_STATUS_FAILED_ENTER_BOOTLOADER_FAILED  = 10,       //Failed: Unable to enter bootloader
        MD_FW_UPDATE_STATUS_FAILED_ERASE_FAILED             = 11,       //Failed: Unable to erase existing application
        MD_FW_UPDATE_STATUS_FAILED_WRITE_APP_FAILED         = 12,       //Failed: Unable to write new application
        MD_FW_UPDATE_STATUS_FAILED_CHECKING_APP_FAILED      = 13,       //Failed: Unable to check new appliction
        MD_FW_UPDATE_STATUS_FAILED_GET_APP_VERSION_FAILED   = 14        //Failed: Unable to get application version
    }
}
