/*
 * Opens or closes one menu panel and closes the save, selector, export and level-list submenus
 * around it, so at most the chosen panel stays open.
 */
using UnityEngine;

//aqui solo hay un metodo que hace que se puedan mostrarse o no los botones en funcion de lo que hayss seleccionado
public class VisionBotones : MonoBehaviour
{

    [SerializeField]
    private GameObject save;
    [SerializeField]
    private GameObject exportar;
    [SerializeField]
    private GameObject botones;
    [SerializeField]
    private GameObject selecctor;
    [SerializeField]
    private GameObject listaLvls;

    private GameObject boton;

    public void cambiarVisibilidad(GameObject boton)
    {
        this.boton = boton;
        if (boton != null)
        {
            if (boton.activeSelf)
            {
                boton.SetActive(false);
                borrarSubMenus();
            }
            else
            {
                // Closing submenus before activating keeps boton open even when it is itself one
                // of those submenus.
                borrarSubMenus();

                boton.SetActive(true);
            }
        }
        else
        {

            // A null argument just closes every submenu.
            borrarSubMenus();

        }
    }

    private void borrarSubMenus()
    {
        if (save)
        {
            save.SetActive(false);
        }
        if (selecctor)
        {
            selecctor.SetActive(false);
        }
        if (exportar)
        {
            exportar.SetActive(false);
        }
        if (listaLvls)
        {
            listaLvls.SetActive(false);
        }

        // Because boton is stored before either branch runs, toggling the selector panel, open or
        // closed, also hides botones; the match is by name.
        if (botones && boton && selecctor && boton.name == selecctor.name)
        {
            botones.SetActive(false);
        }
    }
}
