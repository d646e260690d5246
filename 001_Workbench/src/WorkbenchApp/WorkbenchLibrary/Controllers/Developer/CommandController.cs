/*
 * Loads command scripts for a developer page and runs Python scripts through a script manager. The
 * constructor creates the ScriptManager and the view. It then reads every .xml file in
 * Resources\CommandScripts, resolved against the process's current directory, and passes each
 * stream to LoadSampleScriptPlan. That method expands XInclude references, deserializes the result
 * into a CommandSet and appends it to CommandSets. ExecutePython hands a script path and a
 * parameter string to the ScriptManager along with its environment source.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Controls;
using System.Xml;
using System.Xml.Serialization;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Mvp.Xml.XInclude;
using Workbench.Core;
using Workbench.Enums;
using Workbench.Events;
using Workbench.Model;
using Workbench.Model.CommandModel;
using Workbench.Views.DeviceManager;
using System;

using Serilog;
using System.Collections.Generic;

namespace Workbench.Controllers.Developer
{
    public class CommandController : BindableBase, IController
    {
        #region Private Members
        private ScriptManager _scriptManager;
        /// <summary>
        /// Filled by LoadSampleScriptPlan in the order Directory.GetFiles returns. It is never
        /// cleared here, so loading the same file twice adds a duplicate set.
        /// </summary>
        private ObservableCollection<CommandSet> _commandSets = new ObservableCollection<CommandSet>();
        private CommandSet _commandSet;
        public UserControl _view;
        #endregion

        #region Constructor
        /// <summary>
        /// The view is created before the scripts are loaded, so it sees CommandSets grow through
        /// collection notifications. Directory.GetFiles throws if the folder is missing, which
        /// aborts construction of the controller.
        /// </summary>
        public CommandController()
        {
            ScriptManager = new ScriptManager();
            View = new CommandView(this);

            //Load Hard coded Command scripts.
            string[] filePaths = Directory.GetFiles(@"Resources\CommandScripts", "*.xml");

            foreach (string filePath in filePaths)
            {
                // The stream's Name is later handed to XIncludingReader as the base location.
                // Relative include references in a script therefore resolve against the script's
                // own folder.
                var path = System.IO.Path.GetFullPath(filePath);
                // The stream is disposed as soon as this one file is parsed. A parse error only
                // skips this file, and the loop goes on.
                using (FileStream xmlStream = File.OpenRead(path))
                {
                    LoadSampleScriptPlan(xmlStream);
                }
            }
        }
        #endregion

        #region Public Properties
        public ScriptManager ScriptManager
        {
            get => _scriptManager;
            set => SetProperty(ref _scriptManager, value);
        }

        public ObservableCollection<CommandSet> CommandSets
        {
            get => _commandSets;
            set => SetProperty(ref _commandSets, value);
        }

        public CommandSet CommandSet
        {
            get => _commandSet;
            set => SetProperty(ref _commandSet, value);
        }

        public UserControl View
        {
            get => _view;
            set => SetProperty(ref _view, value);
        }

        #endregion

        #region Private methods
        /// <summary>
        /// Writes a fixed example CommandSet to the given file as XML, in the shape
        /// LoadSampleScriptPlan reads. It has two commands, and only the first has parameters.
        /// StreamWriter creates or overwrites the file. A serialization error is logged and
        /// rethrown, and the finally block closes the writer in either case.
        /// </summary>
        private static void CreateSampleScriptPlan(string filename)
        {
            var command1 = new Command() { Name = "CommandModel no. 1", Description = "This is a Description for Command Model", ScriptFile = "This\\Is\\A\\Path.py", Parameters = new ObservableCollection<Parameter>() { new Parameter() { Name = "parameter1", Value = "500" }, new Parameter() { Name = "parameter2", Value = "250" } } };
            var command2 = new Command() { Name = "CommandModel no. 2", Description = "This is a Description for Command Model", ScriptFile = "This\\Is\\A\\Path.py", Parameters = new ObservableCollection<Parameter>() };
            var commandSet = new CommandSet() { Title = "Command Set Model 1", ScriptFile = "This\\Is\\A\\Path.py", Commands = new List<Command>() };
            commandSet.Commands.Add(command1);
            commandSet.Commands.Add(command2);

            // Create a file to write to.
            TextWriter writer = new StreamWriter(filename);
            try
            {
                var x = new XmlSerializer(typeof(CommandSet));
                x.Serialize(writer, commandSet);
            }
            catch (Exception ex)
            {
                Serilog.Log.Logger.Error("CommandSetManager: CreateSampleScriptPlan() threw exception '" + ex.Message + "'.");
                throw;
            }
            finally
            {
                writer.Close();
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// A null stream is ignored. Includes are expanded first and the result is loaded into an
        /// XmlDocument. XmlSerializer then reads from that in-memory tree, so included fragments
        /// deserialize as if written inline.
        /// </summary>
        public void LoadSampleScriptPlan(FileStream fileStream)
        {
            var commandSet = new CommandSet();
            var x = new XmlSerializer(typeof(CommandSet));

            if (fileStream != null)
            {
                try
                {
                    using (XmlReader basedocReader = new XIncludingReader(fileStream.Name, fileStream))
                    {
                        var doc = new XmlDocument();
                        doc.Load(basedocReader);
                        var reader = new XmlNodeReader(doc);
                        commandSet = (CommandSet)x.Deserialize(reader);
                    }
                }
                catch (Exception exc)
                {
                    var fileName = "";
                    // Only XmlException carries SourceUri, so only XML errors name the file. A
                    // SourceUri ending in Scripts/a.xml gives 'a.xml', while other exceptions
                    // leave the name empty.
                    if (exc is XmlException exception)
                    {
                        fileName = ("'" + Path.GetFileName(exception.SourceUri) + "'");
                    }
                    // The dialog task is not awaited, so the method logs and returns at once
                    // without adding anything.
                    DialogCoordinator.Instance.ShowMessageAsync(WBMainWindowController.Instance, @"Error parsing XML file " + fileName, exc.Message);
                    Serilog.Log.Logger.Error("CommandSetManager: LoadSampleScriptPlan() threw exception '" + exc.Message + "' while parsing XML file " + fileName + ".");
                    return;
                }

                if (commandSet != null)
                {
                    CommandSets.Add(commandSet);
                }
            }
        }

        /// <summary>
        /// Packs the inputs under the keys environment, parameters and script for
        /// ExecutePythonScript. The parameter string is passed through unchanged.
        /// </summary>
        public void ExecutePython(string scriptPath, string parameteres)
        {
            var dictionary = new Dictionary<string, string>()
            {
                {"environment", ScriptManager.envStartupSource },
                {"parameters", parameteres },
                {"script", scriptPath }
            };

            ScriptManager.ExecutePythonScript(dictionary);
        }

        #endregion

        #region IController Implementation

        /// <summary>
        /// Label is the Header enum name in upper case. Tag and TargetPageType both come from the
        /// runtime type.
        /// </summary>
        public HamburgerMenuGlyphItem GetGlyphItem()
        {
            return new HamburgerMenuGlyphItem
            {
                Label = Header.ToString().ToUpper(),
                Glyph = "\uE8F3",
                Tag = GetType().Name,
                TargetPageType = GetType()
            };
        }
        public ViewHeader Header => ViewHeader.CommandHeader;

        public void StartPolling()
        {
        }

        public void StopPolling()
        {
        }

        public void Update()
        {
        }
        #endregion
    }
}
