// Stand-in for Unity's UI module (Text, Slider, Button): only the members the game's scripts
// call. Unity is not on this machine: nothing is drawn.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
        public float maxValue = 1;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
