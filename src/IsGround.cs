using UnityEngine;

/// <summary>
/// Ground is true while the object touches something.
/// </summary>
public class IsGround : MonoBehaviour
{
    public bool Ground;

    void OnCollisionEnter(Collision collision)
    {
        Ground = true;
    }

    void OnCollisionExit(Collision collision)
    {
        Ground = false;
    }
}
