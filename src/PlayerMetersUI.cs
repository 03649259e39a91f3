/*
 * An empty component that adds nothing beyond being a MonoBehaviour.
 */
using UnityEngine;
using UnityEngine.UI;
public class PlayerMetersUI : MonoBehaviour
{

}
