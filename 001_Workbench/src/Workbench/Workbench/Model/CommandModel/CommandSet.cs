using System.Collections.Generic;

namespace Workbench.Model.CommandModel
{
    /// <summary>A set of commands, read from an XML file of Resources\CommandScripts (XmlSerializer, with XInclude).</summary>
    public class CommandSet
    {
        public string Title { get; set; }

        public string ScriptFile { get; set; }

        public List<Command> Commands { get; set; } = new List<Command>();
    }
}
