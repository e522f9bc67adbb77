/*
 * Checks the scripts against the engine and Play Games classes under stubs, in three groups:
 * single-player physics steps, the menu's buttons, and the match's network messages. Tests build
 * their own objects but share static state: the scene list, PlayerPrefs, the room's listener, the
 * environment and MpDuzenleyici. For that reason parallel runs are turned off below, and the tests
 * that look objects up load a scene first, which empties the list. Match tests point the loopback
 * room at a recording Listener and decode each message as one tag byte followed by three floats.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using com.SyvaRen;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The scripts share the engine's and the plug-in's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Records each message with its reliability flag. OnRoomConnected does nothing, so a room made
/// with this listener never loads scene 1; tests load it by hand.
/// </summary>
class Listener : RealTimeMultiplayerListener
{
    public readonly List<(bool reliable, byte[] data)> Received = new List<(bool, byte[])>();
    public void OnRoomConnected(bool success) { }
    public void OnRealTimeMessageReceived(bool isReliable, string senderId, byte[] data) => Received.Add((isReliable, data));
}

public class SinglePlayerTests
{
    /// <summary>
    /// Compares each axis to four decimal places, because float sums such as 1 + 0.15 are not
    /// exact.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 4);
        Assert.Equal(expected.y, actual.y, 4);
        Assert.Equal(expected.z, actual.z, 4);
    }

    [Fact]
    public void TiltMovesTheBodyEachPhysicsStepAtTheSameHeight()
    {
        GameObject body = new GameObject("body");
        Rigidbody rigidbody = body.AddComponent<Rigidbody>();
        body.AddComponent<Haraket>();
        rigidbody.position = new Vector3(1, 2, 3);
        Input.acceleration = new Vector3(0.5f, 0.2f, 0);
        body.SendMessage("FixedUpdate");
        // One step from (1, 2, 3) with tilt (0.5, 0.2) is expected to move x by 0.15 and z by 0.06
        // while keeping y at 2.
        Near(new Vector3(1.15f, 2, 3.06f), rigidbody.position);
    }

    [Fact]
    public void PlatformIsPushedEachPhysicsStep()
    {
        GameObject platform = new GameObject("platform");
        Rigidbody rigidbody = platform.AddComponent<Rigidbody>();
        platform.AddComponent<platformMove>();
        platform.SendMessage("FixedUpdate");
        platform.SendMessage("FixedUpdate");
        // AddForce only adds onto velocity, so two steps giving (0, 0, 1) means each step pushes
        // (0, 0, 0.5).
        Assert.Equal(new Vector3(0, 0, 1), rigidbody.velocity);
    }

    /// <summary>
    /// Each case gives the bike's z angle, the collision messages sent and the expected direction:
    /// 1 at 30 degrees and -1 at 120 on the ground; 0 when nearly upright, with no contact, or
    /// after leaving the ground.
    /// </summary>
    [Theory]
    [InlineData(30f, "OnCollisionEnter", 1)]
    [InlineData(120f, "OnCollisionEnter", -1)]
    [InlineData(0.5f, "OnCollisionEnter", 0)]
    [InlineData(30f, "", 0)]
    [InlineData(30f, "OnCollisionEnter OnCollisionExit", 0)]
    public void BikeRightsItselfOnlyOnTheGround(float z, string collisions, int direction)
    {
        GameObject bike = new GameObject("bike");
        Rigidbody rigidbody = bike.AddComponent<Rigidbody>();
        bike.AddComponent<IsGround>();
        bike.AddComponent<printer>().torque = 100;
        bike.transform.localEulerAngles = new Vector3(0, 0, z);
        bike.SendMessage("Start");
        // RemoveEmptyEntries makes "" send nothing, and "OnCollisionEnter OnCollisionExit" sends
        // both in that order.
        foreach (string message in collisions.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            bike.SendMessage(message, new Collision());
        }
        bike.SendMessage("FixedUpdate");
        // With x and y at 0, forward is (0, 0, 1), so direction 1 expects angularVelocity (0, 0,
        // -2) from a torque setting of 100.
        Near(bike.transform.forward * (-2f * direction), rigidbody.angularVelocity);
    }

    [Fact]
    public void BothIdClassesHoldTheSameNamesAndValues()
    {
        // Maps each public field to "name=value" and sorts the result, so the order of declaration
        // does not matter; GetValue(null) works only for static fields.
        Func<Type, string[]> ids = type => type.GetFields().Select(f => f.Name + "=" + f.GetValue(null)).OrderBy(s => s).ToArray();
        Assert.Equal(12, ids(typeof(Kamyon)).Length);
        Assert.Equal(ids(typeof(Kamyon)), ids(typeof(TrialsRiderMultiplayer)));
    }
}

public class MenuTests
{
    /// <summary>
    /// The plug-in reads PLAYER_NAME on sign-in. All three buttons start interactable, so the
    /// result comes from what Start and the clicks set.
    /// </summary>
    static MpMenuScript Menu(string playerName)
    {
        Environment.SetEnvironmentVariable("PLAYER_NAME", playerName);
        SceneManager.LoadScene(0);
        MpMenuScript menu = new GameObject("menu").AddComponent<MpMenuScript>();
        menu.GirisYap = new GameObject("GirisYap").AddComponent<Button>();
        menu.Cikis = new GameObject("Cikis").AddComponent<Button>();
        menu.Esbul = new GameObject("Esbul").AddComponent<Button>();
        menu.gameObject.SendMessage("Start");
        return menu;
    }

    /// <summary>
    /// The tuple order is sign-in, find-match, sign-out.
    /// </summary>
    static (bool, bool, bool) Buttons(MpMenuScript menu) => (menu.GirisYap.interactable, menu.Esbul.interactable, menu.Cikis.interactable);

    [Fact]
    public void SignInNeedsAPlayerName()
    {
        MpMenuScript menu = Menu("Ayse");
        menu.GirisYap.onClick.Invoke();
        Assert.Equal((false, true, true), Buttons(menu));
        // An empty name counts as none, so sign-in fails and the buttons keep their signed-out
        // state.
        menu = Menu("");
        menu.GirisYap.onClick.Invoke();
        Assert.Equal((true, false, false), Buttons(menu));
    }

    [Fact]
    public void SignOutSwapsTheButtonsBack()
    {
        MpMenuScript menu = Menu("Ayse");
        menu.GirisYap.onClick.Invoke();
        menu.Cikis.onClick.Invoke();
        Assert.Equal((true, false, false), Buttons(menu));
    }

    [Fact]
    public void FindMatchStoresBothPlayersAndLoadsTheMatch()
    {
        MpMenuScript menu = Menu("Ayse");
        menu.GirisYap.onClick.Invoke();
        menu.Esbul.onClick.Invoke();
        // The loopback room holds the signed-in player as p_1 and one other player, "Loopback", as
        // p_2.
        Assert.Equal(("Ayse", "p_1", "Loopback", "p_2"), (MpDuzenleyici.BirinciOyuncuAd, MpDuzenleyici.BirinciOyuncuID, MpDuzenleyici.IkinciOyuncuAd, MpDuzenleyici.IkinciOyuncuID));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }
}

public class MatchTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so each test starts with an empty Received list.
    /// </summary>
    readonly Listener listener = new Listener();

    // The match scene: the player with two cars, each with a body, and the main camera.
    CokOyuncuHaraket Player()
    {
        // The room is made before the scene load, so the player's messages go to this Listener.
        PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, 0, listener);
        SceneManager.LoadScene(1);
        GameObject player = new GameObject("player");
        for (int i = 0; i < 2; i++)
        {
            GameObject car = new GameObject("car" + i);
            car.transform.SetParent(player.transform);
            car.transform.position = new Vector3(4 * i, 0, 0);
            // Two inactive cars at x 0 and 4, each with one body as child 0.
            car.SetActive(false);
            new GameObject("body" + i).transform.SetParent(car.transform);
        }
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<bl_CameraOrbit>();
        CokOyuncuHaraket cok = player.AddComponent<CokOyuncuHaraket>();
        player.SendMessage("Start");
        return cok;
    }

    (bool, byte, float, float, float) Message(int index)
    {
        (bool reliable, byte[] data) = listener.Received[index];
        Assert.Equal(13, data.Length);
        return (reliable, data[0], BitConverter.ToSingle(data, 1), BitConverter.ToSingle(data, 5), BitConverter.ToSingle(data, 9));
    }

    [Fact]
    public void StartReadsTheSavedCarAndFlipsACoin()
    {
        CokOyuncuHaraket cok = Player();
        Assert.Equal(0, cok.araba);
        // With nothing saved, GetInt gives 0 for car 0; Start sends tag 109 reliably, with the
        // coin flip as its first float.
        Assert.Equal((true, (byte)109, cok.kimm, 0f, 0f), Message(0));
        PlayerPrefs.SetInt("varsayilan", 1);
        cok.gameObject.SendMessage("Start");
        // Setting the index back to 0 matters because PlayerPrefs is static and later tests expect
        // car 0.
        PlayerPrefs.SetInt("varsayilan", 0);
        Assert.Equal(1, cok.araba);
        HashSet<float> flips = new HashSet<float>();
        for (int i = 0; i < 50; i++)
        {
            cok.masterof();
            flips.Add(cok.kimm);
        }
        // Over 50 flips both 0 and 1 must appear.
        Assert.Equal(new[] { 0f, 1f }, flips.OrderBy(f => f));
    }

    [Fact]
    public void LevelTurnsOnTheCarAndSendsLevelCarAndStart()
    {
        CokOyuncuHaraket cok = Player();
        cok.araba = 1;
        listener.Received.Clear();
        // Expected: level 5 under tag 97, car 1 under 107, then 115 with 4. Car 1 is switched on,
        // car 0 stays off, and car 1's body becomes the orbit camera's target.
        cok.AcilacakLevel(5);
        Assert.Equal((true, (byte)97, 5f, 0f, 0f), Message(0));
        Assert.Equal((true, (byte)107, 1f, 0f, 0f), Message(1));
        Assert.Equal((true, (byte)115, 4f, 0f, 0f), Message(2));
        Assert.True(cok.transform.GetChild(1).gameObject.activeSelf);
        Assert.False(cok.transform.GetChild(0).gameObject.activeSelf);
        Assert.Same(cok.transform.GetChild(1).GetChild(0), Camera.main.GetComponent<bl_CameraOrbit>().Target);
        listener.Received.Clear();
        cok.İkinci();
        // İkinci sends only the car and start messages again, without the level.
        Assert.Equal(new byte[] { 107, 115 }, listener.Received.Select(m => m.data[0]));
    }

    [Fact]
    public void EachFrameSendsTheBodysPositionAndRotationUnreliably()
    {
        CokOyuncuHaraket cok = Player();
        Transform body = cok.transform.GetChild(0).GetChild(0);
        body.position = new Vector3(1, 2, 3);
        body.eulerAngles = new Vector3(0, 45, 0);
        listener.Received.Clear();
        cok.gameObject.SendMessage("Update");
        // The frame messages are unreliable: 112 carries the position, 114 the rotation angles.
        Assert.Equal((false, (byte)112, 1f, 2f, 3f), Message(0));
        Assert.Equal((false, (byte)114, 0f, 45f, 0f), Message(1));
    }

    [Fact]
    public void EventsGoReliablyAndFlagsStopFinishAndFall()
    {
        CokOyuncuHaraket cok = Player();
        listener.Received.Clear();
        cok.Vurdum(1, 2, 3);
        cok.OyunTipiYolla(4, 5, 6);
        cok.BitiseGeldim(7, 8, 9);
        cok.AsagiDustum(1, 0, 0);
        Assert.Equal((true, (byte)118, 1f, 2f, 3f), Message(0));
        Assert.Equal((true, (byte)116, 4f, 5f, 6f), Message(1));
        Assert.Equal((true, (byte)119, 7f, 8f, 9f), Message(2));
        Assert.Equal((true, (byte)119, 1f, 0f, 0f), Message(3));
        cok.BitiseGeldimBool = cok.AsagiDustumBool = true;
        cok.BitiseGeldim(7, 8, 9);
        cok.AsagiDustum(1, 0, 0);
        // With both flags set, neither call sends, so the count stays at four.
        Assert.Equal(4, listener.Received.Count);
    }

    [Fact]
    public void PauseLeavesTheRoomAndGoesBackToTheMenu()
    {
        CokOyuncuHaraket cok = Player();
        cok.gameObject.SendMessage("OnApplicationPause", false);
        cok.Vurdum(1, 2, 3);
        // Pause with false changes nothing: Start's message plus Vurdum's make two. Pause with
        // true clears the room's listener, so the second Vurdum is lost and scene 0 is loaded.
        Assert.Equal((2, 1), (listener.Received.Count, SceneManager.GetActiveScene().buildIndex));
        cok.gameObject.SendMessage("OnApplicationPause", true);
        cok.Vurdum(1, 2, 3);
        Assert.Equal((2, 0), (listener.Received.Count, SceneManager.GetActiveScene().buildIndex));
    }

    [Fact]
    public void OtherCarFollowsReceivedPositionAndRotation()
    {
        // Here the room's listener is Multi itself, so each message updates the first
        // MPIkinciOyuncu it finds.
        PlayGamesPlatform.Instance.RealTime.CreateQuickGame(1, 1, 0, Multi.Instance);
        Transform other = new GameObject("other").AddComponent<MPIkinciOyuncu>().transform;
        CokOyuncuHaraket cok = new GameObject("player").AddComponent<CokOyuncuHaraket>();
        cok.gameObject.SendMessage("Start");
        cok.KonumGonder(1, 2, 3);
        cok.RotasyonGonder(0, 90, 0);
        // Received values take effect only on the next Update.
        Assert.Equal(new Vector3(0, 0, 0), other.position);
        other.gameObject.SendMessage("Update");
        Assert.Equal((new Vector3(1, 2, 3), new Vector3(0, 90, 0)), (other.position, other.eulerAngles));
        other.position = new Vector3(9, 9, 9);
        cok.KonumGonder(1, 2, 3);
        cok.RotasyonGonder(0, 180, 0);
        other.gameObject.SendMessage("Update");
        // With the same position sent again, Update is expected to change neither position nor
        // rotation, even though a new rotation arrived.
        Assert.Equal((new Vector3(9, 9, 9), new Vector3(0, 90, 0)), (other.position, other.eulerAngles));
        cok.KonumGonder(4, 5, 6);
        other.gameObject.SendMessage("Update");
        // A new position brings both the position and the waiting rotation of 180.
        Assert.Equal((new Vector3(4, 5, 6), new Vector3(0, 180, 0)), (other.position, other.eulerAngles));
    }

    [Fact]
    public void OtherCarMovesToLayerZeroAfterThreeSeconds()
    {
        // Three cars on layer 8: car 0 with LayerDegissinMi, car 1 started through Cagir and car 2
        // with neither. The sleeps of 2.5 s and then 3.5 s in all fall on either side of the
        // three-second wait, after which only cars 0 and 1 should be on layer 0.
        MPIkinciOyuncu[] cars = new MPIkinciOyuncu[3];
        for (int i = 0; i < 3; i++)
        {
            cars[i] = new GameObject("other" + i).AddComponent<MPIkinciOyuncu>();
            cars[i].gameObject.layer = 8;
        }
        cars[0].LayerDegissinMi = true;
        foreach (MPIkinciOyuncu car in cars)
        {
            car.gameObject.SendMessage("Start");
        }
        cars[1].Cagir();
        Thread.Sleep(2500);
        Assert.Equal(new[] { 8, 8, 8 }, cars.Select(c => c.gameObject.layer));
        Thread.Sleep(1000);
        Assert.Equal(new[] { 0, 0, 8 }, cars.Select(c => c.gameObject.layer));
    }
}
