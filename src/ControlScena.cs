/*
 * Loads scenes by name from a UI call or from static code. The name "Salir" quits the application,
 * and a name that cannot be loaded is ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ControlScena : MonoBehaviour {
    
    //Cambiar de Scena
    public void CambiarScena(string scena)
    {  
        if (scena.Equals("Salir"))
            Application.Quit();

        else if (Application.CanStreamedLevelBeLoaded(scena))
            SceneManager.LoadScene(scena);
    }

    public static void CambiarScene(string scena)
    {
        if (scena.Equals("Salir"))
            Application.Quit();

        else if (Application.CanStreamedLevelBeLoaded(scena))
            SceneManager.LoadScene(scena);
    }

    /// <summary>
    /// Quits with no scene check; in the Unity Editor Application.Quit has no effect.
    /// </summary>
    public void CerrarJuego()
    {
        Application.Quit();
    }

}
