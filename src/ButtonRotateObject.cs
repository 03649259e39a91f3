/*
 * While a pointer is held down on this UI element, FixedUpdate spins objToRotate about its Y axis.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonRotateObject : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool buttonPressed;

    public GameObject objToRotate;
    public float rotDir = 1;
    public float smoothRot = 2;


    public void OnPointerDown(PointerEventData eventData)
    {
        buttonPressed = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        buttonPressed = false;
        

    }

    void FixedUpdate()
    {

        if (buttonPressed)
        {
            // The object turns smoothRot * rotDir degrees on each fixed step, so a rotDir of -1
            // reverses the direction.
            objToRotate.transform.Rotate(0, smoothRot * rotDir, 0);
            
        }
    }
}
