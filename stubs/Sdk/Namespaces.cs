// Namespaces of outside SDKs (AdUnion, the GCM plugin, PureMVC, ...) that game files import but take
// no type from. An empty namespace does not cross an assembly, so Game.csproj compiles this file.
namespace AdUnion { }
namespace AdUnion.Log { }
namespace AdUnion.v1_0.impl { }
namespace com.adfeel.adsdk { }
namespace PureMVC.Interfaces { }
namespace Caldafen.Gcm { }
namespace YTuple64 { }
