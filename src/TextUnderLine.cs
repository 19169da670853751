/*
 * Draws an underline under a UI Text by cloning its GameObject as a child and filling the clone's
 * text with underscores about as wide as the original text. It also registers a click entry on the
 * required EventTrigger.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

[RequireComponent(typeof(EventTrigger))]
public class TextUnderLine : MonoBehaviour

{

    private Text txt;

    private EventTrigger mEventTrigger;

    private void Start()

    {

        txt = GetComponent<Text>();

        mEventTrigger = GetComponent<EventTrigger>();

        CreateUnderLine();

    }

    private void CreateUnderLine()

    {

        GameObject go = GameObject.Instantiate(gameObject);

        // DestroyImmediate removes the copied TextUnderLine at once, so the clone does not build
        // an underline of its own.
        DestroyImmediate(go.GetComponent<TextUnderLine>());

        go.transform.SetParent(transform, false);

        // Zero local position puts the clone over the original text.
        go.transform.localPosition = Vector3.zero;

        Text t = go.GetComponent<Text>();

        t.text = "_";

        // With raycasts off on the clone, pointer events go to the original Text.
        t.raycastTarget = false;

        float oldWidth = t.preferredWidth;

        // The count is the original width divided by the width of one underscore, rounded. For
        // example, 100/10 gives 10. The loop starts at 1 because one underscore is already
        // present, so a count of 0 or 1 still leaves one.
        int count = Mathf.RoundToInt(transform.GetComponent<Text>().preferredWidth / oldWidth);

        for (int i = 1; i < count; i++)

        {

            t.text += "_";

        }

        AddTriggerListener();

    }

    private void AddTriggerListener()

    {

        EventTrigger.Entry clickEntry = new EventTrigger.Entry();

        clickEntry.eventID = EventTriggerType.PointerClick;

        // TriggerCallBack is currently empty, so clicks reach it but do nothing.
        clickEntry.callback.AddListener(TriggerCallBack);

        mEventTrigger.triggers.Add(clickEntry);

    }

    public void TriggerCallBack(BaseEventData _data)

    {

    }
}
