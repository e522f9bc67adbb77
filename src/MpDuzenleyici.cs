/*
 * Static name and ID slots for the first and second player, kept across scenes; nothing here
 * assigns them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MpDuzenleyici : MonoBehaviour
{

    public static string BirinciOyuncuAd;
    public static string IkinciOyuncuAd;

    public static string BirinciOyuncuID;
    public static string IkinciOyuncuID;



    void Start()
    {

    }

    void Update()
    {
      
    }
    
}
