using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using SFB;

/// <summary>
/// Saves, loads, lists, deletes, imports and exports levels. A level file holds one
/// "block,x,y,rotZ;" row per child of Lvl.
/// </summary>
public class GestionDatos : MonoBehaviour
{
    GameObject scripter;

    public GameObject lvl;

    private string[] archivosFisicos;

    [Header("GuardarDatos")]
    [SerializeField] private InputField inputGuardar;
    private bool compGuardar;

    [Header("CargarDatos/BorrarDatos")]
    private int NBloque;
    private GameObject objetoACrear;
    private List<Transform> listaObjetos;
    private string nombreArchivo;

    [Header("ExportarDatos")]
    [SerializeField] private InputField inputExportar;

    [Header("ListaLvls")]
    [SerializeField] private Transform prefabsLista;
    [SerializeField] private Transform bigLista;
    [SerializeField] private Transform lista;

    private List<string> auxListOptions = new List<string>();
    private bool cargaDatos = true;
    
    // GestionDatos cumple la funcionalidad de guardar y cargar los datos del mapa
    // esta formado por un archivo de texto donde estan todos los componentes y su posicion y rotacion

    private void Awake()
    {
        listaObjetos = GameObject.Find("Scripter").GetComponent<ListaObjetos>().getObjetos();
        lvl = GameObject.Find("Lvl");

        scripter = GameObject.Find("Scripter");
    }

    private void LateUpdate()
    {
        if (Input.GetKeyDown(KeyCode.F12) && Application.platform == RuntimePlatform.WindowsEditor)
        {
            CrearArchivoTemporal();
        }
    }

    // MENU GENERAR NIVEL

    public void Guardar()
    {
        // Comprobacion clears this flag when any validation fails, so it is reset before every
        // save.
        compGuardar = true;
        Comprobacion();
        if (compGuardar)
        {

            if (!Directory.Exists(Config.rutaLevels))
            {
                Directory.CreateDirectory(Config.rutaLevels);
            }

            EscribirArchivo(Config.rutaLevels,inputGuardar.text);
            HacerAvisos.avisar(scripter.GetComponent<Traduccion>().DarTraduccion("cre2"));
        }
    }

    private void Comprobacion()
    {
        if (ComprobacionSimbolos(inputGuardar.text))
        {
            compGuardar = false;
            HacerAvisos.avisar(scripter.GetComponent<Traduccion>().DarTraduccion("err1"));
        } else if(inputGuardar.text.Length== 0)
        {
            compGuardar = false;
            HacerAvisos.avisar(scripter.GetComponent<Traduccion>().DarTraduccion("err2"));
        }else if(GameObject.FindGameObjectsWithTag("Finish").Length < 1 || GameObject.FindGameObjectsWithTag("Finish").Length > 2)
        {
            compGuardar = false;
            HacerAvisos.avisar(scripter.GetComponent<Traduccion>().DarTraduccion("err3"));
        }else if(GameObject.FindGameObjectsWithTag("Finish").Length == 0 || GameObject.FindGameObjectsWithTag(Config.tagRespawn).Length == 0)
        {
            compGuardar = false;
            HacerAvisos.avisar(scripter.GetComponent<Traduccion>().DarTraduccion("err4"));
        }
    }

    private bool ComprobacionSimbolos(string texto)
    {
        // These characters are rejected because ';' and ',' separate rows and fields, '.' breaks
        // name extraction, '/' makes a subfolder and the rest are awkward in file names.
        string simbolos = "()[]\\/;:,<>. ";
        bool existe = false;
        for (int i = 0; i < simbolos.Length; i++)
        {
            if (texto.Contains(simbolos[i].ToString()))
            {
                existe = true;
            }
        }
        return existe;
    }

    public void Cargar()
    {
        // Uses the name stored by RealizarAccion, so it must be called after a list entry has been
        // clicked.
        string rutaFinal = Config.rutaLevels + "/" + nombreArchivo + Config.extension;
        LeerArchivo(rutaFinal);
    }

    //crea un archivo temporal de todo el mapa para posibles errores del programa,
    //este bloque de codigo se ejecuta pulsando F12 
    private void CrearArchivoTemporal()
    {
        //creacion del archivo
        StreamWriter archivoTexto = File.CreateText (Application.dataPath + "/Resources/"+ Config.nombreArchivoCero+".Txt");

        //guarda los objetos en el archivo con las posiciones y rotacion
        foreach (Transform objetoEncontrado in lvl.transform)
        {
            // Children must be named "<index>_..." because the part before '_' is parsed as the
            // block index. Any other name throws.
            string[] auxNombre = objetoEncontrado.gameObject.name.Split('_');
            archivoTexto.WriteLine(
                int.Parse(auxNombre[0])//leemos el nombre del bloque
                + "," + objetoEncontrado.transform.position.x.ToString(CultureInfo.InvariantCulture)
                + "," + objetoEncontrado.transform.position.y.ToString(CultureInfo.InvariantCulture)
                + "," + objetoEncontrado.transform.rotation.eulerAngles.z.ToString(CultureInfo.InvariantCulture)
            + ";");
        }
        archivoTexto.Close();
    }

    // MENU CARGAR / BORRAR

    //actualiza la lista de niveles guardados en la ruta determinada con el nombre y la imagen (png) del mismo nivel
    public void ActualizarLista()
    {
        // Destroy runs at the end of the frame, so old entries remain in the list until then.
        foreach (Transform obj in bigLista)
        {
            Destroy(obj.gameObject);
        }

        auxListOptions.Clear();
                
        archivosFisicos = Directory.GetFiles(Config.rutaLevels + "/", "*" + Config.extension);

        string[] nombreSuperficial;
        foreach (string nombreArchivoEncontrado in archivosFisicos)
        {
            nombreSuperficial = nombreArchivoEncontrado.Split('/');
            // The name is the text up to the first '.', for example "lvl1.smq" becomes "lvl1".
            nombreSuperficial = nombreSuperficial[nombreSuperficial.Length - 1].Split('.');
            auxListOptions.Add(nombreSuperficial[0]);

            GameObject instancia = Instantiate(prefabsLista, this.transform.position, this.transform.rotation, bigLista).gameObject;
            instancia.GetComponentInChildren<Text>().text = nombreSuperficial[0];

            Texture2D tex = null;
            byte[] fileData;
            // The preview image is expected beside the level file, with the same name and a .png
            // extension.
            string pathFoto = Config.rutaLevels + "/" + nombreSuperficial[0] + ".png";
            if (File.Exists(pathFoto))
            {
                fileData = File.ReadAllBytes(pathFoto);
                // LoadImage resizes the 1x1 placeholder texture to the size of the image.
                tex = new Texture2D(1, 1);
                tex.LoadImage(fileData);
                instancia.transform.GetChild(1).GetComponent<Image>().sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }

            // Copied into a local variable so each listener keeps its own name rather than sharing
            // the loop variable.
            string nombreNivel = nombreSuperficial[0];
            instancia.GetComponentInChildren<Button>().onClick.AddListener(delegate { RealizarAccion(nombreNivel); });
        }
    }

    public void SetCargaDatos( bool b )
    {
        cargaDatos = b;
    }

    /// <summary>
    /// Shared handler for list entries. cargaDatos decides whether the click loads or deletes the
    /// level.
    /// </summary>
    public void RealizarAccion( string nameOfFile )
    {
        print("dd");
        //el nombre del nivel que se ha seleccionado
        nombreArchivo = nameOfFile; 

        //true es cargar nivel
        if (cargaDatos)
        {
            Cargar();
            lista.gameObject.SetActive(false);
        }else // false esborrar nivel
        {
            Borrar();
        }
     }

    // borra el archivo generado
    public void Borrar()
    {
        if (File.Exists(Config.rutaLevels + "/" + nombreArchivo + Config.extension))
        {
            File.Delete(Config.rutaLevels + "/" + nombreArchivo + Config.extension);
            HacerAvisos.avisar(scripter.GetComponent<Traduccion>().DarTraduccion("cre3"));
            // Rebuilds the list so the deleted level disappears from it.
            ActualizarLista();
        }
        else
        {
            Debug.Log("NO Borrado, no existe el archivo");
        }
    }


    // MENU EXPORTAR / IMPORTAR

    // abre una ventana para seleccionar un fichero del que leer
    public void ImportarArchivo()
    {
        try
        {
            // If the dialog is cancelled, paths is empty and paths[0] throws. The catch only logs
            // this.
            string[] paths = StandaloneFileBrowser.OpenFilePanel(scripter.GetComponent<Traduccion>().DarTraduccion("cre14"), System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), "smq", false);
            LeerArchivo(paths[0]);
        }catch(System.Exception exp)
        {
            Debug.Log(exp);
        }
    }

    private void LeerArchivo(string ruta)
    {
        // The name is the last '/' or '\' segment up to its first '.', so dots in folders are
        // kept out of it.
        string[] partes = ruta.Split('/', '\\');
        partes = partes[partes.Length - 1].Split('.');
        inputGuardar.text = partes[0];

        // Clears the current level before reading, so a failed read leaves the scene partly loaded
        // or empty.
        foreach (Transform obj in lvl.transform)
        {
            Destroy(obj.gameObject);
        }


        //strian y leer el archivo y guardarlo
        StreamReader stream = new StreamReader(ruta);
        string datos = stream.ReadToEnd();
        string[] filasObjeto = datos.Split(';');

        foreach (string filaLeida in filasObjeto)
        {
            string[] partesFila = filaLeida.Split(',');

            if (int.TryParse(partesFila[0], out NBloque))
            {
                NBloque = int.Parse(partesFila[0]);
                if (NBloque >= 0 && NBloque < listaObjetos.Count)
                {
                    objetoACrear = listaObjetos[NBloque].gameObject;
                }
                else
                {
                    objetoACrear = null;
                }


                if (objetoACrear != null)
                {
                    Quaternion rot = Quaternion.identity;
                    rot.eulerAngles = new Vector3(0, 0, float.Parse(partesFila[3], CultureInfo.InvariantCulture));

                    // Saving writes x and y as floats with '.' decimals, so they are read the same way.
                    objetoACrear = Instantiate(objetoACrear, new Vector3(float.Parse(partesFila[1], CultureInfo.InvariantCulture), float.Parse(partesFila[2], CultureInfo.InvariantCulture)), rot);
                    objetoACrear.transform.SetParent(lvl.transform);

                    if (objetoACrear.GetComponent<MonoBehaviour>())
                    {
                        objetoACrear.GetComponent<MonoBehaviour>().enabled = false;
                    }
                }
            }
        }
        stream.Close();
    }

    //abre una ventana para seleccionar un directorio donde guardar el archivo
    public void ExportarArchivo()
    {
        try
        {
            string[] paths = StandaloneFileBrowser.OpenFolderPanel(scripter.GetComponent<Traduccion>().DarTraduccion("cre15"), System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), false);
            // The export uses the export field's name, not the save field's. Its content is not
            // validated.
            EscribirArchivo(paths[0], inputExportar.text);
        }catch(System.Exception exp)
        {
            Debug.Log(exp);
        }
    }

    /// <summary>
    /// Overwrites any existing file with the same name, without asking.
    /// </summary>
    private void EscribirArchivo(string ruta, string nombre)
    {
        //creacion del archivo
        StreamWriter archivoTexto = File.CreateText(ruta + "/" + nombre + Config.extension);

        //guarda los objetos en el archivo con las posiciones y rotacion
        foreach (Transform objetoEncontrado in lvl.transform)
        {
            string[] auxNombre = objetoEncontrado.gameObject.name.Split('_');
            archivoTexto.WriteLine(
                int.Parse(auxNombre[0])//leemos el nombre del bloque
                + "," + objetoEncontrado.transform.position.x.ToString(CultureInfo.InvariantCulture)
                + "," + objetoEncontrado.transform.position.y.ToString(CultureInfo.InvariantCulture)
                + "," + objetoEncontrado.transform.rotation.eulerAngles.z.ToString(CultureInfo.InvariantCulture)
            + ";");
        }
        archivoTexto.Close();
    }
}
