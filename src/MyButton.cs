/*
 * Button with an extra event fired on press instead of release, plus a held flag.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MyButton : Button
{
    private readonly UnityEvent _onDown = new UnityEvent();

    public bool IsHolded { get; private set; }

    public void AddOnDownListener(UnityAction action)
    {
        _onDown.AddListener(action);
    }

    public override void OnPointerDown(PointerEventData eventData)
    {
        base.OnPointerDown(eventData);
        // The base press still runs, but a non-interactable button is not marked held and fires no
        // down event.
        if (!interactable)
        {
            return;
        }

        IsHolded = true;
        _onDown.Invoke();
    }

    public override void OnPointerUp(PointerEventData eventData)
    {
        base.OnPointerUp(eventData);
        IsHolded = false;
    }
}
