/*
 * Runs test plans from the UI. The user loads an XML plan through a file dialog, the controller
 * parses it, and the view shows it as a tree with one root. A toggle button runs or stops the
 * whole plan, and context menus run one configuration, suite or test. While a run is going, the
 * controller raises start and end events; each handler moves onto the UI dispatcher and adds a
 * coloured paragraph to the output box, so the box reads as a log. The last plan path is kept for
 * reloading, and the execute button's text records whether a run is in progress.
 */
using Valtabex.Communication;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Threading;
using Workbench.Controllers;
using Workbench.Model;
using Serilog;
using TestController = Workbench.Controllers.TestController;
using Workbench.Events;

namespace Workbench.Views
{
    /// <summary>
    /// Interaction logic for TestView.xaml
    /// </summary>
    public partial class TestView : UserControl
    {
        #region Properties
        /// <summary>
        /// Controller whose events drive every output paragraph and whose RunCommand and Stop calls
        /// the buttons and menus issue.
        /// </summary>
        private TestController testctl;
        /// <summary>
        /// Report manager built from the same controller in the constructor.
        /// </summary>
        private ReportManager repormgr;
        /// <summary>
        /// Full path of the plan last chosen in the open dialog; it is null until a file has been
        /// picked, and Reload_Plan_Click opens it again.
        /// </summary>
        private string _testPlanPath;

        /// <summary>
        /// The test controller object that works with this view
        /// </summary>
        internal TestController Testctl
        {
            get { return testctl; }
            set { testctl = value; }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="testController">The test controller object to work with</param>
        public TestView(TestController testController)
        {
            InitializeComponent();
            DataContext = this;
            testctl = testController;
            // The controller replaces the earlier DataContext assignment, so XAML bindings in this
            // view resolve against the controller.
            DataContext = testctl;
            repormgr = new ReportManager(testctl);


            // The view subscribes to eight controller events, at plan, configuration, suite and
            // test level; together they write the whole output log and reset the buttons.
            testctl.NewTestPlanLoaded += Testctl_NewTestPlanLoaded;
            testctl.TestPlanExecutionAborted += Testctl_TestPlanExecutionAborted;
            testctl.TestPlanExecutionEnded += Testctl_TestPlanExecutionEnded;
            testctl.TestConfigurationStarted += Testctl_TestConfigurationExecutingStarted;

            testctl.TestSuiteExecutingStarted += Testctl_TestSuiteExecutingStarted;
            testctl.TestSuiteExecutingEnded += Testctl_TestSuiteExecutingEnded;

            testctl.TestExecutingStarted += Testctl_TestExecutingStarted;
            testctl.TestExecutingEnded += Testctl_TestExecutingEnded;
        }

        /// <summary>
        /// Happens when new test plan has been loaded
        /// </summary>
        /// <param name="sender">The object this event is attached to</param>
        /// <param name="e">Event arguments from this event</param>
        private void Testctl_NewTestPlanLoaded(object sender, EventArgs e)
        {
            // A null plan after loading is taken as an invalid plan; the tree and the name label
            // then keep whatever they showed before.
            if (testctl.Testplan == null)
            {
                Paragraph para = new Paragraph();
                para.Inlines.Add(new Run("Testplan is invalid"));
            }
            else
            {
                testplanName.Content = "Test plan: " + testctl.Testplan.Name;
                // The plan is wrapped in a one-element list because ItemsSource needs a
                // collection; this makes the plan the single root at index 0, which
                // Testctl_TestExecutingStarted relies on when it looks for the root container.
                List<TestPlan> plans = new List<TestPlan>() {Testctl.Testplan};

                testsTreeView.ItemsSource = plans;
            }
        }

        /// <summary>
        /// Happens when test plan has finished executing
        /// </summary>
        /// <param name="sender">The object this event is attached to</param>
        /// <param name="e">Event arguments from this event</param>
        private void Testctl_TestPlanExecutionEnded(object sender, EventArgs e)
        {
            // Invoke runs the delegate on the UI thread, which owns the output document and
            // buttons, and blocks the calling thread until the delegate has run; Background
            // priority queues it behind pending input and rendering work.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                new Action(() =>
                {
                    Paragraph para = new Paragraph();
                    para.Inlines.Add(new Run("Test plan execution has finished\n"));
                    para.Foreground = Brushes.White;
                    para.Background = (SolidColorBrush) this.FindResource("MahApps.Brushes.Accent");
                    para.TextAlignment = TextAlignment.Center;
                    testOutputBox.Document.Blocks.Add(para);
                    testOutputBox.Focus();
                    testOutputBox.ScrollToEnd();
                    // Putting the toggle text back to "Execute" makes the next click on the button
                    // start a run rather than call Stop.
                    execPlanButton.Content = "Execute";
                    loadPlanButton.IsEnabled = true;
                    reloadPlanButton.IsEnabled = true;
                    rerunButton.IsEnabled = true;
                }));
        }

        /// <summary>
        /// Happens when test exceution has been aborted.
        /// </summary>
        /// <param name="sender">The object this event is attached to</param>
        /// <param name="e">Event arguments from this event</param>
        private void Testctl_TestPlanExecutionAborted(object sender, EventArgs e)
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                new Action(() =>
                {
                    Paragraph para = new Paragraph();
                    para.Inlines.Add(new Run("Test plan aborted\n"));
                    para.Foreground = Brushes.White;
                    // An aborted run gets a red banner, while a plan that finishes normally gets
                    // the accent colour.
                    para.Background = Brushes.Red;
                    testOutputBox.Document.Blocks.Add(para);
                    testOutputBox.Focus();
                    testOutputBox.ScrollToEnd();
                    reloadPlanButton.IsEnabled = true;
                    rerunButton.IsEnabled = true;
                }));
        }

        /// <summary>
        /// Happens when a test configuration has starting to execution
        /// </summary>
        /// <param name="sender">The object this event is attached to</param>
        /// <param name="e">Event arguments from this event</param>
        private void Testctl_TestConfigurationExecutingStarted(object sender, TestConfigurationEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                new Action(() =>
                {
                    Paragraph para = new Paragraph();
                    para.Inlines.Add(new Run("Test Configation: " + e.TestConfigurationData.Name + "\n"));
                    para.Margin = new Thickness(4);
                    para.Background = Brushes.DarkBlue;
                    para.Foreground = Brushes.White;
                    para.FontWeight = FontWeights.Heavy;
                    testOutputBox.Document.Blocks.Add(para);
                    testOutputBox.Focus();
                    testOutputBox.ScrollToEnd();
                }));
        }

        /// <summary>
        /// Happens when a test suite has finished executing, since the events for this work a lil differently we add a new paragraph to the view instead of editing the old
        /// </summary>
        /// <param name="sender">The object this event is attached to</param>
        /// <param name="e">Event arguments from this event</param>
        void Testctl_TestSuiteExecutingEnded(object sender, TestSuiteEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                new Action(() =>
                {
                    // The suite result is shown through its string form (the interpolation calls
                    // ToString) in a centred banner, added as a new paragraph below the suite's
                    // earlier output.
                    Paragraph para = new Paragraph()
                    {
                        Background = Brushes.BlueViolet,
                        TextAlignment = TextAlignment.Center,
                        FontWeight = FontWeights.Heavy,
                        Foreground = Brushes.White
                    };

                    para.Inlines.Add(new Run($"{e.Result}"));
                    
                    
                    testOutputBox.Document.Blocks.Add(para);
                    reloadPlanButton.IsEnabled = true;
                    rerunButton.IsEnabled = true;
                }));
        }

        /// <summary>
        /// Happens when test suite execution has started
        /// </summary>
        private void Testctl_TestSuiteExecutingStarted(object sender, TestSuiteEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                new Action(() =>
                {
                    Paragraph para = new Paragraph();
                    para.Inlines.Add(new Run("Test Suite: " + e.TestSuiteData.Name + "\n"));
                    para.Margin = new Thickness(4);
                    para.Background = Brushes.BlueViolet;
                    para.Foreground = Brushes.White;
                    para.FontWeight = FontWeights.Heavy;
                    testOutputBox.Document.Blocks.Add(para);
                    testOutputBox.Focus();
                    testOutputBox.ScrollToEnd();
                }));
        }

        private void Testctl_TestExecutingEnded(object sender, TestEventArgs e)
        {
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                new Action(() =>
                {
                    // Only PASS gets a green banner; every other result type, including ERROR and
                    // FAIL, gets a red one.
                    Paragraph para = new Paragraph()
                    {
                        Background = e.Result.Type == TestController.TestResultType.PASS
                            ? Brushes.LawnGreen
                            : Brushes.Red,
                        TextAlignment = TextAlignment.Center,
                        FontWeight = FontWeights.Heavy,
                        Foreground = Brushes.White,
                    };
                    para.Inlines.Add(new Run($"{e.Result.Type}"));
                    testOutputBox.Document.Blocks.Add(para);


                    // An ERROR adds a second bordered paragraph holding both the reason and the
                    // script output, so the script's own output shows in the log; a FAIL only adds
                    // the reason to the red banner.
                    if (e.Result.Type == TestController.TestResultType.ERROR)
                    {
                        Paragraph para2 = new Paragraph()
                        {
                            Background = Brushes.White,
                            Foreground = Brushes.Black,
                            BorderBrush = Brushes.Red,
                            BorderThickness = new Thickness(1),
                            Margin = new Thickness(0, 0, 0, 10),
                            
                        };
                        para2.Inlines.Add(new Run("\nReason:" + e.Result.Reason + "\n"));
                        para2.Inlines.Add(new Run( "\n" + e.Result.ScriptOutput + "\n"));
                        
                        testOutputBox.Document.Blocks.Add(para2);
                    }
                    else if (e.Result.Type == TestController.TestResultType.FAIL)
                    {
                        para.Inlines.Add(new Run("\nReason: " + e.Result.Reason ));
                    }
                    

                    testOutputBox.Focus();
                    testOutputBox.ScrollToEnd();
                    reloadPlanButton.IsEnabled = true;
                    rerunButton.IsEnabled = true;
                }));
        }

        private void Testctl_TestExecutingStarted(object sender, TestEventArgs e)
        {
            // The test is read into a local before Invoke, so the lambda captures the test object
            // rather than the event arguments.
            Test t = e.TestData;
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
                new Action(() =>
                {
                    Paragraph execText = new Paragraph();
                    execText.Background = Brushes.Black;
                    execText.TextAlignment = TextAlignment.Center;
                    execText.FontWeight = FontWeights.Heavy;
                    execText.Foreground = Brushes.White;
                    execText.Inlines.Add(new Run("Running test: " + t.Name));
                    testOutputBox.Document.Blocks.Add(execText);
                    testOutputBox.Focus();
                    testOutputBox.ScrollToEnd();

                    Paragraph para = new Paragraph();

                    // The details block alternates between two accent shades according to whether
                    // the controller's TotRan count is even or odd; for example, a count of 4
                    // gives Accent3 and 5 gives Accent4, so neighbouring tests stand apart.
                    para.Background = testctl.TotRan%2 == 0
                        ? (SolidColorBrush) this.FindResource("MahApps.Brushes.Accent3")
                        : (SolidColorBrush) this.FindResource("MahApps.Brushes.Accent4");
                    para.Inlines.Add(new Run("\tTest: " + t.Name + "\n"));
                    para.Inlines.Add(new Run("\tReq : " + t.RequirementId + "\n"));
                    para.Inlines.Add(new Run("\tDesc: " + t.Description));
                    para.Foreground = Brushes.Black;
                    testOutputBox.Document.Blocks.Add(para);
                    testOutputBox.Focus();
                    testOutputBox.ScrollToEnd();


                    // The tree is walked through item containers to select the running test: plan
                    // root, then each configuration, then each suite, then the test itself.
                    TreeViewItem rootitem = testsTreeView.ItemContainerGenerator.ContainerFromIndex(0) as TreeViewItem;

                    if (rootitem?.Items != null)
                    foreach (TestConfiguration config in rootitem.Items)
                    {
                        TreeViewItem confitem = rootitem.ItemContainerGenerator.ContainerFromItem(config) as TreeViewItem;

                        // ContainerFromItem returns null for a node whose container has not been
                        // generated, for example a branch that was never expanded; these null
                        // checks skip such branches, and then no tree item is selected.
                        if (confitem?.Items != null)
                            foreach (TestSuite sut in confitem?.Items)
                            {
                                TreeViewItem sutitem = confitem.ItemContainerGenerator.ContainerFromItem(sut) as TreeViewItem;

                                TreeViewItem testitem = sutitem?.ItemContainerGenerator.ContainerFromItem(t) as TreeViewItem;

                                // Selecting the matching item highlights the running test in the
                                // tree; if the test appears under more than one suite container,
                                // each match is selected in turn.
                                if (testitem != null)
                                    testitem.IsSelected = true;
                            }
                    }

                }));
        }

        private void Load_Plan_Click(object sender, RoutedEventArgs e)
        {
            FileStream stream = null;

            // FilterIndex is 1-based, so 2 preselects "All files"; RestoreDirectory puts the
            // working directory back after the dialog closes.
            OpenFileDialog openFileDialog = new OpenFileDialog()
            {
                InitialDirectory = Properties.Settings.Default.DefaultTestPlanDirectory,
                Filter = "xml files (*.xml)|*.xml|All files (*.*)|*.*",
                FilterIndex = 2,
                RestoreDirectory = true
            };

            if (openFileDialog.ShowDialog() == true)
            {
                try
                {
                    // The path is stored before loading, so even a file that fails to parse
                    // becomes the target of a later reload.
                    _testPlanPath = openFileDialog.FileName;

                    // The using block closes the file once the controller has read the plan from
                    // it.
                    if ((stream = (FileStream) openFileDialog.OpenFile()) != null)
                        using (stream)
                            testctl.LoadTestPlanFromStream(stream);

                    // The execute and reload buttons are enabled only after a load that threw
                    // nothing.
                    execPlanButton.IsEnabled = true;
                    reloadPlanButton.IsEnabled = true;
                }
                catch (Exception ex)
                {
                    Log.Logger.Error("TestView: Load_Plan_Click() threw exception " + ex.Message);
                    MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
                }
            }
        }

        private void ExecPlanButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's text decides the action: "Execute" clears the log, writes a header and
            // starts the whole plan, and any other text stops the controller.
            if ((string) execPlanButton.Content == "Execute")
            {
                testOutputBox.Document.Blocks.Clear();
                // The start time uses DateTime.Now in the current culture's default format.
                string startTime = DateTime.Now.ToString();

                Paragraph execTestPlanText = new Paragraph();
                execTestPlanText.Foreground = Brushes.White;
                execTestPlanText.Background = (SolidColorBrush) this.FindResource("MahApps.Brushes.Accent");
                execTestPlanText.TextIndent = 2;
                execTestPlanText.Inlines.Add(new Run("Executing test plan: " + testctl.Testplan.Name + "\n"));
                execTestPlanText.Inlines.Add(new Run("Start time: " + startTime + "\n"));
                testOutputBox.Document.Blocks.Add(execTestPlanText);
                testOutputBox.Focus();
                testOutputBox.ScrollToEnd();
                
                // The text is switched to "Stop" before the run starts, so a second click stops
                // the run; Testctl_TestPlanExecutionEnded sets it back to "Execute".
                execPlanButton.Content = "Stop";
                testctl.RunCommand(typeof(TestPlan), "TestPlan");
            }
            else
            {
                execPlanButton.Content = "Execute";
                testctl.Stop();
            }
        }


        private void Reload_Plan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The plan is read again from the stored path. If no file has been picked yet, the
                // path is null, File.OpenRead throws, and the catch below reports it.
                using (FileStream stream = File.OpenRead(_testPlanPath))
                {
                    testctl.LoadTestPlanFromStream(stream);
                }
            }
            catch (Exception ex)
            {
                Log.Logger.Error("TestView: Reload_Plan_Click() threw exception " + ex.Message);
                MessageBox.Show("Error: Could not read file from disk. Original error: " + ex.Message);
            }
        }
        
        /// <summary>
        /// Clears the log and asks the controller to repeat its last run action; the button text
        /// becomes "Stop" so the toggle can stop that run.
        /// </summary>
        private void RerunLastTest_OnClick(object sender, RoutedEventArgs e)
        {
            execPlanButton.Content = "Stop";
            
            testOutputBox.Document.Blocks.Clear();

            testctl.RunLastRunTestAction();
        }

        /// <summary>
        /// Each context-menu runner reads the node that the menu item is bound to from its
        /// DataContext and passes the node's type and name to RunCommand; the output log is not
        /// cleared first.
        /// </summary>
        private void RunTestMenuItem_Click(object sender, RoutedEventArgs e)
        {
            execPlanButton.Content = "Stop";
            string item = ((Test) ((MenuItem) e.Source).DataContext).Name;
            
            testctl.RunCommand(typeof(Test), item);
        }

        private void RunTestConfigurationMenuItem_Click(object sender, RoutedEventArgs e)
        {
            execPlanButton.Content = "Stop";
            string item = ((TestConfiguration) ((MenuItem) e.Source).DataContext).Name;
            
            testctl.RunCommand(typeof(TestConfiguration), item);
        }

        private void RunTestSuiteMenuItem_Click(object sender, RoutedEventArgs e)
        {
            execPlanButton.Content = "Stop";
            string item = ((TestSuite) ((MenuItem) e.Source).DataContext).Name;
            
            testctl.RunCommand(typeof(TestSuite), item);
        }

        private void CopyCodeMenuItem_Click(object sender, RoutedEventArgs e)
        {
            // The clipboard text stacks the scripts in the order they apply: the grandparent
            // configuration script, the parent suite script, then the test and validation scripts.
            // Each part has a comment header so it can be pasted as one script. A missing parent
            // adds nothing after its header, because the null-conditional yields null and
            // concatenating null adds no text.
            Test item = (Test) ((MenuItem) e.Source).DataContext;
            String output = "";
            output += "# Parent test Configuration Script\n";
            output += item.Parent?.Parent?.Script;
            output += "\n\n";
            output += "# Parent test Suite Script\n";
            output += item.Parent?.Script;
            output += "\n\n";
            output += "# Test code for " + item.Name + ":\n" + item.TestScript + "\n";
            output += "# Validation code:\n" +
                      item.ValidationScript + "\n";
            Clipboard.SetText(output);
        }
        
        /// <summary>
        /// Copies only the configuration's own script under a comment header naming the
        /// configuration.
        /// </summary>
        private void CopyConfigurationScriptMenuItem_Click(object sender, RoutedEventArgs e)
        {
            var item = (TestConfiguration) ((MenuItem) e.Source).DataContext;
            string output = "";
            output += "# Test code for " + item.Name + ":\n" + item.Script + "\n\n";
            
            Clipboard.SetText(output);
        }


        private void TestOutputBox_OnMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Setting the arrow cursor on every mouse move replaces the text cursor a rich text
            // box would show, so the log does not look editable.
            testOutputBox.Cursor = System.Windows.Input.Cursors.Arrow;
        }


        /// <summary>
        /// Resets the toggle text and stops the controller; the null-conditional lets this run even
        /// if no controller was set.
        /// </summary>
        public void Stop()
        {
            execPlanButton.Content = "Execute";
            testctl?.Stop();
        }

        /// <summary>
        /// Stopping when the view is unloaded ends any run that is still going once the screen is
        /// left.
        /// </summary>
        private void TestView_OnUnloaded(object sender, RoutedEventArgs e)
        {
            Stop();
        }
    }
}
