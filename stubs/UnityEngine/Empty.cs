// Stand-in for the engine's namespaces that src/ imports: empty placeholders so `using` lines compile.
namespace UnityEngine.Assertions { internal class NamespacePlaceholder { } }
