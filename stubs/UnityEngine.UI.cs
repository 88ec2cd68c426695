// Stand-in for Unity's UI package (namespace UnityEngine.UI): the members that the game's scripts
// call. Nothing is drawn; a Button's click listeners are wired by the example, as the editor would.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        internal float alpha = 1f;

        public string text { get; set; } = "";

        // No renderer: the fade reaches its target at once.
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            this.alpha = alpha;
        }
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
        public bool raycastTarget { get; set; } = true;
    }

    public struct ColorBlock
    {
        public Color normalColor;
        public Color highlightedColor;
    }

    public class Button : Behaviour
    {
        internal readonly List<Action> onClick = new List<Action>();

        public ColorBlock colors { get; set; } = new ColorBlock
        {
            normalColor = new Color(1f, 1f, 1f, 1f),
            highlightedColor = new Color(1f, 1f, 1f, 1f)
        };
    }
}
