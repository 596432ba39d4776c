// Stand-in for InControl: the namespace alone, since the scripts only write `using InControl;`
// and call nothing of it.
namespace InControl {
    internal static class Namespace { }
}
