// Stand-in for the car-physics package's controller: the car physics are not rebuilt; it holds
// the top speed that PlayerBusSelect and OpponentBusSelect set.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public float maxspeed;
}
