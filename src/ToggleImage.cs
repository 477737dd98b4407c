using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// A clickable toggle whose Image shows onSprite or offSprite. With aotuChangeState off, a click
/// only calls onClick and the state is left to the code.
/// </summary>
public class ToggleImage : Selectable, IPointerClickHandler
{
    public Sprite onSprite = null;
    public Sprite offSprite = null;
    public bool aotuChangeState = true;
    public Button.ButtonClickedEvent onClick = new Button.ButtonClickedEvent();

    private bool _isOn = false;
    public bool isOn
    {
        get { return _isOn; }
        set
        {
            _isOn = value;
            Image image = GetComponent<Image>();
            if (image != null)
                image.sprite = value ? onSprite : offSprite;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (aotuChangeState)
            isOn = !isOn;
        onClick.Invoke();
    }
}
