using UnityEngine;

// The menu camera's input; the menu only turns it on and off.
public class MenuCameraInput : MonoBehaviour
{
}
