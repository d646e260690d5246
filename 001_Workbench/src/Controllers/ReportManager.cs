/*
 * Builds an XML test report from a TestController's execution events. Starting a plan creates a
 * new report and resets the counters. Each configuration start appends a configuration, and each
 * suite start appends a suite under the last configuration. Each finished test is stored under the
 * last suite and counted by result type. When the plan ends, the counts are copied into the report
 * and it is serialized to a time-stamped file; an abort only stamps the end time and a comment, so
 * no file is written. The handlers rely on this event order, because suite and test events attach
 * to whatever configuration and suite were started last.
 */
using System.IO;
using System.Xml.Serialization;
using Workbench.Events;
using Workbench.Model;

namespace Workbench.Controllers
{
    public class ReportManager        
    {
        #region private fields
        /// <summary>
        /// Defaults to a subfolder of the user's Personal folder, joined with a backslash as a
        /// Windows path.
        /// </summary>
        private string outputpath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\sellaVo";
        /// <summary>
        /// Base name only; at plan end, "_", 14 digits of local time (yyyyMMddHHmmss) and ".xml"
        /// are appended.
        /// </summary>
        private string filename = "test-report";
        private TestReport currentReport;
        internal TestReport CurrentReport
        {
            get { return currentReport; }
            set { currentReport = value; }
        }

        /// <summary>
        /// Starts as a configuration that belongs to no report, so suites started before any
        /// configuration event are kept here and do not reach the report.
        /// </summary>
        TestConfigurationResult currentConfig = new TestConfigurationResult();
        /// <summary>
        /// Stays null until the first suite or test starts. It is not cleared at suite end, so
        /// later tests join the previous suite.
        /// </summary>
        TestSuiteResult currentSuite = null;
        TestController testctl;

        /// <summary>
        /// Reset at plan start and copied into the report only at plan end.
        /// </summary>
        int failCounter;
        int passCounter;
        int ignCounter;
        int errorCounter;
        #endregion
        #region public properties

        public string Outputpath
        {
            get
            {
                return outputpath;
            }

            set
            {
                outputpath = value;
            }
        }

        public string Filename
        {
            get
            {
                return filename;
            }

            set
            {
                filename = value;
            }
        }
        public TestController Testctl
        {
            get
            {
                return testctl;
            }

            set
            {
                testctl = value;
            }
        }
        #endregion

        /// <summary>
        /// tsctl must not be null, since the event subscriptions below dereference it right away.
        /// </summary>
        public ReportManager(TestController tsctl)
        {
            Testctl = tsctl;

            // add controller events
            Testctl.NewTestPlanLoaded += new System.EventHandler(Testctl_NewTestPlanLoaded);
            Testctl.TestPlanExecutionStarted += new System.EventHandler(Testctl_TestPlanExecutionStarted);
            Testctl.TestPlanExecutionEnded += new System.EventHandler(Testctl_TestPlanExecutionEnded);
            Testctl.TestPlanExecutionAborted += new System.EventHandler(Testctl_TestPlanExecutionAborted);
            Testctl.TestSuiteExecutingStarted += new TestSuiteEventHandler(Testctl_TestSuiteExecutingStarted);
            Testctl.TestSuiteExecutingEnded  += new TestSuiteEventHandler(Testctl_TestSuiteExecutingEnded);
            Testctl.TestExecutingStarted     += new TestEventHandler(Testctl_TestExecutingStarted);
            Testctl.TestExecutingEnded       += new TestEventHandler(Testctl_TestExecutingEnded);
            Testctl.TestConfigurationStarted += new TestConfigurationEventHandler(Testctl_TestConfigurationStarted);
            Testctl.TestConfigurationEnded += new TestConfigurationEventHandler(Testctl_TestConfigurationEnded);
        }



        private void Testctl_NewTestPlanLoaded(object sender, System.EventArgs e)
        {
            // do nothing
        }

        /// <summary>
        /// create test report object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Testctl_TestPlanExecutionStarted(object sender, System.EventArgs e)
        {
            // Ended is set to the start time for now and overwritten when the plan ends or is
            // aborted. NumTests is the controller's count at start, not the number of results
            // later received.
            CurrentReport = new TestReport
            {
                PlanId = Testctl.Testplan.Name,
                TestUser = System.Environment.UserName,
                PlanDescription = Testctl.Testplan.Description,
                PlanVersion = Testctl.Testplan.Version,
                TestEnvironment = System.Environment.OSVersion.VersionString,
                Started = System.DateTime.Now,
                Ended = System.DateTime.Now,
                NumTests = testctl.TestCount,
                NumErrors = 0,
                NumFails = 0,
                NumPass = 0,
                NumIgnored = 0
            };
            // Resetting here keeps a second run from adding to the previous run's totals.
            failCounter = 0;
            passCounter = 0;
            ignCounter = 0;
            errorCounter = 0;
        }

        private void Testctl_TestPlanExecutionAborted(object sender, System.EventArgs e)
        {
            // An abort before any plan start finds no report and does nothing; an aborted report
            // stays in CurrentReport unwritten.
            if (CurrentReport != null)
            {
                CurrentReport.Ended = System.DateTime.Now;
                CurrentReport.Comments.Add("The test plan execution was aborted by the user.");
            }
        }

        /// <summary>
        /// write test report to file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Testctl_TestPlanExecutionEnded(object sender, System.EventArgs e)
        {
            // A plan start must have set CurrentReport before this handler runs.
            CurrentReport.Ended = System.DateTime.Now;
            CurrentReport.Comments.Add("Test Execution completed normally.");
            CurrentReport.NumFails = failCounter;
            CurrentReport.NumIgnored = ignCounter;
            CurrentReport.NumPass = passCounter;
            CurrentReport.NumErrors = errorCounter;
            // write file to directory

            if (!Directory.Exists(outputpath))
            {
                Directory.CreateDirectory(outputpath);
            }

            // The name has one-second precision, so a second report ending in the same second uses
            // the same path and overwrites the first.
            TextWriter writer = new StreamWriter(this.outputpath + "\\" + this.filename + "_" + (System.DateTime.UtcNow.ToLocalTime()).ToString("yyyyMMddHHmmss") + ".xml");
            // The finally block closes the file even when serialization throws, and the exception
            // still propagates.
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(TestReport));
                xmlSerializer.Serialize(writer, this.CurrentReport);
            }
            finally
            {
                writer.Close();
            }
        }

        private void Testctl_TestConfigurationStarted(object sender, TestConfigurationEventArgs e)
        {
            // Replaces the current configuration; it is attached to a report only when a plan has
            // started.
            currentConfig = new TestConfigurationResult() { Name = e.TestConfigurationData.Name, Description = e.TestConfigurationData.Description };
            if (CurrentReport != null)
                CurrentReport.Configurations.Add(currentConfig);
        }

        private void Testctl_TestConfigurationEnded(object sender, TestConfigurationEventArgs e)
        {
            // do nothing
        }

        private void Testctl_TestSuiteExecutingStarted(object sender, TestSuiteEventArgs e)
        {
            currentSuite = new TestSuiteResult() { Name = e.TestSuiteData.Name, Description = e.TestSuiteData.Description };
            currentConfig.Suites.Add(currentSuite);
        }

        private void Testctl_TestSuiteExecutingEnded(object sender, TestSuiteEventArgs e)
        {
            // do nothing
        }

        private void Testctl_TestExecutingStarted(object sender, TestEventArgs e)
        {
            // A test with no suite gets a suite named after itself. Because currentSuite is not
            // cleared later, only the first such test does.
            if (currentSuite == null)
            {
                currentSuite = new TestSuiteResult() { Name = e.TestData.Name, Description = e.TestData.Description };
                currentConfig.Suites.Add(currentSuite);
            }
        }

        private void Testctl_TestExecutingEnded(object sender, TestEventArgs e)
        {
            // Needs a current suite from a suite or test start. A result type outside the four
            // cases is stored but counted in no total.
            currentSuite.Tests.Add(e.Result);
            switch (e.Result.Type)
            {
                case TestController.TestResultType.ERROR:
                    errorCounter++;
                    break;
                case TestController.TestResultType.FAIL:
                    failCounter++;
                    break;
                case TestController.TestResultType.IGNORED:
                    ignCounter++;
                    break;
                case TestController.TestResultType.PASS:
                    passCounter++;
                    break;
            }
        }
        
    }


}
