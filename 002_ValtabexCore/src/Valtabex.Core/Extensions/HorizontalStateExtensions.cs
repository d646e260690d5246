using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class HorizontalStateExtensions
    {
        public static string GetDescription(this HorizontalState state)
        {
            switch (state)
            {
                case HorizontalState.Idle:
                    return "Idle";
                case HorizontalState.WaitForStart:
                    return "Wait For Start";
                case HorizontalState.Moving:
                    return "Moving";
                case HorizontalState.WaitForStop:
                    return "Wait For Stop";
            }
            return "Unknown";
        }
    }
}
