using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//Crea botones a partir de los bloques en la lista de objetos ListaObjetos
public class ListaBotonesCreacion : MonoBehaviour
{
    private GameObject scripter; //objeto scripter para cargar lista de objetos
    [SerializeField]
    private Transform boton; //botón a clonar
    [SerializeField]
    private Transform padre; //lugar donde se clonan los botones
    [SerializeField]
    private GameObject menuGirar; //boton de girar, siguiendo el patron clonar se deberia clonar este menu
    private GameObject botonClonado; //objeto en el cual se guardarà el clon

    //lista de lo necesario para crear la lista de objetos
    private List<Transform> lista;
    private List<Sprite> listaImagenes;
    private List<bool> listaGirar;


    //bloque seleccionado
    public int NBloque;
    private GameObject objetoCreado;

    void Start()
    {
        //consigue la lista desde el objeto scripter
        scripter = GameObject.Find("Scripter");
        lista = scripter.GetComponent<ListaObjetos>().getObjetos();
        listaImagenes = scripter.GetComponent<ListaObjetos>().getImagenesObjetos();

        listaGirar = scripter.GetComponent<ListaObjetos>().getlistaObjetosGirar();

        //por cada objeto en la lista clona el boton y le añade los datos necesarios para funcionar, solo hace esto siguiendo la regla "**__0_bloque"
        for (int i = 0; i < lista.Count; i++)
        {

            // An exception for one entry, such as an index past the end of the image or rotation
            // lists, is caught so that entry gets no button but the loop still handles the rest.
            try
            {
                // Only names like "3_Bloque" become buttons: the part before the first underscore
                // must parse as an int (the block number), and the part after it is the label used
                // when there is no sprite.
                string[] valores = lista[i].name.Split('_');
                int n;
                if (valores.Length > 1 && int.TryParse(valores[0], out n))
                {
                    botonClonado = Instantiate(boton.gameObject, padre); //clona el boton
                    //señala el nombre del boton y el nº del bloque
                    if(listaImagenes[i] != null)
                    {
                        botonClonado.GetComponentInChildren<Text>().text = "";
                        // The image list is read by list position i.
                        botonClonado.transform.GetChild(0).transform.GetComponent<Image>().sprite = listaImagenes[i];
                        botonClonado.transform.GetChild(0).transform.GetComponent<Image>().preserveAspect = true;
                    }
                    else
                    {
                        botonClonado.GetComponentInChildren<Text>().text = valores[1];
                        botonClonado.transform.GetChild(0).transform.GetComponent<Image>().enabled = false;

                    }

                    botonClonado.name = valores[0];

                    botonClonado.GetComponent<SeleccionBotones>().setNBloque(n);
                    // The rotation flag is read by the parsed block number n, not by i, so
                    // listaGirar must hold an entry for every number used in the names.
                    botonClonado.GetComponent<SeleccionBotones>().SetPuedeGirar(listaGirar[n]);
                }
            }
            catch (System.Exception)
            {
            }

            // Greys the first child of padre, which SeleccionBotones reads as the selected state.
            // It runs on every pass of the loop.
            padre.GetChild(0).GetComponent<Image>().color = Color.grey;
            padre.GetChild(0).GetChild(0).GetComponent<Image>().color = Color.grey;

        }

    }

    public void setNbloque(int nBloque)
    {
        NBloque = nBloque;
    }
    public int getNbloque()
    {
        return NBloque;
    }

    public GameObject getMenuGirar()
    {
        return menuGirar;
    }

    public void SetObjetoCreado(GameObject objetoCreado)
    {
        this.objetoCreado = objetoCreado;
    }

    /// <summary>
    /// Turns the last placed object 90 degrees around z. It does nothing when none is set, as after
    /// a new block is picked.
    /// </summary>
    public void Girar()
    {
        if(objetoCreado != null)
            objetoCreado.GetComponent<Transform>().Rotate(0, 0, 90);
    }

}
