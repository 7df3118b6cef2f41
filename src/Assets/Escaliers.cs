/*
 * Acts as the level exit for the object named J1Ame. Entering the trigger loads Scene2 from Scene1
 * and Scene3 from Scene2. In Scene3 it instead shows VictAme and records the win, after which
 * pressing R hides VictAme and reloads Scene1. The scene name is cached in Start, so the trigger
 * compares against the scene this object was loaded in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Escaliers : MonoBehaviour
{
    public GameObject J1Ame;
    private string sceneName;
    Scene currentScene;
    bool Victoire = false;
    public GameObject VictAme;

    // Start is called before the first frame update
    void Start()
    {
        currentScene = SceneManager.GetActiveScene();
        sceneName = currentScene.name;
    }

    private void Awake()
    {
        // Hiding VictAme here keeps it invisible until Scene3's stairs are reached. R does nothing
        // until then.
        VictAme.SetActive(false);
        Victoire = false;
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R) && Victoire)
        {
            Debug.Log("On recommence");
            VictAme.SetActive(false);
            SceneManager.LoadScene("Scene1");
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        // The match is by GameObject name, so renaming the player object stops the stairs from
        // reacting.
        if (coll.gameObject.name == "J1Ame")
        {
            if (sceneName == "Scene1")
            {
                SceneManager.LoadScene("Scene2");
            }
            if (sceneName == "Scene2")
            {
                SceneManager.LoadScene("Scene3");
            }

            if (sceneName == "Scene3")
            {
                Victoire = true;
                VictAme.SetActive(true);
            }
        }
    }
}
