/*
 * A bit-flag lift type whose only defined bit is Trainer (value 1).
 */
using System;

namespace Valtabex.Core.Enums
{
    [Flags()]
    public enum LiftType5
    {
        Trainer = 1
    }
}
