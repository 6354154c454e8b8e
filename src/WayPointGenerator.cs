/*
 * Spawns WayPointObject at the camera's car position, raised 0.3 units. The first spawn comes
 * after half of delayTime, then repeats every delayTime once StartGeneratePoints is called.
 */
using UnityEngine;

public class WayPointGenerator : MonoBehaviour
{
    public float delayTime;

    public static WayPointGenerator Instance;
    public GameObject WayPointObject;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        
    }

    public void StartGeneratePoints()
    { 
        Invoke("GeneratePoint", delayTime / 2);
    }

    void GeneratePoint()
    {
        Instantiate(WayPointObject, VehicleCamera.instance.carScript.gameObject.transform.position + new Vector3(0, 0.3f, 0), Quaternion.identity);

        Invoke("GeneratePoint", delayTime);
    }
    void Update()
    {
        
    }
}
