/*
 * Lets a character pass a door by telling the physics engine to ignore collisions between that
 * character's collider and this door's BoxCollider2D. Who may pass is chosen by the current sprite
 * name, which Interrupteur swaps when its button is pressed. Science door sprites pass
 * J2Scientifique, Ame door sprites pass J1Ame, and the large door passes J1Ame only while its
 * sprite is an open one. On exit the ignore is undone so the door blocks again. The exit check
 * also accepts the closed large-door sprites, so a door that closes while J1Ame stands in it still
 * gets its collision restored.
 */
using UnityEngine;

public class Porte : MonoBehaviour
{
    SpriteRenderer spriteRenderer;
    public bool WhoCanGo;

    void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Fetching the renderer again here means the entry check does not depend on Start having
        // already filled the field.
        spriteRenderer = GetComponent<SpriteRenderer>();
        if (spriteRenderer.sprite.name == "PorteSci" || spriteRenderer.sprite.name == "PorteSciV") //Pour les personnages du côté scientifique
        {
            if (coll.gameObject.name == "J2Scientifique") //Manette 2 du scientifique
            {
                Physics2D.IgnoreCollision(coll.gameObject.GetComponent<Collider2D>(), GetComponent<BoxCollider2D>());
            }
        }
        else if (spriteRenderer.sprite.name == "PorteAme" || spriteRenderer.sprite.name == "PorteAmeV") //Pour les personnages du côté ame
        {
            if (coll.gameObject.name == "J1Ame") //Manette 1 d'Ame
            {
                Physics2D.IgnoreCollision(coll.gameObject.GetComponent<Collider2D>(), GetComponent<BoxCollider2D>());
            }
        } 
        else if (spriteRenderer.sprite.name == "GrossePorteO" || spriteRenderer.sprite.name == "GrossePorteVO" )
        {
            if (coll.gameObject.name == "J1Ame")
            {
                Physics2D.IgnoreCollision(coll.gameObject.GetComponent<Collider2D>(), GetComponent<BoxCollider2D>()); 
            }
        }
        else //Bloque tout le monde
        { 
            // Any other sprite, such as a closed large door, leaves the collision in place for
            // every character.
            Debug.Log("vous ne passerez pas"); 
        }
    }

    private void OnTriggerExit2D(Collider2D coll)
    {
        if (spriteRenderer.sprite.name == "PorteSci" || spriteRenderer.sprite.name == "PorteSciV") //Pour les personnages du côté scientifique
        {
            if (coll.gameObject.name == "J2Scientifique") //Manette 2 du scientifique
            {
                Physics2D.IgnoreCollision(coll.gameObject.GetComponent<Collider2D>(), GetComponent<BoxCollider2D>(), false);
            }
        }
        else if (spriteRenderer.sprite.name == "PorteAme" || spriteRenderer.sprite.name == "PorteAmeV") //Pour les personnages du côté ame
        {
            if (coll.gameObject.name == "J1Ame") //Manette 1 d'Ame
            {
                Physics2D.IgnoreCollision(coll.gameObject.GetComponent<Collider2D>(), GetComponent<BoxCollider2D>(), false);
            }
        }
        else if (spriteRenderer.sprite.name == "GrossePorteO" || spriteRenderer.sprite.name == "GrossePorteVO" || spriteRenderer.sprite.name == "GrossePorte" || spriteRenderer.sprite.name == "GrossePorteV") //Grande porte, ouverte ou refermée
        {
            if (coll.gameObject.name == "J1Ame")
            {
                Physics2D.IgnoreCollision(coll.gameObject.GetComponent<Collider2D>(), GetComponent<BoxCollider2D>(), false);
            }
        }
    }
}
