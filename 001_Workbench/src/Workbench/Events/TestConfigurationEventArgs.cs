/*
 * Wraps a TestConfiguration for an event; it does not derive from EventArgs.
 */
using Workbench.Model;

namespace Workbench.Events
{
    public class TestConfigurationEventArgs
    {
        private TestConfiguration tc;

        public TestConfiguration TestConfigurationData
        {
            get { return tc; }
            set { tc = value; }
        }
    }
}
