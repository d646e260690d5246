/*
 * Mutable holder for a TestSuite and its TestController.TestResultType outcome; like
 * TestConfigurationEventArgs, it does not derive from EventArgs.
 */
using Workbench.Controllers;
using Workbench.Model;

namespace Workbench.Events
{
    public class TestSuiteEventArgs
    {
        private TestSuite ts;
        private TestController.TestResultType result;

        public TestSuite TestSuiteData
        {
            get { return ts; }
            set { ts = value; }
        }

        public TestController.TestResultType Result
        {
            get { return result; }
            set { result = value; }
        }
    }
}
