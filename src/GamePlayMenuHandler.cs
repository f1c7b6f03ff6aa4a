using UnityEngine;

public class GamePlayMenuHandler : MonoBehaviour
{
    public static int EnemiesKilled;
    public GameObject levelcomplete;

    void Start()
    {
        EnemiesKilled = 0;
    }

    // One kill of an enemy tagged Enemy.
    public void EnemyCount()
    {
        EnemiesKilled++;
    }

    // One kill of an enemy tagged Enemy2.
    public void Enemy2Count()
    {
        EnemyCount();
    }

    public void LevelCompletedFunction()
    {
        levelcomplete.SetActive(true);
    }
}
