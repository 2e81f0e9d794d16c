using UnityEngine;

public class PlaneManager : MonoBehaviour
{
    // The current wave
    public static int wave = 1;

    // Set when a plane is destroyed, to force a new one
    public static bool bTestMakePlane = false;
}
