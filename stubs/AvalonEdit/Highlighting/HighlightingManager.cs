// Stand-in for AvalonEdit (ICSharpCode.AvalonEdit), which the package registry does not serve.
namespace ICSharpCode.AvalonEdit.Highlighting
{
    /// <summary>A highlighting definition (from an .xshd file).</summary>
    public interface IHighlightingDefinition
    {
        /// <summary>The name given in the definition.</summary>
        string Name { get; }
    }

    /// <summary>
    /// Where the program registers its highlighting definitions. The TextBox-based editor draws the text in one colour,
    /// so no definition is looked up by name.
    /// </summary>
    public class HighlightingManager
    {
        public static HighlightingManager Instance { get; } = new HighlightingManager();

        public void RegisterHighlighting(string name, string[] extensions, IHighlightingDefinition highlighting)
        {
        }
    }
}
