/*
 * Handles a click on a block-selection button. The click toggles the button between selected
 * (grey) and unselected (white). It tells the ListaBotonesCreacion five parents up which block is
 * chosen, or -1 for none. It shows the rotate menu only for blocks that can turn. setNBloque and
 * SetPuedeGirar must be called before any click.
 */
using UnityEngine;
using UnityEngine.UI;


//cambia el nº del boton en el script que lo necesite
public class SeleccionBotones : MonoBehaviour
{
    private int nBloque;

    private bool puedeGirar;

    private GameObject menuGirar;

    public void setNBloque(int n)
    {
        nBloque = n;
    }

    public void cambiarNBloque()
    {
        menuGirar = transform.parent.parent.parent.parent.parent.GetComponent<ListaBotonesCreacion>().getMenuGirar();

        // The button's color holds the selection state, so any other color makes the click do
        // nothing.
        if (GetComponent<Image>().color == Color.white)
        {
            transform.parent.parent.parent.parent.parent.GetComponent<ListaBotonesCreacion>().setNbloque(nBloque);
            // Clearing the created object stops Girar from rotating a piece placed with the
            // previous block.
            transform.parent.parent.parent.parent.parent.GetComponent<ListaBotonesCreacion>().SetObjetoCreado(null);
            // Every sibling is reset to white first, so only this button ends grey.
            foreach (Transform boton in transform.parent)
            {
                boton.GetComponent<Image>().color = Color.white;
                boton.transform.GetChild(0).GetComponent<Image>().color = Color.white;
            }
            GetComponent<Image>().color = Color.grey;
            transform.GetChild(0).GetComponent<Image>().color = Color.grey;
            if (puedeGirar)
            {
                menuGirar.SetActive(true);
            }
            else if (!puedeGirar)
            {
                menuGirar.SetActive(false);
            }

        }
        else if (GetComponent<Image>().color == Color.grey)
        {
            GetComponent<Image>().color = Color.white;
            transform.GetChild(0).GetComponent<Image>().color = Color.white;
            transform.parent.parent.parent.parent.parent.GetComponent<ListaBotonesCreacion>().setNbloque(-1);
            menuGirar.SetActive(false);
        }
    }

    public void SetPuedeGirar(bool puedeGirar)
    {
        this.puedeGirar = puedeGirar;
    }

}
