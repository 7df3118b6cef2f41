using System;
using UnityEngine;


/// <summary>
/// Floor button that flips every door in PortesAInverser each time a player steps onto it.
/// </summary>
public class Interrupteur : MonoBehaviour
{ 
    //Bouton
    public bool ButtonActivation;
    private bool ButtonReset;
    public bool isGrossePorte;

    //Porte
    public GameObject[] PortesAInverser; //Liste des portes concernées
    public Sprite[] portes; //Ordre : [0] Sci  [1] Sci inversé  [2] Ame  [3] Ame inversé 
                            //          [4] Grande Porte Sci fermé   [5] Grande Porte Sci ouvert   [6] Grande Porte Ame fermé   [7] Grande Porte Ame ouvert

    //Son
    public AudioClip[] SfxSwitch;
    AudioSource sfx_source;
    int sfx_index;
    public AudioClip[] SfxDoor;

    //Activation des portes
    public SpriteRenderer spriteRenderer;
    public Sprite spriteOff;
    public Sprite spriteOn;


    void Awake()
    {   
        ButtonActivation = false;
        ButtonReset = false;

        // The AudioSource and SpriteRenderer must sit on the same object as this script. The
        // public spriteRenderer is overwritten here.
        sfx_source = GetComponent<AudioSource>();

        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    private void OnTriggerEnter2D(Collider2D coll) //Détecte quand un personnage rentre dans la zone du bouton
    {
        if (coll.gameObject.name == "J1Ame" || coll.gameObject.name == "J2Scientifique") //Test de la collision
        {
            // One entry counts once. The flag clears only on exit, so the zone must be left before
            // the next press.
            if (!ButtonReset) //Le player peut activer plusieurs fois le bouton
            {
                ButtonReset = true;
                // Both branches invert the doors, and only the button sprite differs, so the doors
                // flip on every press.
                ButtonActivation = !ButtonActivation; //Inverse l'état du bouton

                if (ButtonActivation) //Le bouton est actif
                {
                    spriteRenderer.sprite = spriteOn; //Sprite lumineux
                    InvertDoors(PortesAInverser); //Inverse les portes
                }
                else
                {
                    spriteRenderer.sprite = spriteOff; //Sprite inactif
                    InvertDoors(PortesAInverser); //Inverse aussi les portes
                }
            }
        }
    }

    private void OnTriggerExit2D(Collider2D coll) //Détecte quand un personnage sort de la zone du bouton
    {
        if (coll.gameObject.name == "J1Ame" || coll.gameObject.name == "J2Scientifique"){ //Test de la sortie
            if (ButtonReset)
            {
                ButtonReset = false;
            }
        }
    }

    /// <summary>
    /// A door's next sprite is picked by the name of its current sprite. Porte reads the same names
    /// to decide who may pass. A door whose name matches none of them is left unchanged.
    /// </summary>
    private void InvertDoors(GameObject[] PortesAInverser) //Inverse toutes les portes de la liste à l'état du bouton
    {

        SpriteRenderer sprite_door;

        if (!isGrossePorte)
        {
            // The int overload excludes the upper bound, so the index is in [0, SfxSwitch.Length).
            // SfxSwitch needs at least one clip.
            sfx_index = UnityEngine.Random.Range(0, SfxSwitch.Length);
            sfx_source.clip = SfxSwitch[sfx_index];
            sfx_source.Play();

            for (int i = 0; i < PortesAInverser.Length; i++)
            {
                sprite_door = PortesAInverser[i].GetComponent<SpriteRenderer>();
                if (sprite_door.sprite.name == "PorteSci") //Teste l'état courant de la porte
                {
                    sprite_door.sprite = portes[0]; //Sprite normal Sci
                }
                else if (sprite_door.sprite.name == "PorteSciV")
                {
                    sprite_door.sprite = portes[1]; //Sprite invisible Sci
                }
                else if (sprite_door.sprite.name == "PorteAme")
                {
                    sprite_door.sprite = portes[2]; //Sprite normal Ame
                }
                else if (sprite_door.sprite.name == "PorteAmeV")
                {
                    sprite_door.sprite = portes[3]; //Sprite invisible Ame
                }
            }
        } else
        {
            // A closed big door ("GrossePorte"/"GrossePorteV") gets its open sprite [5]/[7] and
            // SfxDoor[0]. An open one goes back with SfxDoor[1], so SfxDoor needs two clips. Each
            // match restarts the same source, so with several doors only the last clip is heard.
            for (int i = 0; i < PortesAInverser.Length; i++)
            {
                sprite_door = PortesAInverser[i].GetComponent<SpriteRenderer>();
                if (sprite_door.sprite.name == "GrossePorte") //Teste l'état courant de la porte
                {
                    sprite_door.sprite = portes[5]; //Sprite ouvert sci
                    sfx_source.clip = SfxDoor[0];
                    sfx_source.Play();
                }
                else if (sprite_door.sprite.name == "GrossePorteO")
                {
                    sprite_door.sprite = portes[4]; //Sprite fermé sci
                    sfx_source.clip = SfxDoor[1];
                    sfx_source.Play();
                }
                else if (sprite_door.sprite.name == "GrossePorteV")
                {
                    sprite_door.sprite = portes[7]; //Sprite ouvert Ame
                    sfx_source.clip = SfxDoor[0];
                    sfx_source.Play();
                }
                else if (sprite_door.sprite.name == "GrossePorteVO")
                {
                    sprite_door.sprite = portes[6]; //Sprite fermé Ame
                    sfx_source.clip = SfxDoor[1];
                    sfx_source.Play();
                }
            }
        }
       
    }
}
