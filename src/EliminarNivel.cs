/*
 * Declares a MonoBehaviour whose Update is empty, so it does nothing.
 */
using UnityEngine;

public class EliminarNivel : MonoBehaviour
{
    void Update()
    {
        
    }
}
