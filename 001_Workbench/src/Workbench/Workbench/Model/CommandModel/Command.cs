using System.Collections.ObjectModel;

namespace Workbench.Model.CommandModel
{
    /// <summary>
    /// A command of a CommandSet: its Python code (ScriptFile, the script text, usually included with
    /// xi:include parse="text") runs with its parameters set as Python variables.
    /// </summary>
    public class Command
    {
        public string Name { get; set; }

        public string Description { get; set; }

        public string ScriptFile { get; set; }

        public ObservableCollection<Parameter> Parameters { get; set; } = new ObservableCollection<Parameter>();

        /// <summary>Parameters typed in the view ("name=value:name=value"); when given, they replace Parameters.</summary>
        public string ParameterString { get; set; }
    }
}
