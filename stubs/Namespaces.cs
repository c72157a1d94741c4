// Stand-ins for namespaces of the game and its plug-ins that the library imports without using a
// type from them. A namespace exists in an assembly only with a type in it, so each holds one
// internal placeholder.
namespace SaveData { internal static class UnusedNamespace { } }
namespace GameEnum { internal static class UnusedNamespace { } }
namespace MapObject { internal static class UnusedNamespace { } }
namespace WuLin.Map { internal static class UnusedNamespace { } }
namespace WulinMaster { internal static class UnusedNamespace { } }
namespace ModTools { internal static class UnusedNamespace { } }
namespace GameConfigs { internal static class UnusedNamespace { } }
namespace GamePlugins { internal static class UnusedNamespace { } }
namespace GamePlugins.Core.ObjectPool { internal static class UnusedNamespace { } }
namespace GamePlugins.DataEnhance { internal static class UnusedNamespace { } }
namespace GamePlugins.CsvLocaExt { internal static class UnusedNamespace { } }
namespace GamePlugins.Addressable { internal static class UnusedNamespace { } }
namespace GamePlugins.DataUtility { internal static class UnusedNamespace { } }
namespace GamePlugins.CommonTools { internal static class UnusedNamespace { } }
namespace GamePlugins.Runtime { internal static class UnusedNamespace { } }
namespace GamePlugins.Runtime.Runtime { internal static class UnusedNamespace { } }
namespace GamePlugins.Base { internal static class UnusedNamespace { } }
namespace GamePlugins.Audio { internal static class UnusedNamespace { } }
namespace GamePlugins.Arch { internal static class UnusedNamespace { } }
namespace GamePlugins.Core { internal static class UnusedNamespace { } }
namespace GamePlugins.Extension { internal static class UnusedNamespace { } }
namespace UnityEditor { internal static class UnusedNamespace { } }
