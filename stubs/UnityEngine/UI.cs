// Stand-in for the engine's UI (not the engine itself): a Text keeps its text, a Toggle its on state.
// Clicks are the player's part: it flips a toggle unless the toggle is disabled.
namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Text : EventSystems.UIBehaviour
    {
        public string text = "";
    }

    public class Toggle : EventSystems.UIBehaviour
    {
        public bool isOn;
    }
}
