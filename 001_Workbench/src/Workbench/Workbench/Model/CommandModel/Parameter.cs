namespace Workbench.Model.CommandModel
{
    /// <summary>A named parameter of a Command (a Python variable of its script).</summary>
    public class Parameter
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
