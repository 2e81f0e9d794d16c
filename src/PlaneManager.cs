using UnityEngine;

public class PlaneManager : MonoBehaviour
{
    // The current wave
    public static int wave = 1;

    // Set when a plane is destroyed, to force a new one
    public static bool bTestMakePlane = false;

    public GameObject planePrefab;

    void Update()
    {
        if (bTestMakePlane)
        {
            bTestMakePlane = false;
            Instantiate(planePrefab, transform.position, transform.rotation);
        }
    }
}
