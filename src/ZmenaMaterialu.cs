/*
 * Each frame, reads the skin index saved under the PlayerPrefs key "emoskin" and puts the matching
 * one of the ten assigned textures on the playr material. Every branch changes the same material,
 * so all renderers that share it change together.
 */
using UnityEngine;

public class ZmenaMaterialu : MonoBehaviour
{
    public Material playr;

    public Texture emo0;
    public Texture emo1;
    public Texture emo2;
    public Texture emo3;
    public Texture emo4;
    public Texture emo5;
    public Texture emo6;
    public Texture emo7;
    public Texture emo8;
    public Texture emo9;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Read again on every frame, so a new value saved elsewhere shows on the next frame; a
        // missing key returns 0, which selects emo0.
        int emoskin = PlayerPrefs.GetInt("emoskin");

        // Values outside 0 to 9 match no branch, so the last texture set stays in place.
        if (emoskin == 0)
        {
            playr.mainTexture = emo0;
        }

        if (emoskin == 1)
        {
            playr.mainTexture = emo1;
        }

        if (emoskin == 2)
        {
            playr.mainTexture = emo2;
        }
        
        if (emoskin == 3)
        {
            playr.mainTexture = emo3;
        }

        if (emoskin == 4)
        {
            playr.mainTexture = emo4;
        }

        if (emoskin == 5)
        {
            playr.mainTexture = emo5;
        }           

        if (emoskin == 6)
        {
            playr.mainTexture = emo6;
        }

        if (emoskin == 7)
        {
            playr.mainTexture = emo7;
        }

        if (emoskin == 8)
        {
            playr.mainTexture = emo8;
        }   

        if (emoskin == 9)
        {
            playr.mainTexture = emo9;
        }                       
        
    }
}
