/*
 * Opens and closes the options panel. On enable it records the current music, effect and language
 * values, and it hides whichever of two scene objects is active, then shows it again on disable.
 * comprobacion compares the current values with the recorded ones: if anything changed it shows
 * the confirmation object, otherwise it closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class VisibilidadOpciones : MonoBehaviour {

    [SerializeField] private GameObject opciones;
    [SerializeField] private GameObject confirmacion;
    [SerializeField] private Scrollbar ScrollbarMusica;
    [SerializeField] private Scrollbar ScrollbarEfecto;
    [SerializeField] private Toggle botones;
    [SerializeField] private Dropdown listaIdiomas;
    float iniMusica;
    float iniEfecto;
    int iniIdioma;
    [SerializeField] private GameObject raycastLocalizacion;
    [SerializeField] private GameObject rejilla;
    GameObject lastObjectActivate;

	// Use this for initialization
	void Start () {

	}

    private void OnEnable()
    {
        iniMusica = ScrollbarMusica.value;
        iniEfecto = ScrollbarEfecto.value;
        iniIdioma = listaIdiomas.value;

        if(raycastLocalizacion != null)
        {
            // Only one object is hidden and remembered. raycastLocalizacion comes first, and
            // rejilla is checked only when raycastLocalizacion is set but inactive.
            if (raycastLocalizacion.activeSelf)
            {
                raycastLocalizacion.SetActive(false);
                lastObjectActivate = raycastLocalizacion;
            }
                
            else if (rejilla.activeSelf)
            {
                rejilla.SetActive(false);
                lastObjectActivate = rejilla;
            }
               
        }
    }

    private void OnDisable()
    {
        // Clearing the reference stops a later disable from turning the same object on again.
        if (lastObjectActivate != null)
            lastObjectActivate.SetActive(true);
        lastObjectActivate = null;

    }


    //Comprobador de la posible activacion del Aviso de Guardado
    public void comprobacion()
    {
        if (iniMusica !=ScrollbarMusica.value || iniEfecto != ScrollbarEfecto.value || iniIdioma!= listaIdiomas.value)
        {
            print("dd");
            confirmacion.SetActive(true);
        }
        else
        {
            print("33");
            opciones.SetActive(false);
        }
    }


}
