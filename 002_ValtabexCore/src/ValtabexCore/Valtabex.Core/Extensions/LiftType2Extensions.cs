/*
 * Tests the Trainer bit of a LiftType5 value and reports a communication module exactly when that
 * bit is set. A LiftType2 is labelled by its unpadded integer value.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Extensions
{
    public static class LiftType2Extensions
    {
        public static bool HasTrainer(this LiftType5 liftType5)
        {
            return (liftType5 & LiftType5.Trainer) > 0;
        }

        public static bool HasCommunicationModule(this LiftType5 liftType5)
        {
            return HasTrainer(liftType5);
        }

        public static string GetLabel(this LiftType2 liftType2)
        {
            return ((int)liftType2).ToString();
        }
    }
}
