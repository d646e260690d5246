// Stand-in for AvalonEdit (ICSharpCode.AvalonEdit), which the package registry does not serve.
using System;
using System.Collections.Generic;

namespace ICSharpCode.AvalonEdit.Highlighting
{
    /// <summary>A highlighting definition (from an .xshd file).</summary>
    public interface IHighlightingDefinition
    {
        /// <summary>The name given in the definition.</summary>
        string Name { get; }
    }

    /// <summary>Finds a registered definition by name (an .xshd file may refer to another definition).</summary>
    public interface IHighlightingDefinitionReferenceResolver
    {
        IHighlightingDefinition GetDefinition(string name);
    }

    /// <summary>The registry of highlighting definitions, by name.</summary>
    public class HighlightingManager : IHighlightingDefinitionReferenceResolver
    {
        private readonly object _lock = new object();
        private readonly Dictionary<string, IHighlightingDefinition> _byName =
            new Dictionary<string, IHighlightingDefinition>(StringComparer.Ordinal);

        public static HighlightingManager Instance { get; } = new HighlightingManager();

        /// <summary>Registers (or replaces) a definition under a name; the file extensions (".py") are not looked up here.</summary>
        public void RegisterHighlighting(string name, string[] extensions, IHighlightingDefinition highlighting)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (highlighting == null)
            {
                throw new ArgumentNullException(nameof(highlighting));
            }

            lock (_lock)
            {
                _byName[name] = highlighting;
            }
        }

        /// <summary>The definition registered under the name, or null.</summary>
        public IHighlightingDefinition GetDefinition(string name)
        {
            lock (_lock)
            {
                return name != null && _byName.TryGetValue(name, out IHighlightingDefinition definition) ? definition : null;
            }
        }
    }
}
