/*
 * Role of a scale in a single or twin hoist system, numbered implicitly: Single is 0, Master is 1
 * and Slave is 2. Each member carries display text in its Description.
 */
using System.ComponentModel;

namespace Valtabex.Message.Enums
{
    public enum ScalePosition
    {
        [Description("Scale in a single hoist system")]
        ScalePositionSingle,
        [Description("The master scale in a twin hoist sysytem")]
        ScalePositionMaster,
        [Description("Slave scale in a twin hoist system")]
        ScalePositionSlave,
    }
}
