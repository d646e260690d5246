namespace Workbench.Controllers
{
    /// <summary>A screen of the options menu, shown in a flyout.</summary>
    public interface IFlyoutController : IController
    {
        bool IsVisible { get; set; }
    }
}
