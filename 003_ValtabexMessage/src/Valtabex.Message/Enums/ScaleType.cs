/*
 * One-byte scale types: none is 0, normal is 1 and class 3 is 2.
 */
namespace Valtabex.Message.Enums
{
    public enum ScaleType : byte
    {
        SCALE_TYPE_NONE = 0x00,
        SCALE_TYPE_NORMAL = 0x01,
        SCALE_TYPE_CLASS_3 = 0x02,
    }
}
