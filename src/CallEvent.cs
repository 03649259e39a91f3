/*
 * Forwards a click to whatever listeners are wired to myEvent in the inspector.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CallEvent : MonoBehaviour
{

    public UnityEvent myEvent;


    public void Clicked()
    {
        myEvent.Invoke();
    }
}
