/*
 * Lets J1Ame through by ignoring collisions between the J1Ame field's collider and this
 * BoxCollider2D. Nothing in this class turns collisions back on.
 */
using UnityEngine;

public class PorteAme : MonoBehaviour
{
    public GameObject J1Ame;
    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.name == "J1Ame") //Test du joueur âme
        {
            Physics2D.IgnoreCollision(J1Ame.GetComponent<Collider2D>(), GetComponent<BoxCollider2D>());
            Debug.Log("You pass!");
        }
    }
}
