using UnityEngine;

public class scena01 : MonoBehaviour
{
    public GameObject cube;
    public Vector3 positionA;
    public float NahodneCislo;
    public float NahodneCislo2;
    public Transform cube0;
    public GameObject cube1;
    public Vector3 rotace;
    public Vector3 zmnena;
    public Transform scena;
    public bool rotacebool = true;
    public bool nahodnarotace = true;


    // Start is called before the first frame update
    void Start()
    {

        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerEnter(Collider other)
    
    {
        // Only the player moves the segment; other colliders are ignored.
        if(other.tag == "Player")
        {

        transform.position = scena.position + zmnena;   //posunout scenu na druhou scenu
        NahodneCislo = Random.Range(-4.2f, 4.2f);   //random position na x 
        positionA.x = NahodneCislo;
        // Int overload: whole degrees from -45 to 44, the upper bound is excluded.
        NahodneCislo2 = Random.Range(-45, 45);  //random rotation na y
        // When off, rotace keeps its last value, which rotacebool still applies.
        if(nahodnarotace == true)
        {
        rotace.y = NahodneCislo2;       
        }
        
            GameObject cube2;               //vytvořit novou překážku

        cube2 = Instantiate(cube, transform.position, transform.rotation);
        // Moved relative to cube0; only x of positionA is randomised.
        cube2.transform.position = cube0.position + positionA;
        if(rotacebool == true)
        {
                cube2.transform.Rotate(rotace);
        }
        

        
    }
    }
}
