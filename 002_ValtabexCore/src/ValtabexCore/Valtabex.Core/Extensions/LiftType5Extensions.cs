/*
 * Reports the Trainer bit of a LiftType5 flag value, which is also the only condition for having a
 * communication module. The value is labelled by its unpadded integer.
 */
using Valtabex.Core.Enums;

namespace Valtabex.Core.Extensions.LiftTypes
{
    public static class LiftType5Extensions
    {
        public static bool HasTrainer(this LiftType5 liftType5)
        {
            return (liftType5 & LiftType5.Trainer) > 0;
        }

        public static bool HasCommunicationModule(this LiftType5 liftType5)
        {
            return HasTrainer(liftType5);
        }

        public static string GetLabel(this LiftType5 liftType5)
        {
            return ((int)liftType5).ToString();
        }
    }
}
