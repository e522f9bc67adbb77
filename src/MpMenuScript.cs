/*
 * Wires the sign-in, sign-out and match-search buttons to the Multi singleton, passing this menu
 * to sign-in and sign-out. girisYapildiMi enables sign-in only when signed out, and the other two
 * buttons only when signed in.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public class MpMenuScript : MonoBehaviour
{
    public Multi mult;

    public Button GirisYap;
    public Button Cikis;
    public Button Esbul;

    void Start()
    {
        mult = Multi.Instance;
        GirisYap.onClick.AddListener(() => mult.GirisYap(this));
        Cikis.onClick.AddListener(() => mult.Cikis(this));
        Esbul.onClick.AddListener(mult.Esbul);
    }

    void Update()
    {
       
    }

    public void girisYapildiMi (bool girisYapildiMii)
    {
        if (girisYapildiMii)
        {
            GirisYap.interactable = false;

            Esbul.interactable = true;
            Cikis.interactable = true;
        }
        else
        {
            GirisYap.interactable = true;

            Esbul.interactable = false;
            Cikis.interactable = false;
        }
    }

    
}
