/*
 * Declares the scale feature: leader and follower ScaleHandler properties, plus a uint tare count.
 */
using Valtabex.Core.ModuleHandler;

namespace Valtabex.Core.Features.Scale
{
    public interface IScale : IFeature
    {
        ScaleHandler ScaleHandlerLeader { get; }
        ScaleHandler ScaleHandlerFollower { get; }
        uint GetNumberOfTare();
        void SetNumberOfTare(uint cnt);
    }
}
