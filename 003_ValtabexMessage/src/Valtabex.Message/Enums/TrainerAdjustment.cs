/*
 * Trainer adjustment steps are numbered implicitly: SmallDecrement is 0 and SmallIncrement is 1.
 */
using System.CodeDom.Compiler;

namespace Valtabex.Message.Enums
{
    public enum TrainerAdjustment
    {
        SmallDecrement,
        SmallIncrement
    }
}
