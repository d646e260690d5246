// Stand-in for AvalonEdit (ICSharpCode.AvalonEdit), which the package registry does not serve.
using System.Windows.Markup;

// ScriptView.xaml reaches the editor through this URI (avalonEdit:TextEditor).
[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit")]
[assembly: XmlnsPrefix("http://icsharpcode.net/sharpdevelop/avalonedit", "avalonEdit")]
