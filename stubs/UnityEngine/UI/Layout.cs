// Stand-in for the Unity engine: UnityEngine.UI scrolling, layout and canvas helpers. Headless: they hold
// the values the code sets or reads; no layout is computed.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public enum MovementType { Unrestricted, Elastic, Clamped }

        public MovementType movementType = MovementType.Elastic;
        public bool vertical = true;
    }

    public class LayoutElement : UIBehaviour { }

    public class HorizontalLayoutGroup : UIBehaviour { }

    public class GridLayoutGroup : UIBehaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
        public Vector2 spacing;
    }

    public class CanvasScaler : UIBehaviour
    {
        public float matchWidthOrHeight;
    }

    public class GraphicRaycaster : UIBehaviour { }
}
