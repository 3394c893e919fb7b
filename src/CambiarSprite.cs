/*
 * Animates the player's sprite each frame from five sprite sets loaded from Resources in Start.
 * Update picks a set from the horizontal input and the vertical motion. With no input it shows a
 * single idle frame for grounded, rising or falling. With input it steps through the walking,
 * rising or falling cycle at most once every tcambioSprite seconds. The three cycle methods share
 * one frame index and the timer, and each one resets the timer after it shows a frame.
 */
using System.Collections.Generic;
using UnityEngine;

public class CambiarSprite : MonoBehaviour
{
    //Sprites
    private Sprite[] spritesMov; 
    private Sprite[] spritesSub;
    private Sprite[] spritesBaj;
    private Sprite[] idle;
    private Sprite[] extra;
    private CharacterController controller;
    private int spriteVersion;
    private SpriteRenderer spriteR;
    private Rigidbody rigidBody;

    //Tiempo
    public float timer;
    public float tcambioSprite;
    public float velocidad;

    //Array animaciones
    [SerializeField] private List<AnimatorControllerParameter> animaciones;

    // Start is called before the first frame update
    void Start()
    {
        // Overwrites any value set in the Inspector, so frames advance at most every 0.2 seconds.
        tcambioSprite = 0.2f;
        controller = GetComponent<CharacterController>();  
        spriteR = this.gameObject.GetComponent<SpriteRenderer>();
        // The idle branch indexes idle[0..2] and extra[1..2], so these folders need at least three
        // sprites each.
        spritesMov = Resources.LoadAll<Sprite>("Sprite/Movimiento");
        spritesSub = Resources.LoadAll<Sprite>("Sprite/Subida");
        spritesBaj = Resources.LoadAll<Sprite>("Sprite/Bajando");
        idle = Resources.LoadAll<Sprite>("Sprite/Idle");
        extra = Resources.LoadAll<Sprite>("Sprite/Extras");
        rigidBody = GetComponent<Rigidbody>();   
    }

    // Update is called once per frame
    void Update()
    {
        //Movimiento Pj horizontal
        timer += Time.deltaTime;
        velocidad = rigidBody.velocity.y;
        //Idle Pj 
        if(Input.GetAxis(Config.controlHorizontal) == 0){
             // The timeScale check keeps the grounded idle sprite from being set while the game is
             // paused.
             if(controller.isGrounded && Time.timeScale != 0){
                 // Leaves the sprites set by respawnSprite and muerteSprite in place instead of
                 // replacing them with idle.
                 if( (spriteR.sprite != extra[2]) && (spriteR.sprite != extra[1]) ){
                   spriteR.sprite = idle[0];
                 }
             }else if (rigidBody.velocity.y > 0){
                spriteR.sprite = idle[1];
             }else if (rigidBody.velocity.y < 0){
                spriteR.sprite = idle[2];
             }
           
        }
       
        if(Input.GetAxis(Config.controlHorizontal) != 0 && timer >= tcambioSprite){
                if(controller.isGrounded){
                    Movimiento();
                }else{
                    // In the air with a vertical speed of exactly zero, neither cycle runs and the
                    // last frame stays.
                    if (!controller.isGrounded &&(rigidBody.velocity.y > 0)){
                    Up();
                    }if(!controller.isGrounded && (rigidBody.velocity.y < 0)){
                    Down();
                    }
                }
        }   
    }

    private void Movimiento(){
        // spriteVersion is shared by all three cycles, so it wraps against the current array: with
        // 4 walking sprites it shows 0, 1, 2, 3, then resets from 4 to 0, and an index left over
        // from a longer cycle restarts at 0.
        if(spriteVersion > spritesMov.Length - 1){
            spriteVersion = 0;
        }
        spriteR.sprite = spritesMov[spriteVersion];
        spriteVersion += 1;
        timer = 0f;

        // Input to the right sets flipX true and input to the left sets it false; Update only
        // calls this with nonzero input.
        if(Input.GetAxis(Config.controlHorizontal) > 0){
            spriteR.flipX = true;
        }
        if(Input.GetAxis(Config.controlHorizontal) < 0){
             spriteR.flipX = false;
        }    
    }

    private void Up(){
        if(spriteVersion > spritesSub.Length - 1){
            spriteVersion = 0;
        }
        spriteR.sprite = spritesSub[spriteVersion];
        spriteVersion += 1;
        timer = 0f;

        if(Input.GetAxis(Config.controlHorizontal) > 0){
            spriteR.flipX = true;
        }
        if(Input.GetAxis(Config.controlHorizontal) < 0){
             spriteR.flipX = false;
        }    
    }

    private void Down(){
        if(spriteVersion > spritesBaj.Length - 1){
            spriteVersion = 0;
        }
        spriteR.sprite = spritesBaj[spriteVersion];
        spriteVersion += 1;
        timer = 0f;
        if(Input.GetAxis(Config.controlHorizontal) > 0){
            spriteR.flipX = true;
        }
        if(Input.GetAxis(Config.controlHorizontal) < 0){
             spriteR.flipX = false;
        }    
    }

    /// <summary>
    /// The grounded idle branch in Update does not overwrite this sprite.
    /// </summary>
    private void respawnSprite(){
        spriteR.sprite = extra[1];
    }

    private void muerteSprite(){
        spriteR.sprite = extra[2];
    }
}
