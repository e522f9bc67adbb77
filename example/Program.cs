// Plays the engine's part: builds each scene's objects as the scene would, sends the engine's
// messages and prints what the scripts did.
// Arguments, all optional: tilt x, tilt y, saved car index, level, bike z angle.
using System;
using System.Globalization;
using System.Threading;
using com.SyvaRen;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Reads argument number sira as a float in the invariant culture, so "0.5" parses the same
    /// under any locale; a missing argument gives the default, and text that is not a number makes
    /// float.Parse throw.
    /// </summary>
    static float Arguman(string[] args, int sira, float varsayilan)
    {
        return args.Length > sira ? float.Parse(args[sira], CultureInfo.InvariantCulture) : varsayilan;
    }

    static void Main(string[] args)
    {
        Input.acceleration = new Vector3(Arguman(args, 0, 0.5f), Arguman(args, 1, 0.2f), 0);
        // The cast truncates, so "1.9" gives car 1; the index is used on the two-element arabalar
        // array, so any value but 0 or 1 throws once the match part is reached.
        int arabaNo = (int)Arguman(args, 2, 1);
        int level = (int)Arguman(args, 3, 3);

        // Tilt steering, one second of physics steps; the platform, ten of them; the bike, one step
        // in the air, one on the ground and one after leaving it.
        Rigidbody govde = new GameObject("govde").AddComponent<Rigidbody>();
        govde.gameObject.AddComponent<Haraket>();
        Rigidbody platform = new GameObject("platform").AddComponent<Rigidbody>();
        platform.gameObject.AddComponent<platformMove>();
        // With the 0.02 s fixedDeltaTime, 50 steps make one simulated second; the platform gets
        // only the first 10 of them.
        for (int i = 0; i < 50; i++)
        {
            govde.gameObject.SendMessage("FixedUpdate");
            if (i < 10)
            {
                platform.gameObject.SendMessage("FixedUpdate");
            }
        }
        Console.WriteLine($"tilt {Input.acceleration}: body after 1 s at {govde.position}; platform after 10 steps: velocity {platform.velocity}");
        Rigidbody motor = new GameObject("motor").AddComponent<Rigidbody>();
        motor.gameObject.AddComponent<IsGround>();
        motor.gameObject.AddComponent<printer>().torque = 100;
        motor.transform.localEulerAngles = new Vector3(0, 0, Arguman(args, 4, 30));
        // angularVelocity only accumulates, so each printed value includes the torque from the
        // earlier steps.
        foreach (string mesaj in new[] { "Start", "OnCollisionEnter", "OnCollisionExit" })
        {
            // Start takes no parameter, so the Collision passed with it is dropped; only the
            // collision methods receive it.
            motor.gameObject.SendMessage(mesaj, new Collision());
            motor.gameObject.SendMessage("FixedUpdate");
            Console.WriteLine($"bike at z {motor.transform.localEulerAngles.z} after {mesaj}: torque so far {motor.angularVelocity}");
        }

        Console.WriteLine($"leaderboard ID {Kamyon.leaderboard_bike_racing_leaderboard}, mirrored as {TrialsRiderMultiplayer.leaderboard_bike_racing_leaderboard}");

        // The menu: sign in, out, in again, then find a match, clicking only what can be clicked.
        SceneManager.LoadScene(0);
        GameObject menu = new GameObject("menu");
        MpMenuScript menuScript = menu.AddComponent<MpMenuScript>();
        menuScript.GirisYap = new GameObject("GirisYap").AddComponent<Button>();
        menuScript.Cikis = new GameObject("Cikis").AddComponent<Button>();
        menuScript.Esbul = new GameObject("Esbul").AddComponent<Button>();
        // A button's onClick fires whether or not it is interactable, so the loop below checks
        // interactable itself; at first only sign-in can be clicked.
        menuScript.Cikis.interactable = menuScript.Esbul.interactable = false;
        menu.SendMessage("Start");
        // Sign-in succeeds only if the PLAYER_NAME environment variable is set. Without it,
        // find-match never becomes clickable, no room is made and the scene stays 0.
        foreach (Button dugme in new[] { menuScript.GirisYap, menuScript.Cikis, menuScript.GirisYap, menuScript.Esbul })
        {
            if (dugme.interactable)
            {
                dugme.onClick.Invoke();
            }
            Console.WriteLine($"clicked {dugme.gameObject.name}: sign-in {menuScript.GirisYap.interactable}, find-match {menuScript.Esbul.interactable}, sign-out {menuScript.Cikis.interactable}");
        }
        // These names and IDs are set only when find-match connected the room.
        Console.WriteLine($"players: {MpDuzenleyici.BirinciOyuncuAd} ({MpDuzenleyici.BirinciOyuncuID}) and {MpDuzenleyici.IkinciOyuncuAd} ({MpDuzenleyici.IkinciOyuncuID}); scene {SceneManager.GetActiveScene().buildIndex}");

        // The match: the player with two cars, the camera and the other player's car.
        GameObject oyuncu = new GameObject("oyuncu");
        CokOyuncuHaraket cok = oyuncu.AddComponent<CokOyuncuHaraket>();
        GameObject[] arabalar = new GameObject[2];
        for (int i = 0; i < 2; i++)
        {
            arabalar[i] = new GameObject("araba" + i);
            arabalar[i].SetActive(false);
            arabalar[i].transform.SetParent(oyuncu.transform);
            Transform arabaGovde = new GameObject("govde" + i).AddComponent<Haraket>().transform;
            arabaGovde.gameObject.AddComponent<Rigidbody>();
            arabaGovde.SetParent(arabalar[i].transform);
            // Both car and body are given the same point because Transform does no parent-child
            // maths; y 90 turns the body's forward to (1, 0, 0).
            arabaGovde.position = arabalar[i].transform.position = new Vector3(4 * i, 0, 0);
            arabaGovde.eulerAngles = new Vector3(0, 90, 0);
        }
        GameObject kamera = new GameObject("Main Camera");
        kamera.AddComponent<Camera>();
        bl_CameraOrbit orbit = kamera.AddComponent<bl_CameraOrbit>();
        GameObject ikinci = new GameObject("ikinci");
        ikinci.AddComponent<MPIkinciOyuncu>().LayerDegissinMi = true;
        ikinci.layer = 8;

        // The player's Start reads this saved car index.
        PlayerPrefs.SetInt("varsayilan", arabaNo);
        oyuncu.SendMessage("Start");
        ikinci.SendMessage("Start");
        cok.AcilacakLevel(level);
        Console.WriteLine($"coin flip {cok.kimm}; car {arabaNo} active: {arabalar[arabaNo].activeSelf}; camera follows {orbit.Target.gameObject.name}");
        Transform secilen = arabalar[arabaNo].transform.GetChild(0);
        // Each step moves only the active car's body, then the player's Update sends its position
        // and rotation through the loopback to Multi, which hands them to ikinci; without a room
        // nothing is sent.
        for (int i = 0; i < 50; i++)
        {
            foreach (GameObject araba in arabalar)
            {
                if (araba.activeSelf)
                {
                    araba.transform.GetChild(0).gameObject.SendMessage("FixedUpdate");
                }
            }
            oyuncu.SendMessage("Update");
            ikinci.SendMessage("Update");
        }
        Console.WriteLine($"body at {secilen.position} turned {secilen.eulerAngles}; other car at {ikinci.transform.position} turned {ikinci.transform.eulerAngles}");
        Console.Write($"other car's layer {ikinci.layer}");
        // The layer change runs in the background after a three-second wait, so the sleep must be
        // longer than that.
        Thread.Sleep(3200);
        Console.WriteLine($", after 3 s {ikinci.layer}");
        // Pausing leaves the room and loads scene 0, as the match tests expect.
        oyuncu.SendMessage("OnApplicationPause", true);
        Console.WriteLine($"paused: scene {SceneManager.GetActiveScene().buildIndex}");
    }
}
