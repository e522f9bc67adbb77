/*
 * While the object is grounded, adds torque about its forward axis each physics step that, for a
 * positive torque, turns its local Z angle toward the nearest multiple of 180 degrees.
 */
using UnityEngine;

public class printer : MonoBehaviour
{
    IsGround isGround;
    public float torque;
    void Start()
    {
        isGround = GetComponent<IsGround>();
    }
    void FixedUpdate()
    {
        if (isGround.Ground)
        {
            // For example, z = 200 gives 200 % 180 = 20, so the torque along -forward turns it
            // back toward 180; angles within a degree of such a multiple get no torque.
            if (transform.localEulerAngles.z % 180 < 90 && transform.localEulerAngles.z % 180 > 1)
            {
                GetComponent<Rigidbody>().AddTorque(torque * -transform.forward * Time.fixedDeltaTime);
            }
            else if (transform.localEulerAngles.z % 180 > 90 && transform.localEulerAngles.z % 180 < 179)
            {
                GetComponent<Rigidbody>().AddTorque(torque * transform.forward * Time.fixedDeltaTime);
            }
        }
    }
}
