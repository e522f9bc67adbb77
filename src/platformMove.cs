/*
 * Pushes this object's rigidbody along world Z by a small constant force each physics step.
 */
using UnityEngine;

public class platformMove : MonoBehaviour
{
    private void FixedUpdate()
    {
        GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, .5f));
    }
}
