/*
 * Ends the round when an object named J1Ame or J2Scientifique enters this trigger: it shows
 * VictSci and sets gameOver. MovesJ1 and MovesJ2 read that flag through GetGameOver every frame
 * and zero their velocity while it is true. After that, pressing R hides VictSci and reloads
 * Scene1. Restart performs the same reset without waiting for a key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Video;

public class GameOver : MonoBehaviour
{
    public bool gameOver;
    public GameObject GameOverPanel;
    public GameObject VictSci;

    private void Awake()
    {
        // Starting with gameOver false lets both movement scripts move from the first frame.
        VictSci.SetActive(false);
        gameOver = false;
    }
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.R) && gameOver)
        {
            Debug.Log("On recommence");
            VictSci.SetActive(false);
            SceneManager.LoadScene("Scene1");
        }
    }

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.name == "J1Ame" || coll.gameObject.name == "J2Scientifique")
        {
            Debug.Log("Attrapé!");
            VictSci.SetActive(true);
            gameOver = true;
        }
    }

    private void Loop()
    {
        VideoPlayer video_player = VictSci.GetComponent<VideoPlayer>();
        if (!video_player.isPlaying)
        {
            Restart();
        }
        else
        {
            Loop();
        }
    }

    private void Restart()
    {
        VictSci.SetActive(false);
        SceneManager.LoadScene("Scene1");
    }

    public bool GetGameOver()
    {
        return gameOver;
    }
}
