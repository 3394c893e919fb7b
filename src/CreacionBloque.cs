using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attached to each grid cell. It replaces whatever occupies the cell with the block currently
/// chosen in the creation menu.
/// </summary>
public class CreacionBloque : MonoBehaviour
{
    private GameObject objetoACrear;
    private GameObject padre;

    private List<Transform> objetos;
    private List<bool> listaObjetosGirar;

    private GameObject menuGirar;
    private GameObject canvas;

    private void Awake()
    {
        objetos = GameObject.Find("Scripter").GetComponent<ListaObjetos>().getObjetos();
        padre = GameObject.Find("Lvl");
        canvas = GameObject.Find("MenuCreacion");
        listaObjetosGirar= GameObject.Find("Scripter").GetComponent<ListaObjetos>().getlistaObjetosGirar();
        menuGirar = GameObject.Find("MenuCreacion").GetComponent<ListaBotonesCreacion>().getMenuGirar();
    }

    public void cambiarBloque(int numero)
    {
        // The argument is always replaced by the menu's current selection, so callers cannot
        // choose the block.
        numero = canvas.GetComponent<ListaBotonesCreacion>().getNbloque();
        Collider[] objetoEncontrado = Physics.OverlapSphere(transform.localPosition, .3f);
        // The cell is left as it is when any collider found belongs to the player.
        if ( System.Array.Exists(objetoEncontrado, col => col.gameObject.tag==Config.tagPlayer))
        {
            return;
        }

        if (objetoEncontrado.Length > 0)
        {
            foreach (var col in objetoEncontrado)
            {
                Destroy(col.transform.gameObject);
            }
        }

        // Clears this cell's own previous instance even if the overlap check did not find it.
        Destroy(objetoACrear);

        // -1 means erase only: the cell is cleared and nothing new is created.
        if(numero != -1)
        {
            if (numero < 0) {
                numero = 0;
            }
            
            // The spawn point is unique, so every existing one is removed before a new one is
            // placed.
            if(objetos[numero].gameObject.tag == Config.tagRespawn)
            {
                GameObject[] posibleSpawn = GameObject.FindGameObjectsWithTag(Config.tagRespawn);
                foreach (var spawn in posibleSpawn)
                {
                    Destroy(spawn.gameObject);
                }
            }

            //Creacion
            objetoACrear = Instantiate(objetos[numero].gameObject, transform.localPosition, transform.rotation);
            //Añadimos como hijo a lvl para que genere todo en torno a el
            objetoACrear.transform.SetParent(padre.transform);
            //deshabilitamos temporalmente el script del objeto para que no aparezca asi donde lo creamos
            if (objetoACrear.GetComponent<MonoBehaviour>())
            {
                objetoACrear.GetComponent<MonoBehaviour>().enabled = false;
            }

            // Indexed in step with the object list; the rotate menu is shown only for blocks
            // marked as rotatable.
            if (listaObjetosGirar[numero])
            {
                menuGirar.SetActive(true);
            }else
            {
                menuGirar.SetActive(false);
            }

            canvas.GetComponent<ListaBotonesCreacion>().SetObjetoCreado(objetoACrear);
        }

        //hacemos esta linea para si se da el caso de que se le quede seleccionado algun boton por hacer click, se deseleccione
        UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
    }


}
