// Stand-in for the Unity engine's UI Text. It holds its text and, as the stand-in renderer, prints
// "name: text" when the text changes, so the console shows what the screen would.
using System;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        private string shown = string.Empty;

        public string text
        {
            get => shown;
            set
            {
                if (value == shown)
                    return;
                shown = value;
                Console.WriteLine(name + ": " + value);
            }
        }
    }
}
