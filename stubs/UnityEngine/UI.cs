// Stand-in for the Unity engine's UI module, not Unity itself: the two UI components the game's
// scripts name, holding their values only.
namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class GridLayoutGroup : MonoBehaviour
    {
    }
}
