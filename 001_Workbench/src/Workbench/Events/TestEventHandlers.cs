/*
 * Three event delegate types, each pairing a sender with its own test argument type.
 */
namespace Workbench.Events
{
    public delegate void TestConfigurationEventHandler(object sender, TestConfigurationEventArgs e);
    public delegate void TestSuiteEventHandler(object sender, TestSuiteEventArgs e);
    public delegate void TestEventHandler(object sender, TestEventArgs e);
}
