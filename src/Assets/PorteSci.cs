using UnityEngine;

public class PorteSci : MonoBehaviour
{
    public GameObject J2Sci;
    public SpriteRenderer spriteRenderer;
    private void OnTriggerEnter2D(Collider2D coll)
    {
        // Only the exact "PorteSci" sprite lets the player through. The spriteRenderer must be set
        // in the inspector, and the collision stays ignored afterwards.
        if (spriteRenderer.sprite.name == "PorteSci") // Si la porte est sous forme sci
        {
            if(coll.gameObject.name == "J2Scientifique") //Test du joueur sci
            {
                Physics2D.IgnoreCollision(J2Sci.GetComponent<Collider2D>(), GetComponent<BoxCollider2D>());
            }
        }
    }
}
