/*
 * A WPF control that lets the user pick a command set, run a command's script through the
 * controller on a background task, and show the results in a rich text output box. The constructor
 * makes the controller the data context and subscribes to the script manager's end event.
 * Run_Command turns the command's parameters into assignment lines and passes them, with the
 * script path, to the controller. The end-event handler then appends any error and the result to
 * the output box on the UI dispatcher. Cts and Worker hold the most recent run.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Serilog;
using Workbench.Controllers.Developer;
using Workbench.Events;
using Workbench.Model.CommandModel;
using Application = System.Windows.Application;
using Button = System.Windows.Controls.Button;
using DataGrid = System.Windows.Controls.DataGrid;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using Paragraph = System.Windows.Documents.Paragraph;
using TextBlock = System.Windows.Controls.TextBlock;
using UserControl = System.Windows.Controls.UserControl;

namespace Workbench.Views.DeviceManager
{
    /// <summary>
    ///     Interaction logic for CommandView.xaml
    /// </summary>
    public partial class CommandView : UserControl
    {
        /// <summary>
        /// Shared with XAML bindings as the DataContext; also supplies the script manager, the
        /// selected command set and script execution.
        /// </summary>
        readonly CommandController _controller;


        public CommandView(CommandController controller)
        {
            _controller = controller; DataContext = _controller;
            InitializeComponent();
            // The handler runs its work on the UI dispatcher, so this event can be raised from the
            // worker thread.
            _controller.ScriptManager.ScriptExecutionEnded += DebugScriptExecutionEnded;
        }

        private void DebugScriptExecutionEnded(object sender, ScriptEventArgs e)
        {
            // Invoke is synchronous, so the thread raising the event waits until the paragraphs
            // are added at Background priority.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
                                                                                            {
                                                                                                // A failure's message is shown in red before the
                                                                                                // result, and the result paragraph is appended in
                                                                                                // both cases.
                                                                                                if (e.Exception != null)
                                                                                                {
                                                                                                    var paragraph = new Paragraph
                                                                                                                    {
                                                                                                                        Foreground = Brushes.Red,
                                                                                                                    };
                                                                                                    paragraph.Inlines.Add(e.Exception.Message);
                                                                                                    pythonOutputBox.Document.Blocks.Add(paragraph);
                                                                                                }

                                                                                                var paragraph2 = new Paragraph();
                                                                                                paragraph2.Inlines.Add(new Run(e.Result));
                                                                                                // The 10-unit top margin separates the output of one
                                                                                                // run from the next.
                                                                                                paragraph2.Margin = new Thickness(0, 10, 0, 0);
                                                                                                pythonOutputBox.Document.Blocks.Add(paragraph2);
                                                                                            }));
        }

        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            pythonOutputBox.Document.Blocks.Clear();
        }

        private void ListView_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The click may land on the TextBlock inside the item template or on its surrounding
            // Border; both carry the CommandSet as DataContext. Any other source is ignored.
            if (e.OriginalSource is TextBlock
                && ((TextBlock)e.OriginalSource).DataContext is CommandSet)
            {
                _controller.CommandSet = (CommandSet)((TextBlock)e.OriginalSource).DataContext;
            }
            // Check if user clicked the Border control and not its child element
            else if (e.OriginalSource is Border
                     && ((Border)e.OriginalSource).DataContext is CommandSet)
            {
                _controller.CommandSet = (CommandSet)((Border)e.OriginalSource).DataContext;
            }
        }

        private CancellationTokenSource Cts { get; set; }
        private Task Worker { get; set; }

        private void Run_Command(object sender, RoutedEventArgs e)
        {
            var command = new Command();
            // The command comes from the clicked button's DataContext; the cast throws if the
            // source is not a Button holding a Command.
            command = (Command)((Button)e.OriginalSource).DataContext;
            var parameters = "";
            var scriptPath = command.ScriptFile;

            // A non-empty ParameterString takes precedence, and the Parameters collection is then
            // not used.
            if (!string.IsNullOrEmpty(command.ParameterString))
            {
                const char param = ':';
                const char equator = '=';
                // For example, "a=1:b = x" yields "a = '1'" and "b = 'x'" lines. "a=b=c" keeps
                // only "a = 'b'". A segment without '=', including an empty one from a trailing
                // colon, adds a red message and is skipped, but the run still starts.
                foreach (var substring in command.ParameterString.Split(param))
                {
                    if (substring.Contains(equator))
                    {
                        var partition = substring.Split(equator);
                        // Each value is single-quoted and each line ends in CRLF, forming
                        // assignment statements handed to ExecutePython.
                        parameters += $"{partition[0].Trim()} = '{partition[1].Trim()}'\r\n";
                    }
                    else
                    {
                        var paragraph = new Paragraph();
                        paragraph.Inlines.Add("No name was given for the parameter.\r\n");
                        paragraph.Foreground = Brushes.Red;
                        pythonOutputBox.Document.Blocks.Add(paragraph);
                    }
                }
            }
            else
            {
                foreach (var item in command.Parameters)
                {
                    parameters += $"{item.Name} = '{item.Value}'\r\n";
                }
            }

            Log.Logger.Debug("Python script to execute:\n \t " + scriptPath);

            // Each run gets a new source, replacing the reference to the previous run's source and
            // task.
            Cts = new CancellationTokenSource();
            Worker = Task.Factory.StartNew(() =>
            {
                try
                {
                    // Thread.CurrentThread is read inside the task, so cancelling the token aborts
                    // this worker thread. That turns cancellation into the ThreadAbortException
                    // handled below.
                    var ctr = Cts.Token.Register(Thread.CurrentThread.Abort);
                    try
                    {
                        _controller.ExecutePython(scriptPath, parameters);
                    }
                    finally
                    {
                        // Dropping the registration after execution keeps a later cancel from
                        // aborting the pool thread while it runs other work.
                        ctr.Dispose();
                    }
                }
                catch (ThreadAbortException)
                {
                    Log.Logger.Debug("CommandView: Run_Command(): Operation has been canceled.");
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
                    {
                        var paragraph = new Paragraph();
                        paragraph.Inlines.Add(new Run("Operation has been canceled."));
                        paragraph.Margin = new Thickness(0, 10, 0, 0);
                        paragraph.Foreground = Brushes.CadetBlue;
                        pythonOutputBox.Document.Blocks.Add(paragraph);
                    }));
                }
            });
        }

        /// <summary>
        /// Copies each temp value onto every file parameter with the same case-sensitive name. If
        /// temp names repeat, the last matching entry wins. Unmatched temp entries are ignored.
        /// </summary>
        private void ReplaceValuesWhereNamesAreEqual(ObservableCollection<Parameter> fileParameters, ObservableCollection<Parameter> tempParameters)
        {
            foreach (var temp in tempParameters)
            {
                foreach (var hardcoded in fileParameters)
                {
                    if (temp.Name == hardcoded.Name)
                    {
                        hardcoded.Value = temp.Value;
                    }
                }
            }
        }
    }
}
