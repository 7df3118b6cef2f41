using UnityEngine;


/// <summary>
/// ZQSD movement for J2Scientifique at 13 units/s, with no dash. It uses the same press-sets,
/// hold-keeps, release-all-stops scheme as MovesJ1.
/// </summary>
public class MovesJ2 : MonoBehaviour
{
    public float speed;
    public bool GameIsOver;
    public GameOver gameOver;
    public bool Face;
    public bool Back;
    public bool Right;
    public bool Left;
    private Animator m_Animator;

    // Start is called before the first frame update
    void Start()
    {
        m_Animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // gameOver must be assigned in the inspector. It is polled every frame.
        GameIsOver = gameOver.GetGameOver();
        if (!GameIsOver) //Si le joueur n'a pas perdu
        {
            // Only the first key pressed this frame applies, in the order Q, D, Z, S.
            if (Input.GetKeyDown(KeyCode.Q)) //Mouvements vers la gauche
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(-13f, 0f, 0f);
                m_Animator.Play("SciLeft"); //Animation
                Left = true;
                Right = false;
                Face = false;
                Back = false;
            }

            else if (Input.GetKeyDown(KeyCode.D)) //Mouvements vers la droite
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(13, 0f, 0f);
                m_Animator.Play("SciRight"); //Animation
                Left = false;
                Right = true;
                Face = false;
                Back = false;
            }

            else if (Input.GetKeyDown(KeyCode.Z)) //Mouvements vers le haut
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 13f, 0f);
                m_Animator.Play("SciBack"); //Animation
                Left = false;
                Right = false;
                Face = false;
                Back = true;
            }

            else if (Input.GetKeyDown(KeyCode.S)) //Mouvements vers le bas
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, -13f, 0f);
                m_Animator.Play("SciFace"); //Animation
                Left = false;
                Right = false;
                Face = true;
                Back = false;
            }

            else if (!Input.GetKey(KeyCode.S) && !Input.GetKey(KeyCode.Z) && !Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.Q))
            {
                gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0f, 0f);
                if (Right) //Si le personnage regardait vers la droite
                {
                    m_Animator.Play("SciIdleRight"); //Animation
                }
                if (Left) //Si le personnage regardait vers la gauche
                {
                    m_Animator.Play("SciIdleLeft"); //Animation
                }
                if (Back) //Si le personnage regardait vers le haut
                {
                    m_Animator.Play("SciIdleBack"); //Animation
                }
                if(Face) //Si le personnage regardait vers le bas
                {
                    m_Animator.Play("SciIdleFace"); //Animation
                }
            }
        }
        else //Si le joueur a perdu le personnage ne bouge plus
        {
            // Zeroed every frame while lost, so pushes from collisions are cancelled too.
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0f, 0f);
        }
    }
}
