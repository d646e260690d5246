/*
 * Lists validation result messages for the license key and name inputs.
 */
namespace Workbench.Enums
{
    public enum ValidationResultMessage
    {
        //License
        LicenseInputNoLettersValildation,
        LicenseInputLengthValidation,
        NameInputNotEmptyValidation
    }
}
