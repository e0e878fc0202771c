// Stand-in for the Office object model (placeholder until the stand-in grows).
namespace Microsoft.Office.Interop.PowerPoint { public class Application { public string Caption { get; set; } } }
