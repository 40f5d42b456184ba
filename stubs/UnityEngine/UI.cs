// Stand-in for the Unity engine's UnityEngine.UI (not rebuilt here): only what the scripts and the example call.
namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
    }

    public class Text : Component
    {
        public string text;
    }

    // Calls its listener whenever isOn changes, as Unity's onValueChanged does.
    public class Toggle : Component
    {
        public System.Action<bool> OnValueChanged;
        bool IsOn;

        public bool isOn
        {
            get { return IsOn; }
            set
            {
                if (IsOn != value)
                {
                    IsOn = value;
                    OnValueChanged?.Invoke(value);
                }
            }
        }
    }
}
