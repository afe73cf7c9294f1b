// Stand-in for the engine's namespaces that src/ imports: empty placeholders so `using` lines compile.
namespace UnityEngine.UI { internal class NamespacePlaceholder { } }
namespace UnityEngine.EventSystems { internal class NamespacePlaceholder { } }
namespace UnityEngine.Events { internal class NamespacePlaceholder { } }
namespace UnityEngine.Audio { internal class NamespacePlaceholder { } }
namespace UnityEngine.Assertions { internal class NamespacePlaceholder { } }
namespace UnityStandardAssets.ImageEffects { internal class NamespacePlaceholder { } }
