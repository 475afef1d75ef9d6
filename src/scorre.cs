using UnityEngine;
using UnityEngine.UI;

public class scorre : MonoBehaviour
{
  public Transform playr;
  public Text text;
  public float skore;
  public float bestskore;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        text.text = playr.position.z.ToString("0"); //pokazat skore jako integer

          skore = playr.position.z;    //ukladani bestskore

          // GetFloat gives 0 when no best is stored, so scores at or below 0 are never saved.
          bestskore = PlayerPrefs.GetFloat("bestscore");
          if(skore > bestskore)
          {
              PlayerPrefs.SetFloat("bestscore", skore);
          }
        

    }
}
