/*
 * A component whose Update runs every frame but does nothing.
 */
using UnityEngine;

public class AnimacionesSimples : MonoBehaviour {

    private void Update()
    {
        
    }
}
