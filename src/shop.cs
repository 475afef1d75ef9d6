/*
 * Button handler that freezes game time and then shows the shop object.
 */
using UnityEngine;

public class shop : MonoBehaviour
{
    public GameObject objektshop;

    public void klik()
    {
        Time.timeScale = 0f;  //pozastavit cas
        objektshop.SetActive(true);
    }

    
}
