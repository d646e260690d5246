/*
 * Maps a HorizontalState value to a title-cased label for display. The four known states get fixed
 * text, and any value without a case here returns "Unknown".
 */
using Valtabex.Message.Enums;

namespace Valtabex.Core.Extensions
{
    public static class HorizontalStateExtensions
    {
        public static string GetDescription(this HorizontalState state)
        {
            switch (state)
            {
                case HorizontalState.HORIZONTAL_STATE_IDLE:
                    return "Idle";
                case HorizontalState.HORIZONTAL_STATE_WAIT_FOR_START:
                    return "Wait For Start";
                case HorizontalState.HORIZONTAL_STATE_MOVING:
                    return "Moving";
                case HorizontalState.HORIZONTAL_STATE_WAIT_FOR_STOP:
                    return "Wait For Stop";
            }
            return "Unknown";
        }
    }
}
