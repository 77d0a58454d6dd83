// Stands in for the phone's framework: the app's pages import these two namespaces and use
// nothing in them, so each holds one type for the using lines to compile.
namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}
