using System.Collections.Generic;
using UnityEngine;
//logger para listar los objetos que hay disponibles para usar en el juego

public class ListaObjetos : MonoBehaviour
{

    /// <summary>
    /// Index i of objetos pairs with index i of imagenesObjetos. listaObjetosGirar is indexed by
    /// the block number taken from each name.
    /// </summary>
    [SerializeField]
    private List<Transform> objetos; //lista de objetos

    //añadir las imagenes a la lista para que ListaBotonesCreacion las pueda coger y printar
    [SerializeField]
    private List<Sprite> imagenesObjetos; 

    [SerializeField]
    private List<bool> listaObjetosGirar;

    /// <summary>
    /// The getters return the serialized lists themselves, so callers that change them change this
    /// component's data.
    /// </summary>
    public List<Transform> getObjetos()
    {
        return objetos;
    }

    public List<Sprite> getImagenesObjetos()
    {
        return imagenesObjetos;
    }

    public List<bool> getlistaObjetosGirar() {
        return listaObjetosGirar;
    }
}
