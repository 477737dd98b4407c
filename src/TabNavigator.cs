/*
 * Lets the Tab key move focus from the selected UI element to the one below it, or to the one
 * above when nothing is below.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
#pragma warning disable 618

public class TabNavigator : MonoBehaviour, ISelectHandler, IDeselectHandler
{

    bool _isSelect = false;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Tab) && _isSelect)
        {
            Selectable next = EventSystem.current.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnDown();

            if (next == null) next = EventSystem.current.currentSelectedGameObject.GetComponent<Selectable>().FindSelectableOnUp();

            if (next != null) EventSystem.current.SetSelectedGameObject(next.gameObject, new BaseEventData(EventSystem.current));
        }
    }

    public void OnSelect(BaseEventData eventData)
    {
        // _isSelect turns on only at the end of the frame, so the Tab press that selected this
        // element cannot move focus onward again in that same frame.
        StartCoroutine(delayedAwakenOnEndOfFrame(true));
    }

    IEnumerator delayedAwakenOnEndOfFrame(bool state)
    {
        yield return new WaitForEndOfFrame();
        _isSelect = state;
    }

    public void OnDeselect(BaseEventData eventData)
    {
        _isSelect = false;
    }
}
