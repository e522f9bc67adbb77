/*
 * Streams the local car over a Google Play Games real-time room. Every outgoing packet is 13
 * bytes: one tag byte followed by x, y and z as 4-byte floats from BitConverter. Start reads the
 * chosen car index, creates the shared byte list and announces a random 0 or 1 through MasterKim.
 * Update then sends the car body's position and rotation each frame over the unreliable channel.
 * One-off events (level, car index, start position, hit, race result) go reliably. Every sender
 * reuses the same list and array fields and clears the list first.
 */
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames.BasicApi.Multiplayer;
using System.Xml.Serialization;
using System;
 
using GooglePlayGames;
using UnityEngine.SceneManagement;
using UnityEngine.Networking.NetworkSystem;
using UnityEngine.Experimental.Networking.PlayerConnection;

public class CokOyuncuHaraket : MonoBehaviour {

    float PozisyonX;
    float PozisyonY;
    float PozisyonZ;
    byte[] GonderilecekVeriler;
    List<byte> VeriListesi;
    public float kimm;
    private bool egemen = false;
    public bool BitiseGeldimBool = false;
    public bool AsagiDustumBool = false;
    /// <summary>
    /// Index of the child object that holds the active car. It is a float so KacinciAraba can send
    /// it, and it is cast to int wherever it picks a child. It stays -1 until Start replaces it.
    /// </summary>
    public float araba = -1;

    public void masterof() {
        // Range with int arguments excludes the maximum, so kimm is 0 or 1. It is sent as the
        // first float of a MasterKim packet, with the other two floats zero.
        kimm = UnityEngine.Random.Range(0, 2);

        MasterKim(kimm, 0, 0);
    }
    public void LeaveRoom() {
        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.LeaveRoom();
    }


    void OnApplicationPause(bool pauseStatus) {
        if (pauseStatus) {

            GooglePlayGames.PlayGamesPlatform.Instance.RealTime.LeaveRoom();
            // This runs only when pausing (pauseStatus true), not on resume. The app leaves the
            // room before loading scene 0.
            SceneManager.LoadScene(0);

        }
    }
    public void AcilacakLevel(int noo) {

        // Order of packets: level number, then the car index, then the car's starting position,
        // all reliable. In between, the selected car is shown and the orbit camera targets its
        // first child.
        AcilacakLeve(noo, 0, 0);
        transform.GetChild((int)araba).gameObject.SetActive(true);
        Camera.main.GetComponent<bl_CameraOrbit>().Target = transform.GetChild((int)araba).GetChild(0);
        KacinciAraba(araba, 0, 0);
        BaslangicKonumGonder(transform.GetChild((int)araba).position.x, transform.GetChild((int)araba).position.y, transform.GetChild((int)araba).position.z);
    }

    public void İkinci() {
        // Same steps as AcilacakLevel, minus the level packet.
        transform.GetChild((int)araba).gameObject.SetActive(true);
        Camera.main.GetComponent<bl_CameraOrbit>().Target = transform.GetChild((int)araba).GetChild(0);
        KacinciAraba(araba, 0, 0);
        BaslangicKonumGonder(transform.GetChild((int)araba).position.x, transform.GetChild((int)araba).position.y, transform.GetChild((int)araba).position.z);
        
    }

    public void OyunTipiYolla(float x, float y, float z) {
        OyunTipi(x, y, z);
    }



    void Start() {
        // GetInt returns 0 when the key is missing, so the first child car is the default. The
        // list must exist before masterof, which clears and fills it.
        araba = PlayerPrefs.GetInt("varsayilan");
        VeriListesi = new List<byte>();
        masterof();

    }

    public void BitiseGeldim(float x, float y, float z) {
        // Nothing is sent once BitiseGeldimBool is true. AsagiDustum also goes through
        // KaybettinKazandın, so both events carry the same tag.
        if (!BitiseGeldimBool) {
            KaybettinKazandın(x, y, z);
        }
    }
    public void AsagiDustum(float x, float y, float z) {
        if (!AsagiDustumBool) {
            KaybettinKazandın(x, y, z);
        }
    }

    /// <summary>
    /// Layout used by every sender below: byte 0 is a tag that differs per method, and bytes 1–12
    /// hold x, y, z in the machine's byte order. For example, (1, 0, 0) becomes the tag byte plus
    /// twelve bytes, 13 in total.
    /// </summary>
    public void KaybettinKazandın(float PozisyonX, float PozisyonY, float PozisyonZ) {
        VeriListesi.Clear();
        VeriListesi.Add(119);

        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonX));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonY));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonZ));


        GonderilecekVeriler = VeriListesi.ToArray();
        // true selects the reliable channel, so event packets arrive; the per-frame position and
        // rotation packets pass false.
        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, GonderilecekVeriler);


    }
    public void Vurdum(float PozisyonX, float PozisyonY, float PozisyonZ) {
        VeriListesi.Clear();
        VeriListesi.Add(118);

        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonX));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonY));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonZ));


        GonderilecekVeriler = VeriListesi.ToArray();
        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, GonderilecekVeriler);


    }

    public void OyunTipi(float PozisyonX, float PozisyonY, float PozisyonZ) {
        VeriListesi.Clear();

        VeriListesi.Add(116);

        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonX));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonY));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonZ));


        GonderilecekVeriler = VeriListesi.ToArray();
        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, GonderilecekVeriler);


    }

    public void AcilacakLeve(float PozisyonX, float PozisyonY, float PozisyonZ) {
        VeriListesi.Clear();

        VeriListesi.Add(97);

        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonX));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonY));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonZ));


        GonderilecekVeriler = VeriListesi.ToArray();
        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, GonderilecekVeriler);

    }

    public void MasterKim(float PozisyonX, float PozisyonY, float PozisyonZ) {
        VeriListesi.Clear();

        VeriListesi.Add(109);

        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonX));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonY));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonZ));


        GonderilecekVeriler = VeriListesi.ToArray();
        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, GonderilecekVeriler);

    }
    public void KacinciAraba(float PozisyonX, float PozisyonY, float PozisyonZ) {
        VeriListesi.Clear();

        VeriListesi.Add(107);

        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonX));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonY));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonZ));


        GonderilecekVeriler = VeriListesi.ToArray();
        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, GonderilecekVeriler);

    }


    public void BaslangicKonumGonder(float PozisyonX, float PozisyonY, float PozisyonZ) {
        VeriListesi.Clear();

        VeriListesi.Add(115);

        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonX));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonY));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonZ));

        GonderilecekVeriler = VeriListesi.ToArray();
        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(true, GonderilecekVeriler);
    }


    public void KonumGonder(float PozisyonX, float PozisyonY, float PozisyonZ) {
        VeriListesi.Clear();

        VeriListesi.Add(112);

        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonX));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonY));
        VeriListesi.AddRange(BitConverter.GetBytes(PozisyonZ));


        GonderilecekVeriler = VeriListesi.ToArray();
        // Unreliable delivery: this is sent every frame, so a lost packet is superseded by the
        // next one.
        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(false, GonderilecekVeriler);
    }

    public void RotasyonGonder(float RotasyonX, float RotasyonY, float RotasyonZ) {
        VeriListesi.Clear();

        VeriListesi.Add(114);

        VeriListesi.AddRange(BitConverter.GetBytes(RotasyonX));
        VeriListesi.AddRange(BitConverter.GetBytes(RotasyonY));
        VeriListesi.AddRange(BitConverter.GetBytes(RotasyonZ));

        GonderilecekVeriler = VeriListesi.ToArray();
        GooglePlayGames.PlayGamesPlatform.Instance.RealTime.SendMessageToAll(false, GonderilecekVeriler);

    }



    void Update() {

        // Sends the car's first child, whereas BaslangicKonumGonder sends the car object itself.
        // Two packets go out every frame, 26 bytes in all.
        KonumGonder(transform.GetChild((int)araba).GetChild(0).position.x, transform.GetChild((int)araba).GetChild(0).position.y, transform.GetChild((int)araba).GetChild(0).position.z);
        RotasyonGonder(transform.GetChild((int)araba).GetChild(0).eulerAngles.x, transform.GetChild((int)araba).GetChild(0).eulerAngles.y, transform.GetChild((int)araba).GetChild(0).eulerAngles.z);




    }
}
