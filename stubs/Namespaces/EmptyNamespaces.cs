// Stand-in for namespaces that the game's files import but whose code is not here (CC, FF, UI, MM
// and GG in GameGlobalInit, DDUI, depth, LemonSpawn, DarkTonic.MasterAudio). No file uses anything
// from them, so each holds only a placeholder type to make the namespace exist.
namespace CC { internal static class NamespacePlaceholder { } }
namespace FF { internal static class NamespacePlaceholder { } }
namespace UI { internal static class NamespacePlaceholder { } }
namespace MM { internal static class NamespacePlaceholder { } }
namespace GG { internal static class NamespacePlaceholder { } }
namespace DDUI { internal static class NamespacePlaceholder { } }
namespace depth { internal static class NamespacePlaceholder { } }
namespace LemonSpawn { internal static class NamespacePlaceholder { } }
namespace DarkTonic.MasterAudio { internal static class NamespacePlaceholder { } }
