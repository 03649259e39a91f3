using UnityEngine;

public class EnemyHealth : MonoBehaviour
{
    public int currentHealth = 100;
}
