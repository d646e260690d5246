// Stand-in for MahApps.Metro, which the package registry does not serve.
using System.Windows.Controls;

namespace MahApps.Metro.Controls
{
    /// <summary>The progress bar of the test view; the plain WPF ProgressBar does the work.</summary>
    public class MetroProgressBar : ProgressBar
    {
    }
}
