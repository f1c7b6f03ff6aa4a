using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthHandler : MonoBehaviour
{
    public static bool isDead;

    void Start()
    {
        isDead = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Sits on the PlayerHealth image: an empty bar is a dead player.
        if (GetComponent<Image>().fillAmount <= 0)
        {
            isDead = true;
        }
    }
}
