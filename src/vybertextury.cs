using UnityEngine;

public class vybertextury : MonoBehaviour
{
    public int skin;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Toggle()
    {
        // ZmenaMaterialu reads this key every frame, so the skin switches without a restart.
        PlayerPrefs.SetInt("emoskin",skin);
        
        
    }
}
