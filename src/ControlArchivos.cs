/*
 * Static fields shared by every instance hold options data: Awake sets a folder under streaming
 * assets and a file name, and a static list holds DatosOpciones entries.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class ControlArchivos : MonoBehaviour {


    public static DatosOpciones datos;
    public static FileStream file;
    public static string ruta;
    public static string archivo;

    void Awake()
    {
        ruta = Application.streamingAssetsPath + "/Samque/Options";
        archivo = "Opciones.smq";
    }
    public static List<DatosOpciones> savedOption = new List<DatosOpciones>();                          //Lista de Datos


}
