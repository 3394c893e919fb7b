/*
 * Runs a start countdown. Awake sets the time scale to 1 and disables the player's
 * CharacterController and the Limite object's SubirLimite. Update then shows Ready, Steady and Go
 * in half-second steps, enables both again at Go, and clears the text after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class EsperaInicio : MonoBehaviour
{
    private float contador;
    public Text textoEspera;
    private float diferencia;
    void Awake(){
        print(gameObject.name);

        Time.timeScale = 1.0f;


        GameObject.Find("PlayerSprite").GetComponent<CharacterController>().enabled = false;
        //Desactivar el subir limite
        if(GameObject.Find("Limite")){
            GameObject.Find("Limite").GetComponent<SubirLimite>().enabled = false;
        }
        diferencia = 0.5f;
        
    }
    // Update is called once per frame
    void Update()
    {
        contador += Time.deltaTime;
        // With diferencia at 0.5, Ready shows from 0.5 to 1 s, Steady from 1 to 1.5 s, and Go from
        // 1.5 to 2 s.
        if(contador >= diferencia && (contador < 2 * diferencia)){
            textoEspera.text = "Ready!";
        }
        if(contador >= 2 * diferencia && (contador < 3 * diferencia)){
           textoEspera.text = "Steady!";
        }
        if(contador >= 3 * diferencia && (contador < 4 * diferencia)){
            // Runs on every frame of the Go window, not only once.
            GameObject.Find("PlayerSprite").GetComponent<CharacterController>().enabled = true;
            //Activar el subir limite
            if(GameObject.Find("Limite")){
                GameObject.Find("Limite").GetComponent<SubirLimite>().enabled = true;
            }
            textoEspera.text = "Go!";
        }
        if(contador >= 4 * diferencia){
            textoEspera.text = string.Empty;
        }
    }
}
