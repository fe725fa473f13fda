// Stand-in for the Tornetro.CustomControl namespace, which UI.Win imports but takes no type from.
namespace Tornetro.CustomControl
{
    /// <summary>Makes the namespace exist for UI.Win's using directive; nothing uses it.</summary>
    internal static class NamespaceMarker
    {
    }
}
