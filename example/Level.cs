// The part of the Unity editor and engine: builds the level's objects with the game's scripts on them,
// fills their fields as the editor would, and sends them frames and triggers.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class Level
{
    public readonly List<GameObject> objects = new List<GameObject>();

    // The game starts in Scene1, with no key held.
    public Level()
    {
        // Input is static, so the keys still held from an earlier level are released first;
        // without this a key held at the end of one test could not go down in the next.
        Input.SetKeys();
        SceneManager.LoadScene("Scene1");
        // LoadScene only asks for the scene, and objects stays empty until this builds it.
        EndOfFrame();
    }

    /// <summary>
    /// Gives null for an unknown name, and the first object if two share it.
    /// </summary>
    public GameObject this[string name] => objects.Find(o => o.name == name);

    public void Frame(params KeyCode[] keys)
    {
        Input.SetKeys(keys);
        // Hidden objects get no Update, as in Unity. The list is only rebuilt in EndOfFrame, after
        // this loop ends, so a scene load during Update does not change it mid-loop.
        foreach (var o in objects.Where(o => o.activeSelf))
            o.SendMessage("Update");
        EndOfFrame();
    }

    public void Enter(string target, string who)
    {
        // Throws if either name is unknown; callers must check the names first.
        this[target].SendMessage("OnTriggerEnter2D", this[who].GetComponent<Collider2D>());
        EndOfFrame();
    }

    public void Exit(string target, string who)
    {
        this[target].SendMessage("OnTriggerExit2D", this[who].GetComponent<Collider2D>());
        EndOfFrame();
    }

    // A scene that a script loaded is built anew, as Unity does: Awake, then Start, on every script.
    void EndOfFrame()
    {
        // Without a pending load the objects, and the state their scripts hold, are kept.
        if (!SceneManager.FinishLoad())
            return;
        objects.Clear();
        Build();
        // Every Awake runs before any Start, so a Start can rely on what another object's Awake
        // set up.
        foreach (var o in objects)
            o.SendMessage("Awake");
        foreach (var o in objects)
            o.SendMessage("Start");
    }

    void Build()
    {
        var gameOver = Add("GameOver").AddComponent<GameOver>();
        // Built with no collider, so it can never be the one entering a trigger.
        gameOver.VictSci = Add("VictSci", false);
        gameOver.VictSci.AddComponent<VideoPlayer>();

        var ame = Player("J1Ame");
        ame.AddComponent<MovesJ1>().gameOver = gameOver;
        var sci = Player("J2Scientifique");
        sci.AddComponent<MovesJ2>().gameOver = gameOver;

        Switch("Interrupteur", false, Door("PorteSci"), Door("PorteAme"));
        Switch("InterrupteurGrossePorte", true, Door("GrossePorte"));

        Add("PorteJ1Ame").AddComponent<PorteAme>().J1Ame = ame;
        var porteJ2Sci = Add("PorteJ2Sci");
        var porte = porteJ2Sci.AddComponent<PorteSci>();
        porte.J2Sci = sci;
        porte.spriteRenderer = porteJ2Sci.AddComponent<SpriteRenderer>();
        porte.spriteRenderer.sprite = Named<Sprite>("PorteSci")[0];

        var escaliers = Add("Escaliers").AddComponent<Escaliers>();
        escaliers.J1Ame = ame;
        escaliers.VictAme = Add("VictAme", false);
    }

    GameObject Add(string name, bool collider = true)
    {
        var o = new GameObject(name);
        if (collider)
            o.AddComponent<BoxCollider2D>();
        objects.Add(o);
        return o;
    }

    GameObject Player(string name)
    {
        var o = Add(name);
        o.AddComponent<Rigidbody2D>();
        o.AddComponent<Animator>();
        return o;
    }

    // A door whose sprite has the door's name.
    GameObject Door(string sprite)
    {
        var o = Add(sprite);
        o.AddComponent<SpriteRenderer>().sprite = Named<Sprite>(sprite)[0];
        o.AddComponent<Porte>();
        return o;
    }

    void Switch(string name, bool isGrossePorte, params GameObject[] doors)
    {
        var o = Add(name);
        var off = Named<Sprite>("InterrupteurOff")[0];
        // The same sprite instance goes to the renderer and to spriteOff, so the two also compare
        // equal by reference.
        o.AddComponent<SpriteRenderer>().sprite = off;
        o.AddComponent<AudioSource>();
        var s = o.AddComponent<Interrupteur>();
        s.isGrossePorte = isGrossePorte;
        s.PortesAInverser = doors;
        s.portes = Named<Sprite>("PorteSciV", "PorteSci", "PorteAmeV", "PorteAme", "GrossePorte", "GrossePorteO", "GrossePorteV", "GrossePorteVO");
        s.spriteOff = off;
        s.spriteOn = Named<Sprite>("InterrupteurOn")[0];
        s.SfxSwitch = Named<AudioClip>("Switch1", "Switch2");
        s.SfxDoor = Named<AudioClip>("DoorOpen", "DoorClose");
    }

    // Blank placeholders for the game's art and sounds: only their names count.
    static T[] Named<T>(params string[] names) where T : Object, new()
    {
        // Each call makes new objects, so placeholders from separate calls match by name only.
        return names.Select(n => new T { name = n }).ToArray();
    }
}
