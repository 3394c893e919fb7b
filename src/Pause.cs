/*
 * Toggles a pause menu on Escape or through pausar, and stops time with timeScale 0 while the menu
 * is shown. It toggles an options panel separately without changing time.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    public GameObject menu;
    public GameObject opciones;

    void Start(){
        
    }
    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape)){
            pausar();
        }
    }

    public void pausar(){
         if(!menu.activeSelf){
            menu.SetActive(true);
            Time.timeScale = 0;
        }else{
            menu.SetActive(false);
            Time.timeScale = 1;
        }
    }

    public void opcionesSonido(){
        if(!opciones.activeSelf){
            opciones.SetActive(true);
        }else{
            opciones.SetActive(false);
        }
    }
}
