namespace Workbench.Enums
{
    /// <summary>The product the program is installed as.</summary>
    public enum ProductName
    {
        Software,
        SIC,
        ScaleManager
    }
}
