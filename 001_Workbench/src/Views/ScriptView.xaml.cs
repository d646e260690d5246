/*
 * Code-behind for a Python script panel: it loads Python syntax highlighting from an embedded
 * resource into the AvalonEdit editor, runs the editor text on a background task through the
 * controller's ScriptManager, and appends results, errors and cancellation notices to a rich-text
 * output box. The Run button's caption doubles as the run state: "Run" starts a task and switches
 * the caption to "Abort", while clicking again or calling Stop cancels the token source, whose
 * registered callback aborts the worker thread. Output updates are marshalled through the
 * application dispatcher because they can come from the worker task.
 */
#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Xml;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Highlighting.Xshd;
using ICSharpCode.AvalonEdit.Search;
using Serilog;
using Workbench.Controllers.Developer;
using Workbench.Events;

namespace Workbench.Views
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Manage ScriptView
    /// </summary>
    public partial class ScriptView
    {
        private readonly ScriptController _controller;

        public ScriptView(ScriptController controller)
        {
            _controller = controller;
            // The DataContext is set before InitializeComponent, so bindings created from the XAML
            // resolve against the controller from the start.
            DataContext = _controller;
            
            InitializeComponent();

            // This handler resets the button caption and prints the script result each time the
            // manager reports that a script has ended.
            _controller.ScriptManager.ScriptExecutionEnded += DebugScriptExecutionEnded;

            // Load AvalonEdit highlighting definitins
            using (Stream s = Assembly.GetExecutingAssembly().GetManifestResourceStream("Workbench.Resources.Python.xshd"))
            {
                // If the resource is missing, the constructor throws and the view cannot be
                // created.
                if (s == null)
                {
                    throw new InvalidOperationException("Could not find embedded resource");
                }
                using (XmlReader reader = new XmlTextReader(s))
                {
                    var pythonHighlighting = HighlightingLoader.Load(reader, HighlightingManager.Instance);
                    // Registering under "Python" and ".py" makes the definition available from
                    // HighlightingManager by name or extension, and the editor also gets it
                    // assigned directly.
                    HighlightingManager.Instance.RegisterHighlighting("Python", new string[] { ".py" }, pythonHighlighting);
                    codeBoxText.SyntaxHighlighting = pythonHighlighting;
                }
            }
            SearchPanel.Install(codeBoxText);
        }


        private void DebugScriptExecutionEnded(object sender, ScriptEventArgs e)
        {
            // Invoke blocks the calling thread until the UI update has run at Background priority.
            Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
            {
                runScriptButton.Content = "Run";                

                // Any exception message is printed in red first, and the result paragraph below is
                // still added.
                if (e.Exception != null)
                {
                    var paragrah = new Paragraph { Foreground = Brushes.Red };
                    paragrah.Inlines.Add(e.Exception.Message);
                    pythonOutputBox.Document.Blocks.Add(paragrah);
                }

                Paragraph p = new Paragraph();
                p.Inlines.Add(new Run(e.Result));
                p.Margin = new Thickness(0, 10, 0, 0);
                pythonOutputBox.Document.Blocks.Add(p);
             }));
        }

        #region cancellazione task
        /// <summary>
        /// Token to cancel task that run python script 
        /// </summary>
        private CancellationTokenSource Cts { get; set; }
        
        /// <summary>
        /// Task that run python script
        /// </summary>
        private Task Worker { get; set; }
        
        private void RunScript_Click(object sender, RoutedEventArgs e)
        {
            Log.Logger.Debug(string.Format("ScriptView: RunScript_Click(): entered with command {0}",
                this.runScriptButton.Content));

            // The caption string acts as the state flag, so any change to these literals must be
            // matched here and in every place that sets them.
            if ((string)this.runScriptButton.Content == "Run")
            {
                this.runScriptButton.Content = "Abort";
                // The text is read here on the UI thread, before the task starts, because the
                // worker must not touch the editor control.
                string scriptcode = GetCodeToExecute();
                Log.Logger.Debug("Python script to execute:\n \t " + scriptcode);

                // Each run creates a new token source, which replaces the previous one that Stop
                // and the Abort branch cancel.
                Cts = new CancellationTokenSource();
                Worker = Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Cancelling the token aborts the thread that runs the script
                        // *********************************************************
                        // WARNING: 
                        // This works in a controlled environment as we are doing in the python script
                        // because we are sure script behaviour is controlled and we can be sure that thread will be interrupted at any line of code
                        // DO NOT do this in any other case where heavy cleanup is needed
                        // *********************************************************
                        var ctr = Cts.Token.Register(Thread.CurrentThread.Abort);
                        try
                        {
                            // The script gets the manager's environment startup source and the
                            // editor text as named parameters.
                            Dictionary<string, string> scriptParams = new Dictionary<string, string>()
                            {
                                { "environment", _controller.ScriptManager.envStartupSource },
                                { "script", scriptcode  }                           
                            };
                            _controller.ScriptManager.ExecutePythonScript(scriptParams);
                        } finally
                        {
                            // Disposing the registration once the script returns means a later
                            // Cancel cannot abort the pool thread after it has been reused for
                            // other work.
                            ctr.Dispose();
                        }
                    }
                    catch (ThreadAbortException)
                    {
                        Log.Logger.Debug("ScriptView: RunScript_Click(): Operation has been canceled.");
                        // The cancellation notice is shown in CadetBlue to distinguish it from
                        // results and red errors.
                        Application.Current.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() =>
                        {
                            Paragraph p = new Paragraph();
                            p.Inlines.Add(new Run("Operation has been canceled."));
                            p.Margin = new Thickness(0, 10, 0, 0);
                            p.Foreground = Brushes.CadetBlue;
                            pythonOutputBox.Document.Blocks.Add(p);
                        }));
                    }
                });
            }
            else
            {
                // The caption is reset at once, before the worker has actually stopped.
                this.runScriptButton.Content = "Run";
                Cts.Cancel();
            }
        }

        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
                // Only the output box is cleared; the editor text stays as it is.
                pythonOutputBox.Document.Blocks.Clear();
        }
        #endregion

        private string GetCodeToExecute()
        {

            // The whole editor text runs, not just the selection.
            return codeBoxText.Text;
        }

        #region Public
        /// <summary>
        /// Stop can be called before any run has started, which is why Cts is null-checked here.
        /// </summary>
        public void Stop()
        {
            runScriptButton.Content = "Run";
            Cts?.Cancel();
        }

        #endregion
    }
}
