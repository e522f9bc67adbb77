using UnityEngine;

public class platformMove : MonoBehaviour
{
    private void Update()
    {
        // Force is applied in Update, so the total push per second depends on frame rate rather
        // than the physics step.
        GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, .5f));
    }
}
