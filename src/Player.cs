using UnityEngine;

// The player's aircraft; its object is tagged "Player".
public class Player : MonoBehaviour
{
    public static float lifeValue = 100;
}
