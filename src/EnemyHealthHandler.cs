using UnityEngine;

public class EnemyHealthHandler : MonoBehaviour
{
    // Set once the boss is down.
    public static bool EnemyDead;
}
