// Stand-in for Unity's UI components (UnityEngine.UI), written for this project: each keeps the
// state that the game sets and reads, and says it for the host's `show`.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public override string ToString() => $"Text \"{text}\"";
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public override string ToString() => $"Button {(interactable ? "interactable" : "not interactable")}";
    }

    public class Toggle : Selectable
    {
        public bool isOn;
        public override string ToString() => $"Toggle isOn={isOn}{(interactable ? "" : " not interactable")}";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public override string ToString() => $"Image sprite={sprite?.name ?? "none"}{(enabled ? "" : " (disabled)")}";
    }
}
