using UnityEngine;

public class zmenaPosiceARotace : MonoBehaviour
{
   public static Vector3 positionA;
   public static Vector3 rotationA;
   public static Transform cube;
   public static GameObject cube1;
   public static float NahodneCislo;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// All static fields must be assigned first; cube or cube1 left null throws here.
    /// </summary>
    public static void posice()
    {

        // Int overload: whole offsets from -4 to 3.
        NahodneCislo = Random.Range(-4, 4);
        positionA.z = 360;
        positionA.x = NahodneCislo;
        cube1.transform.position = cube.position + positionA;

    }
}
