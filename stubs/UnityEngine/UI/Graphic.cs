// Stand-in for the Unity engine: UnityEngine.UI graphics (Graphic, MaskableGraphic, Text, Image, RawImage).
// Headless: nothing is drawn; the state is kept for the code and for the console's `show`.
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        static Texture2D white;
        Material mat;

        public Color color = Color.white;
        public bool raycastTarget = true;

        public RectTransform rectTransform { get { return transform as RectTransform; } }
        public virtual Texture mainTexture
        {
            get { return white ?? (white = new Texture2D(4, 4, TextureFormat.ARGB32, false)); }
        }
        public Material material { get { return mat ?? (mat = new Material()); } }

        // Sets the size of the rect to the picture's own pixel size.
        public virtual void SetNativeSize() { }

        internal void SetSize(float w, float h)
        {
            RectTransform rt = rectTransform;
            if (rt != null) rt.sizeDelta = new Vector2(w, h);
        }
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        const int fontSize = 14;
        string str = "";

        public Font font;
        public string text { get { return str; } set { str = value ?? ""; } }

        // Plain measure: a narrow (ASCII) character is half the font size wide, any other one the full size;
        // rich-text tags take no room.
        public float preferredWidth
        {
            get
            {
                float max = 0;
                foreach (string line in str.Split('\n')) max = Mathf.Max(max, Width(line));
                return max;
            }
        }

        // Lines times the font size, wrapping at the rect's width when it has one.
        public float preferredHeight
        {
            get
            {
                RectTransform rt = rectTransform;
                float wrap = rt != null ? rt.sizeDelta.x : 0;
                int lines = 0;
                foreach (string line in str.Split('\n'))
                    lines += wrap > 0 ? Mathf.Max(1, Mathf.CeilToInt(Width(line) / wrap)) : 1;
                return lines * fontSize;
            }
        }

        static float Width(string line)
        {
            float w = 0;
            foreach (char c in Regex.Replace(line, "</?(color|size|b|i)(=[^>]*)?>", "")) w += c < 128 ? fontSize / 2f : fontSize;
            return w;
        }
    }

    public class Image : MaskableGraphic
    {
        float fill = 1;

        public Sprite sprite;
        public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }

        public override Texture mainTexture
        {
            get { return sprite != null && sprite.texture != null ? sprite.texture : base.mainTexture; }
        }

        public override void SetNativeSize()
        {
            if (sprite != null) SetSize(sprite.rect.width, sprite.rect.height);
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;

        public override Texture mainTexture { get { return texture != null ? texture : base.mainTexture; } }

        public override void SetNativeSize()
        {
            if (texture != null) SetSize(texture.width, texture.height);
        }
    }
}
