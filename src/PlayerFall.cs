using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerFall : MonoBehaviour
{
    public GameObject gameover;
    bool ads = false;

    void Start()
    {
        ads = false;
    }

    void Update()//player falling below y < -20 dies, game over
    {
        // Checked every frame, so while below -20 the game-over screen is re-activated each frame.
        if (transform.position.y < -20)
        {
            gameover.SetActive(true);//game over screen active
           
        }
    }

}
