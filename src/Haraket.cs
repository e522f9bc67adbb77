/*
 * Moves the Rigidbody each physics step by device tilt: accelerometer x drives world x and y
 * drives z, scaled by HaraketHiz.
 */
using UnityEngine;


public class Haraket : MonoBehaviour
{

    public float HaraketHiz = 15.0f;

	void Start() {

	}

    void FixedUpdate()
    {
        
        Vector3 hiz = new Vector3(Input.acceleration.x * HaraketHiz, 0.0f, Input.acceleration.y * HaraketHiz);
        Vector3 yenipozisyon = gameObject.GetComponent<Rigidbody>().position + hiz * Time.fixedDeltaTime;
        gameObject.GetComponent<Rigidbody>().MovePosition(yenipozisyon);
    }
        
    }
