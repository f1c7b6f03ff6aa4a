using UnityEngine;

public class LevelHandler : MonoBehaviour
{
    public static int LevelNumber;
    public int levelNumber;

    void Start()
    {
        // The scene sets which level it is; the scripts read it here.
        LevelNumber = levelNumber;
    }
}
