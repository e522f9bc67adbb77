/*
 * Mirrors the remote car. Other code writes gelenKonum and gelenRotasyon, and Update applies them
 * only in frames where the position changed. wait sets the layer to 0 three seconds after Start
 * (when LayerDegissinMi is set) or after Cagir.
 */
using UnityEngine;
using System.Collections;

public class MPIkinciOyuncu : MonoBehaviour
{

    Vector3 yeniKonum;
    Vector3 eskiKonum;

    public Vector3 gelenKonum;
    public Vector3 gelenRotasyon;

    public bool LayerDegissinMi = false;

    void Start()
    {

        if (LayerDegissinMi)
        {
            StartCoroutine(wait());
        }

        
    }

    public void Cagir ()
    {
        StartCoroutine(wait());
    }

    public IEnumerator wait()
    {
        yield return new WaitForSeconds(3);
        this.gameObject.layer = 0;
    }

    // Update is called once per frame
    void Update()
    {

        eskiKonum = yeniKonum;
        yeniKonum = gelenKonum;

        // A rotation-only change is skipped, because only positions are compared.
        if (eskiKonum != yeniKonum)
        {
            gameObject.transform.position = yeniKonum;
            gameObject.transform.eulerAngles = gelenRotasyon;
        }

    }
}
