using UnityEngine;

public class MovimientoBandera : MonoBehaviour {

    //Variables
    public float timer;                                 //Contador
    Sprite[] sprites;                                   //Variable que devuelve array de sprites
    int spriteVersion=0;                                //Variable int que devuelve el valor actual del sprite
    SpriteRenderer spriteR;                             //Variable que almacena los Sprites de la imagen
    public float tcambioSprite;                         //Tipo de tiempo de cambio
    
    void Start()
    {
        // Overwrites the inspector value, so frames always change every 0.2 s.
        tcambioSprite = 0.2f;
        sprites = Resources.LoadAll<Sprite>("Sprite/Bandera");      //Cargar lista de sprites de la pata "Resources"
        spriteR = gameObject.GetComponent<SpriteRenderer>();        //Almancenar Sprites del GameObject
    }

    void Update()
    {
        timer += Time.deltaTime;                        //Contador para el paso de Frames

        // The wrap runs before indexing; an empty sprite folder makes sprites[0] throw.
        if (spriteVersion > sprites.Length - 1) {       //Si termino la lista de sprites derivar al inicio de la misma
            spriteVersion = 0;
        }

        if (timer >= tcambioSprite)                     //Cuando este tiempo termina...
        {
            // Sprites come in LoadAll's order, one per 0.2 s; leftover time is dropped when timer
            // is reset.
            spriteR.sprite = sprites[spriteVersion];    //Cambiar la imagen por la siguiente
            spriteVersion++;                            //Pasar a la siguiente lista de imagenes

            timer = 0;                                  //Reiniciar contandor
        }
            
    }
}
