// Stand-in for the orbit camera script: only the Target that CokOyuncuHaraket hands the car to.
using UnityEngine;

public class bl_CameraOrbit : MonoBehaviour
{
    public Transform Target;
}
