using System;
using System.Linq;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Signs in to Play Games, finds a match and hands the other player's messages to the scene. One
/// shared object, made on first use, so the room keeps its listener across scene loads.
/// </summary>
public class Multi : RealTimeMultiplayerListener
{
    static Multi instance;

    public static Multi Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Multi();
            }
            return instance;
        }
    }

    public void GirisYap(MpMenuScript menu)
    {
        PlayGamesPlatform.Instance.Authenticate(menu.girisYapildiMi);
    }

    public void Cikis(MpMenuScript menu)
    {
        PlayGamesPlatform.Instance.SignOut();
        menu.girisYapildiMi(false);
    }

    public void Esbul()
    {
        PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, 0, this);
    }

    /// <summary>
    /// Stores both players' names and IDs, then loads scene 1, the match.
    /// </summary>
    public void OnRoomConnected(bool basarili)
    {
        if (basarili)
        {
            Participant ben = PlayGamesPlatform.Instance.RealTime.GetSelf();
            Participant rakip = PlayGamesPlatform.Instance.RealTime.GetConnectedParticipants().First(p => p.ParticipantId != ben.ParticipantId);
            MpDuzenleyici.BirinciOyuncuAd = ben.DisplayName;
            MpDuzenleyici.BirinciOyuncuID = ben.ParticipantId;
            MpDuzenleyici.IkinciOyuncuAd = rakip.DisplayName;
            MpDuzenleyici.IkinciOyuncuID = rakip.ParticipantId;
            SceneManager.LoadScene(1);
        }
    }

    /// <summary>
    /// Splits on the tag byte and reads the three floats after it: 112 is the other car's
    /// position, 114 its rotation.
    /// </summary>
    public void OnRealTimeMessageReceived(bool guvenilir, string gonderen, byte[] veri)
    {
        Vector3 deger = new Vector3(BitConverter.ToSingle(veri, 1), BitConverter.ToSingle(veri, 5), BitConverter.ToSingle(veri, 9));
        if (veri[0] == 112)
        {
            UnityEngine.Object.FindObjectOfType<MPIkinciOyuncu>().gelenKonum = deger;
        }
        else if (veri[0] == 114)
        {
            UnityEngine.Object.FindObjectOfType<MPIkinciOyuncu>().gelenRotasyon = deger;
        }
    }
}
