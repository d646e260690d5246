/*
 * Loads a tree of tests (plan, configurations, suites, tests) from XML and runs it by executing
 * Python scripts through a ScriptManager, with a fresh script environment for each test.
 * RunCommand picks the level to run and stores it in commandToRun. It then runs it on a pool
 * thread, descending ExecuteTestPlan, RunTestConfiguration, RunTestSuite, RunSingleTestScript and
 * ExecuteTestScript. Each level raises started and ended events and updates the shared Tot*
 * counters. Each test's outcome is read back from the script variables val and reason. The lookups
 * and TestCount walk testplan, so a plan must be loaded with LoadTestPlanFromStream first, and
 * Stop cancels the current CancellationTokenSource, which aborts the worker thread.
 */
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using MahApps.Metro.IconPacks;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using Mvp.Xml.XInclude;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Serialization;
using Workbench.Core;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Model;
using Workbench.Views;

namespace Workbench.Controllers
{
    /// <summary>
    /// A class to run automatic tests of the opened ESP configuration.
    /// The script source must return a value of type <see cref="TestResultType"/> in the val variable.
    /// </summary>
    /// <seealso cref="BindableBase" />
    public class TestController : BindableBase, IController
    {
        /// <summary>
        /// UNDEF is the enum's zero default; RunSingleTestScript gives PASS, FAIL and ERROR their
        /// own totals, while UNDEF and IGNORED only raise TotRan.
        /// </summary>
        public enum TestResultType { UNDEF, PASS, FAIL, ERROR, IGNORED }

        #region Events
        /// <summary>
        /// Run events other than NewTestPlanLoaded are raised from inside the Task.Run delegate, so
        /// their handlers run on a pool thread, not the thread that called RunCommand.
        /// </summary>
        public event EventHandler NewTestPlanLoaded;
        public event EventHandler TestPlanExecutionStarted;
        public event EventHandler TestPlanExecutionEnded;
        public event EventHandler TestPlanExecutionAborted;
        public event TestConfigurationEventHandler TestConfigurationStarted;
        public event TestConfigurationEventHandler TestConfigurationEnded;
        public event TestSuiteEventHandler TestSuiteExecutingStarted;
        public event TestSuiteEventHandler TestSuiteExecutingEnded;
        public event TestEventHandler TestExecutingStarted;
        public event TestEventHandler TestExecutingEnded;
        #endregion Events

        #region Properties
        public UserControl View
        {
            get => _view;
            set => SetProperty(ref _view, value);
        }

        private UserControl _view;
        /// <summary>
        /// Supplies a new engine, scope and output stream to ExecuteTestScript for every test, so
        /// variables set by one test do not carry into the next.
        /// </summary>
        private readonly ScriptManager _scriptManager;
        /// <summary>
        /// Null until LoadTestPlanFromStream succeeds; ExecuteTestPlan checks for null, but the
        /// name lookups and TestCount do not.
        /// </summary>
        private TestPlan testplan;

        /// <summary>
        /// TotTests is set when a plan loads, while the other four are zeroed at the start of every
        /// run and grow as tests finish.
        /// </summary>
        private int totTests;
        private int totPassed;
        private int totFails;
        private int totErrors;
        private int totRan;

        public int TotTests
        {
            get => totTests;
            set => SetProperty(ref totTests, value);
        }

        public int TotPassed
        {
            get => totPassed;
            set => SetProperty(ref totPassed, value);
        }

        public int TotFails
        {
            get => totFails;
            set => SetProperty(ref totFails, value);
        }

        public int TotErrors
        {
            get => totErrors;
            set => SetProperty(ref totErrors, value);
        }

        public int TotRan
        {
            get => totRan;
            set => SetProperty(ref totRan, value);
        }

        public ObservableCollection<ButtonModel> PrimaryCommands { get; set; }

        /// <summary>
        /// Replaced by each RunCommand or RunLastRunTestAction call, so Stop always cancels the
        /// most recently started run.
        /// </summary>
        public CancellationTokenSource Cts { get; private set; }
        public TestPlan Testplan { get => testplan; set => testplan = value; }
        /// <summary>
        /// Counts every test in every suite of every configuration; a plan with two configurations,
        /// each holding one suite of three tests, gives 6.
        /// </summary>
        public int TestCount
        {
            get
            {
                int c = 0;
                foreach (TestConfiguration p in testplan.TestConfigurations)
                {
                    foreach (TestSuite s in p.Testsuites)
                    {
                        foreach (Test o in s.Tests)
                        {
                            c++;
                        }
                    }
                }

                return c;
            }
        }

        /// <summary>
        /// Text of the embedded startup script, passed as the "environment" script to every test
        /// run.
        /// </summary>
        public string envStartupSource;

        /// <summary>
        /// The last command chosen by RunCommand, kept so RunLastRunTestAction can run it again.
        /// </summary>
        private Action commandToRun;

        #endregion Properties

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="TestController"/> class.
        /// </summary>
        public TestController()
        {
            PrimaryCommands = new ObservableCollection<ButtonModel>();
            View = new TestView(this);
            _scriptManager = new ScriptManager();
            LoadStartupScript();
        }

        /// <summary>
        /// This contstructor is used for mock testing
        /// </summary>
        /// <param name="mockView"></param>
        public TestController(UserControl mockView)
        {
            // PrimaryCommands is not created here and stays null.
            View = mockView;
            _scriptManager = new ScriptManager();
            LoadStartupScript();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TestController"/> class using a specified script manager.
        /// </summary>
        /// <param name="scriptManager">The script manager.</param>
        public TestController(ScriptManager scriptManager)
        {
            // Neither View nor PrimaryCommands is set, so both stay null.
            _scriptManager = scriptManager;
            LoadStartupScript();
        }

        /// <summary>
        /// Loads the test environment startup script.
        /// </summary>
        public void LoadStartupScript()
        {
            Assembly thisExe = System.Reflection.Assembly.GetExecutingAssembly();
            Stream file = null;
            try
            {
                // Manifest resource names are the default namespace plus the folder path joined by
                // dots, so the script must stay embedded under Resources with this file name.
                string resourceName = "Workbench.Resources.EnvStartupScript.py";
                file = thisExe.GetManifestResourceStream(resourceName);
                if (file == null)
                {
                    // A missing resource is logged here and again by the catch below, which
                    // swallows it, so construction still completes with envStartupSource unchanged
                    // (null on first load).
                    string errorMsg = "Could not find embedded resource at " + resourceName;
                    Serilog.Log.Logger.Error("TestController: LoadStartupScript() threw exception '" + errorMsg + "'");
                    throw new InvalidOperationException(errorMsg);
                }
                // Disposing the reader also closes the stream; the second Dispose in the finally
                // block has no further effect on a Stream.
                using (StreamReader reader = new StreamReader(file))
                {
                    envStartupSource = reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                Serilog.Log.Logger.Error("TestController: LoadStartupScript() threw exception '" + e.Message + "'");
            }
            finally
            {
                if (file != null)
                {
                    Serilog.Log.Logger.Debug($"TestController: LoadStartupScript() disposing of stream {file}");
                    file.Dispose();
                }
            }
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Creates the sample plan.
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <exception cref="System.Exception"></exception>
        public static void CreateSamplePlan(string filename)
        {
            //Create some sample tests
            Test T1 = new Test
            {
                Name = "Test no. 1",
                Description = "Test integration messages for motorsafety module",
                RequirementId = "Req-1.2.1",
                TestScript = "print 'Hello World'",
                ValidationScript = "if result = 1 : val = true else: val = false"
            };

            Test T2 = new Test
            {
                Name = "Test no. 2",
                Description = "Test integration version message for motorsafety module",
                RequirementId = "Req-1.2.2",
                TestScript = "print 'Testing version id'",
                ValidationScript = "if result = 1.2.2 : val = true else: val = false"
            };

            //Create a sample test suite

            TestSuite TS = new TestSuite
            {
                Name = "MotorSafety identification",
                Description = "Group of tests for testing messages related to module identifcation"
            };
            TS.Add(T1);
            TS.Add(T2);

            //Create a sample test configuration
            TestConfiguration TC = new TestConfiguration
            {
                Name = "Single motor hoist",
                Description = "Only test a single motor configurationName",
                Enabled = true
            };
            TC.Add(TS);
            TC.Add(TS);

            //Create a sample test plan
            TestPlan TP = new TestPlan
            {
                Name = "GH3 MotorSafety",
                Version = "1.0.1",
                Description = "Sample test plan for the motor safety board"
            };
            TP.Add(TC);

            // The file is opened before the try, so a failure to create it propagates without the
            // log entry below.
            TextWriter writer = new StreamWriter(filename);
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(TestPlan));
                // A serialization failure is logged and rethrown, and the finally still closes the
                // writer, releasing the file.
                ser.Serialize(writer, TP);
            }
            catch (Exception e)
            {
                Serilog.Log.Logger.Error("TestController: CreateSamplePlan() threw exception '" + e.Message + "'.");
                throw;
            }
            finally
            {
                writer.Close();
            }
        }

        /// <summary>
        /// Aborts the running test operation.
        /// </summary>
        public void Stop()
        {
            // Does nothing before any run; cancelling fires the registration made inside the
            // worker, which aborts that thread.
            Cts?.Cancel();
        }

        /// <summary>
        /// Runs the primary command for executing tests. This is a named command from XML (TestPlan, TestConfiguration, etc) followed by the name.
        /// </summary>
        public async Task RunCommand(Type type, string name = "TestPlan")
        {
            // Counters are zeroed before dispatch; TotTests keeps the total computed when the plan
            // was loaded.
            ResetTestCounters();

            Cts = new CancellationTokenSource();

            // Dispatch is on the simple type name, e.g. typeof(TestSuite) with name "MotorSafety
            // identification" runs that suite. Any other type leaves commandToRun as it was, so
            // the previous command runs again, and invoking it throws if none was ever set.
            // ExecuteTestPlan ignores name.
            switch (type.Name)
            {
                case "TestPlan":
                    commandToRun = () => ExecuteTestPlan();
                    break;
                case "TestConfiguration":
                    commandToRun = () => ExecuteTestConfiguration(name);
                    break;
                case "TestSuite":
                    commandToRun = () => ExecuteTestSuite(name);
                    break;
                case "Test":
                    commandToRun = () => ExecuteTest(name);
                    break;
            }

            // Run operation in another thread
            await Task.Run(() =>
            {
                // Task.Run gets Cts.Token, so if the token is already cancelled before the task
                // starts, the delegate never runs and the awaited task ends as cancelled.
                try
                {
                    // Thread.CurrentThread is evaluated when the method group becomes a delegate,
                    // here on the worker, so the callback aborts this pool thread rather than the
                    // thread that later calls Cancel. Disposing the registration once the command
                    // returns keeps a late Stop from aborting the thread after it goes back to the
                    // pool.
                    CancellationTokenRegistration tokenRegistration =
                        Cts.Token.Register(Thread.CurrentThread.Abort);
                    using (tokenRegistration)
                    {
                        commandToRun();
                    }
                }
                catch (ThreadAbortException)
                {
                    // The aborted event is raised on the worker before the abort is requested
                    // again, so the thread keeps unwinding out of the task.
                    OnTestPlanExecutionAborted(EventArgs.Empty);
                    Thread.CurrentThread.Abort();
                }
            }, Cts.Token);
        }

        /// <summary>
        /// Executes the test configuration-level test.
        /// </summary>
        /// <param name="configurationName"></param>
        private void ExecuteTestConfiguration(string configurationName)
        {
            // GetTestConfiguration returns null when no configuration has this name.
            TestConfiguration t = GetTestConfiguration(configurationName);
            RunTestConfiguration(t);
        }

        /// <summary>
        /// Executes the test suite-level test.
        /// </summary>
        /// <param name="testSuiteName"></param>
        private void ExecuteTestSuite(string testSuiteName)
        {
            TestSuite t = GetTestSuite(testSuiteName);
            RunTestSuite(t);
        }

        /// <summary>
        /// Executes a single test. The test is found in one of the test suites within the plan.
        /// </summary>
        /// <param name="testName"></param>
        private void ExecuteTest(string testName)
        {
            // Picks the first test with this name in plan order, searching across all
            // configurations and suites.
            Test test = GetSingleTest(testName);
            RunSingleTestScript(test);
        }

        /// <summary>
        /// Loads a stream containing an XML representation of a tree of user code tests.
        /// </summary>
        /// <param name="fstream">The filestream.</param>
        public void LoadTestPlanFromStream(FileStream fstream)
        {
            TestPlan nplan = null;
            XmlSerializer s = new XmlSerializer(typeof(TestPlan));

            // A null stream is ignored and the current plan stays loaded.
            if (fstream != null)
            {
                try
                {
                    // XIncludingReader resolves XInclude elements against the stream's file name,
                    // so included files are found relative to the plan file. The merged result is
                    // built in an XmlDocument and then deserialized from it.
                    using (XmlReader reader1 = new XIncludingReader(fstream.Name, fstream))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(reader1);
                        XmlNodeReader reader2 = new XmlNodeReader(doc);
                        nplan = (TestPlan)s.Deserialize(reader2);
                    }
                }
                catch (Exception e)
                {
                    // Only XmlException carries SourceUri, so other errors show an empty file name
                    // in the dialog title.
                    string fileNameOnly = "";
                    if (e is XmlException xmle)
                    {
                        fileNameOnly = "'" + Path.GetFileName(xmle.SourceUri) + "'";
                    }

                    // The dialog task is not awaited; the method logs and returns at once, keeping
                    // the previous plan and counters.
                    DialogCoordinator.Instance.ShowMessageAsync(WBMainWindowController.Instance, "Error parsing XML file " + fileNameOnly, e.Message, MessageDialogStyle.Affirmative, null);
                    Serilog.Log.Logger.Error("TestController: LoadTestPlanFromStream() threw exception '" + e.Message +
                        "' while parsing XML file " + fileNameOnly + ".");
                    return;
                }

                // Counters are reset only after a parse succeeds.
                ResetTestCounters();

                if (nplan != null)
                {
                    // The plan is replaced before TotTests is set because TestCount walks the new
                    // plan.
                    testplan = nplan;
                    TotTests = TestCount;
                    OnNewTestPlanLoaded(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// This command start the current plan
        /// </summary>
        internal void ExecuteTestPlan()
        {
            // With no plan loaded, nothing runs and no events are raised.
            if (testplan == null)
            {
                return;
            }

            OnTestPlanExecutionStarted(EventArgs.Empty);

            // Configurations run in plan order, one after another on the same worker thread.
            foreach (TestConfiguration tc in testplan.TestConfigurations)
            {
                RunTestConfiguration(tc);
            }

            OnTestPlanExecutionEnded(EventArgs.Empty);
        }

        /// <summary>
        /// Executes a test configuration found in the current plan
        /// </summary>
        /// <param name="tc"></param>
        internal void RunTestConfiguration(TestConfiguration tc)
        {
            // If a suite throws InvalidOperationException, the rest of this configuration is
            // skipped and TestConfigurationEnded is not raised. The exception is swallowed, so
            // ExecuteTestPlan carries on with the next configuration.
            try
            {
                // The same args object goes to both the started and the ended event.
                TestConfigurationEventArgs e = new TestConfigurationEventArgs { TestConfigurationData = tc };
                OnTestConfigurationStarted(e);
                foreach (TestSuite ts in tc.Testsuites)
                {
                    RunTestSuite(ts);
                }
                OnTestConfigurationEnded(e);
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Executes a test suite found in the current plan
        /// </summary>
        /// <param name="ts"></param>
        internal void RunTestSuite(TestSuite ts)
        {
            // Started and ended events are raised for disabled suites too, so listeners receive
            // the IGNORED result.
            TestSuiteEventArgs esa = new TestSuiteEventArgs { TestSuiteData = ts };
            OnTestSuiteExecutingStarted(esa);

            //If configuration is enabled, run all tests. Else ignore
            if (ts.Enable)
            {
                // The suite result comes from counter changes, with error ranking above fail and
                // fail above pass. E.g. TotFails 2 and TotErrors 0 before, 3 and 0 after, gives
                // FAIL; a suite with no tests gives PASS.
                int failsBefore = TotFails;
                int errorsBefore = TotErrors;
                foreach (Test td in ts.Tests)
                {
                    RunSingleTestScript(td);
                }
                esa.Result = TotErrors > errorsBefore ? TestResultType.ERROR
                    : TotFails > failsBefore ? TestResultType.FAIL
                    : TestResultType.PASS;
            }
            else
            {
                esa.Result = TestResultType.IGNORED;
            }

            OnTestSuiteExecutingEnded(esa);
        }

        /// <summary>
        /// Executes a single test
        /// </summary>
        /// <param name="t"></param>
        internal void RunSingleTestScript(Test t)
        {
            // The result is later attached to this same args object, so ended-event handlers see
            // both the test and its result.
            TestEventArgs trd = new TestEventArgs() { TestData = t };

            OnTestExecutingStarted(trd);
            TestResult tr = ExecuteTestScript(t);
            trd.Result = tr;
            // Counters change before TestExecutingEnded fires, so handlers read the updated
            // totals.
            if (trd.Result.Type == TestResultType.ERROR)
            {
                TotErrors++;
            }
            else if (trd.Result.Type == TestResultType.FAIL)
            {
                TotFails++;
            }
            else if (trd.Result.Type == TestResultType.PASS)
            {
                TotPassed++;
            }

            TotRan++;
            OnTestExecutingEnded(trd);
        }

        /// <summary>
        /// Runs the test script.
        /// </summary>
        /// <param name="t">The test data object containing the test.</param>
        /// <returns>
        /// Returns a <see cref="TestResult"/> object containing the result of the test.
        /// </returns>
        internal TestResult ExecuteTestScript(Test t)
        {
            // Builds one script environment per test, runs the startup, configuration, suite, test
            // and validation scripts in it, and then reads val and reason from the scope. Every
            // failure path, whether a script exception, missing or wrongly typed variables, or
            // another exception, is turned into an ERROR result rather than thrown.
            Serilog.Log.Logger.Information("Executing test " + t.Name + ".");

            ScriptEngine engine;
            ScriptScope scope;
            MemoryStream streamOut;

            //Create the script environment which both has the memory stream and the ScriptEngine and ScriptScope object
            _scriptManager.CreateScriptEnvironment(out engine, out scope, out streamOut);

            //Expose the TestManager to Python
            scope.SetVariable("TestMgr", this);

            // Description is set first so every returned result carries it; TestName, ReqId and
            // ScriptOutput are filled only once ExecutePythonScript has returned.
            TestResult tr = new TestResult { Description = t.Description };

            // The parent chain runs test, suite, configuration; a test without parents passes null
            // for those two scripts.
            try
            {
                //Create a dictionary of scripts, the key being the script source type (environment, suite, test and validation)
                Dictionary<string, string> dict = new Dictionary<string, string>
                {
                    {"environment", envStartupSource },
                    {"configurationName", t.Parent?.Parent?.Script },
                    {"suite", t.Parent?.Script },
                    {"test", t.TestScript },
                    {"validation", t.ValidationScript }
                };

                //Execute the scripts. We won't automatically get an exception if the script is producing an error. The exception can be seen in result.
                ScriptEventArgs result = _scriptManager.ExecutePythonScript(dict, engine, scope, streamOut);

                //Clone object to return
                tr.TestName = t.Name;
                tr.ReqId = t.RequirementId;
                // Printed script output is decoded from the memory stream with Encoding.Default.
                tr.ScriptOutput = Encoding.Default.GetString(streamOut.ToArray());   //The printed python data

                //Handle script exceptions
                if (result.Exception != null)
                {
                    // A script exception comes back in result rather than being thrown; this early
                    // return skips the val and reason checks, and the finally still logs
                    // completion.
                    tr.Type = TestResultType.ERROR;
                    tr.ScriptOutput += $"Python execution error: {result.Exception.GetBaseException().GetType()} -- {result.Exception.Message}.";
                    return tr;
                }

                //Get the type of the test result
                if (!scope.ContainsVariable("val"))
                {
                    // Both variables must exist after the scripts run; a missing or wrongly typed
                    // one is raised as SyntaxErrorException and reported as ERROR by the handler
                    // below.
                    throw new SyntaxErrorException("Missing 'val' variable in validation script of test.");
                }
                if (!scope.ContainsVariable("reason"))
                {
                    throw new SyntaxErrorException("Missing 'reason' variable in test.");
                }

                object oResult = scope.GetVariable("val");
                // val must hold a TestResultType value; a Python True or an integer fails this
                // check and the test becomes ERROR.
                if (oResult is TestResultType testResultType)
                {
                    tr.Type = testResultType;
                }
                else
                {
                    throw new SyntaxErrorException("The 'val' variable is not of type TestResultType");
                }

                object oReason = scope.GetVariable("reason");
                // reason must be a string, e.g. an integer reason also turns the test into ERROR.
                if (oReason is string reasonString)
                {
                    tr.Reason = reasonString;
                }
                else
                {
                    throw new SyntaxErrorException("The 'reason' variable in validation script is not of type string");
                }
            }
            catch (SyntaxErrorException e)
            {
                // Both real syntax errors and the missing or wrong variable checks end here; the
                // test script text is appended to the output to help find the failing line.
                tr.Type = TestResultType.ERROR;
                tr.ScriptOutput += $"Python syntax error: {e.Message} at line {e.Line}, column {e.Column}.";
                tr.ScriptOutput += "\n" + t.TestScript;
            }
            catch (Exception e)
            {
                // Any other exception from running the scripts or reading variables becomes ERROR,
                // reporting the type of its innermost exception.
                tr.Type = TestResultType.ERROR;
                tr.ScriptOutput += $"Python execution error: {e.GetBaseException().GetType()} -- {e.Message}.";
            }
            finally
            {
                Serilog.Log.Logger.Information("Finished executing test " + t.Name + ".");
            }
            return tr;
        }

        protected virtual void OnNewTestPlanLoaded(EventArgs e)
        {
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a null invoke; the ?.Invoke raisers
            // below get the same effect.
            EventHandler handler = NewTestPlanLoaded;
            handler?.Invoke(this, e);
        }
        protected virtual void OnTestPlanExecutionEnded(EventArgs e)
        {
            EventHandler handler = TestPlanExecutionEnded;
            handler?.Invoke(this, e);
        }
        protected virtual void OnTestPlanExecutionStarted(EventArgs e)
        {
            EventHandler handler = TestPlanExecutionStarted;
            handler?.Invoke(this, e);
        }
        protected virtual void OnTestConfigurationEnded(TestConfigurationEventArgs e)
        {
            TestConfigurationEnded?.Invoke(this, e);
        }

        protected virtual void OnTestConfigurationStarted(TestConfigurationEventArgs e)
        {
            TestConfigurationStarted?.Invoke(this, e);
        }

        protected virtual void OnTestPlanExecutionAborted(EventArgs e)
        {
            EventHandler handler = TestPlanExecutionAborted;
            handler?.Invoke(this, e);
        }
        internal virtual void OnTestExecutingStarted(TestEventArgs e)
        {
            TestExecutingStarted?.Invoke(this, e);
        }
        internal virtual void OnTestExecutingEnded(TestEventArgs e)
        {
            TestExecutingEnded?.Invoke(this, e);
        }
        internal virtual void OnTestSuiteExecutingStarted(TestSuiteEventArgs e)
        {
            TestSuiteExecutingStarted?.Invoke(this, e);
        }
        internal virtual void OnTestSuiteExecutingEnded(TestSuiteEventArgs e)
        {
            TestSuiteExecutingEnded?.Invoke(this, e);
        }
        /// <summary>
        /// Resets the test counters.
        /// </summary>
        private void ResetTestCounters()
        {
            // TotTests is not reset here; it tracks the loaded plan rather than the current run.
            TotRan = 0;
            TotPassed = 0;
            TotFails = 0;
            TotErrors = 0;
        }
        #endregion Methods

        /// <summary>
        /// Finds a single test inside the configuration data
        /// </summary>
        /// <param name="nameToFind"></param>
        /// <returns></returns>
        private Test GetSingleTest(string nameToFind)
        {
            // The first match in plan order wins, so duplicate test names always resolve to the
            // earliest one; returns null when no test has this name.
            foreach (TestConfiguration tc in testplan.TestConfigurations)
            {
                foreach (TestSuite ts in tc.Testsuites)
                {
                    foreach (Test t in ts.Tests)
                    {
                        if (t.Name == nameToFind)
                        {
                            return t;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds test configuration data object inside the configuration data
        /// </summary>
        /// <param name="nameToFind"></param>
        /// <returns></returns>
        private TestConfiguration GetTestConfiguration(string nameToFind)
        {
            // Name comparison is exact and case-sensitive; returns the first match or null.
            foreach (TestConfiguration tc in testplan.TestConfigurations)
            {
                if (tc.Name == nameToFind)
                {
                    return tc;
                }
            }
            return null;
        }

        /// <summary>
        /// Finds test suite data object inside the configuration data
        /// </summary>
        /// <param name="nameToFind"></param>
        /// <returns></returns>
        private TestSuite GetTestSuite(string nameToFind)
        {
            // Suites are searched across all configurations, so a suite name repeated in two
            // configurations resolves to the one in the earlier configuration.
            foreach (TestConfiguration tc in testplan.TestConfigurations)
            {
                foreach (TestSuite ts in tc.Testsuites)
                {
                    if (ts.Name == nameToFind)
                    {
                        return ts;
                    }
                }
            }
            return null;
        }

        #region ICommand implementation

        /// <summary>
        /// This is the command for running the test, that will actually start the automatic test procedure
        /// </summary>
        public async Task RunLastRunTestAction()
        {
            // Repeats whatever RunCommand last stored, with fresh counters and a new token; if
            // RunCommand was never called, the null-conditional Invoke runs nothing.
            ResetTestCounters();

            Cts = new CancellationTokenSource();

            // Run operation in another thread
            await Task.Run(() =>
            {
                try
                {
                    // The same per-thread abort registration as in RunCommand, bound to this
                    // worker thread.
                    CancellationTokenRegistration tokenRegistration =
                        Cts.Token.Register(Thread.CurrentThread.Abort);
                    using (tokenRegistration)
                    {
                        commandToRun?.Invoke();
                    }
                }
                catch (ThreadAbortException)
                {
                    // The aborted event is raised on the worker thread before the abort continues,
                    // as in RunCommand.
                    OnTestPlanExecutionAborted(EventArgs.Empty);
                    Thread.CurrentThread.Abort();
                }
            }, Cts.Token);
        }

        #endregion ICommand implementation

        #region RibbonControll Generator
        public HamburgerMenuGlyphItem GetGlyphItem()
        {
            HamburgerMenuGlyphItem item = new HamburgerMenuGlyphItem
            {
                Glyph = "\uE8FB"
            };
            // The label is the Header value upper-cased; the tag and target page type both come
            // from this controller's runtime type.
            item.Label = Header.ToString().ToUpper();
            item.Tag = GetType().Name;
            item.TargetPageType = GetType();
            return item;
        }
        /// <summary>
        /// The fixed header for this controller, also used to build the menu label in GetGlyphItem.
        /// </summary>
        public ViewHeader Header => ViewHeader.AutomaticTestingHeader;

        public void StartPolling()
        {
        }

        public void StopPolling()
        {
        }

        public void Update()
        {
        }
        #endregion RibbonControll Generator

    }
}
