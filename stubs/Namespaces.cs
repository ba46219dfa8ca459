// Namespaces that the game's scripts only name in `using`; their packages are not used. A
// namespace exists in a library only through a type, so each holds an empty internal one.
namespace AssemblyCSharp { static class Unused { } }
namespace Pixelplacement { static class Unused { } }
namespace UnityEngine.SocialPlatforms { static class Unused { } }
namespace UnityEngine.Networking { static class Unused { } }
namespace UnityEngine.EventSystems { static class Unused { } }
namespace CodeStage.AntiCheat.Storage { static class Unused { } }
