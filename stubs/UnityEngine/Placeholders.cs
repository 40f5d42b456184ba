// Stand-in for the Unity engine (not rebuilt here): GameController imports these namespaces
// and calls nothing in them; scenes, ads and purchases are not rebuilt.
namespace UnityEngine.SceneManagement
{
    public class Placeholder
    {
    }
}

namespace UnityEngine.Advertisements
{
    public class Placeholder
    {
    }
}

namespace UnityEngine.Purchasing
{
    public class Placeholder
    {
    }
}
