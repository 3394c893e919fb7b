/*
 * Plays the jump clip once, at the source's own volume, when the jump button is pressed on a frame
 * where the CharacterController reports it is grounded.
 */
using UnityEngine;

public class SonidoPlayer : MonoBehaviour {

    public AudioSource source;
    public AudioClip jump;
    public AudioClip win;
    private CharacterController controller;

    void Start () {
        source = GetComponent<AudioSource>();
        controller = GetComponent<CharacterController>();
	}
	void Update () {
        
        if (Input.GetButtonDown(Config.controlSalto) && controller.isGrounded)
        {
            source.PlayOneShot(jump, source.volume);
        }
        

    }
   
}
