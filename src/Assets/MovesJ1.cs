using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Arrow-key movement for J1Ame at 10 units/s with a Space dash. It stops moving once GameOver
/// reports a catch.
/// </summary>
public class MovesJ1 : MonoBehaviour
{
    public float speed = 1.5f;
    public bool GameIsOver;
    public GameOver gameOver;
    public bool Face;
    public bool Back;
    public bool Right;
    public bool Left;
    public bool dash;
    bool inDash;
    private Animator m_Animator;
    public float dashDuration;


    // Start is called before the first frame update
    void Start()
    {
        m_Animator = GetComponent<Animator>();
        dash = true;
        inDash = false;
    }

    // Update is called once per frame
    void Update()
    {
        GameIsOver = gameOver.GetGameOver();
        if (!GameIsOver) // Si le joueur peut encore bouger
        {
            // GetKeyDown sets the velocity once on the press, and it persists until another press.
            // Only one branch runs per frame, in the order left, right, up, down.
            if (Input.GetKeyDown(KeyCode.LeftArrow)) //Déplacement vers la gauche
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(-10, 0f, 0f);
                m_Animator.Play("AmeLeft"); //Animation
                Left = true;
                Right = false;
                Face = false;
                Back = false ;
            }

            else if (Input.GetKeyDown(KeyCode.RightArrow)) //Déplacement vers la droite
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(10, 0f, 0f);
                m_Animator.Play("AmeRight"); //Animation
                Left = false;
                Right = true;
                Face = false;
                Back = false;
            }

            else if (Input.GetKeyDown(KeyCode.UpArrow)) //Déplacement vers la haut
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 10f, 0f);
                m_Animator.Play("AmeBack"); //Animation
                Left = false;
                Right = false;
                Face = false;
                Back = true;
            }

            else if (Input.GetKeyDown(KeyCode.DownArrow)) //Déplacement vers le bas
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, -10f, 0f);
                m_Animator.Play("AmeFace"); //Animation
                Left = false;
                Right = false;
                Face = true;
                Back = false;
            }

            else if (!Input.GetKey(KeyCode.DownArrow) && !Input.GetKey(KeyCode.UpArrow) && !Input.GetKey(KeyCode.LeftArrow) && !Input.GetKey(KeyCode.RightArrow))
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0f, 0f);
                if(Right) //Si le personnage regardait vers la droite
                {
                    m_Animator.Play("AmeIdleRight"); //Animation
                }
                if (Left) //Si le personnage regardait vers la gauche
                { 
                    m_Animator.Play("AmeIdleLeft"); //Animation
                }
                if (Back) //Si le personnage regardait vers le haut
                {
                    m_Animator.Play("AmeIdleBack"); //Animation
                }
                if(Face) //Si le personnage regardait vers le bas
                { 
                    m_Animator.Play("AmeIdleFace"); //Animation
                }
            }

            else if (Input.GetKey(KeyCode.Space) && dash && !inDash) //Augmente la vitesse du personnage
            {
                // Started together. DashTime sets inDash at once, and LateCall blocks further
                // dashes for 8 s.
                StartCoroutine(DashTime());
                StartCoroutine(LateCall());
            }

        } else
        {
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0f, 0f, 0f);
        }
    }

    IEnumerator LateCall() //Attend avant de pouvoir à nouveau activer le boost de vitesse
    {

        dash = false;


        yield return new WaitForSeconds(8);
        dash = true;

        Debug.Log("Tu peux dasher!");

    }


    IEnumerator DashTime() //Durée du boost de vitesse
    {
        inDash=true;
        Debug.Log("Dash!");
        // Scales the current velocity: walking at 10 gives 50 for 0.3 s.
        gameObject.GetComponent<Rigidbody2D>().velocity *= 5f;
        yield return new WaitForSeconds(.3f);
        // Normalizing a zero velocity gives zero, so a stopped character stays stopped.
        gameObject.GetComponent<Rigidbody2D>().velocity = gameObject.GetComponent<Rigidbody2D>().velocity.normalized * 10f; //Revient à la vitesse de marche, même si la direction a changé
        inDash = false;
    }

}
