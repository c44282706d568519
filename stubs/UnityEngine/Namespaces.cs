// Stand-in for namespaces of Unity and 2D Toolkit that the scripts name in `using` only (no Unity here).
namespace UnityEngine.UI { public static class Placeholder { } }
namespace UnityEditor { public static class Placeholder { } }
namespace tk2dRuntime.TileMap { public static class Placeholder { } }
