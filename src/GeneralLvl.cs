using System.Collections.Generic;
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public class GeneralLvl : MonoBehaviour

{
    /// <summary>
    /// Static, so the list is shared by every instance. Start clears it before each rescan.
    /// </summary>
    public static List<string> lista = new List<string>();
    private int numeroAleatorio;
    private GameObject padre;

    [Header("Archivos")]
    private string[] nombresArchivos;
    private FileStream file;
    private string nombreArchivo;

    [SerializeField]
    private TextAsset archivoZero;

    [Header("Crear lvl")]
    private GameObject objetoACrear;
    private int NBloque;

    private List<Transform> objetos;

    // Start is called before the first frame update
    void Start()
    {

        padre = GameObject.Find("Lvl");

        objetos = GameObject.Find("Scripter").GetComponent<ListaObjetos>().getObjetos();

        /**
        * carga los contenido de las direccion al array (si esta vacio carga el archivo que marca la posicion inicial)
        * 
        */
        lista.Clear(); //limpiar la lista de paths

        try
        {
            // Only files ending in Config.extension inside Config.rutaLevels are listed. A missing
            // folder throws, is logged, and leaves lista empty.
            nombresArchivos = Directory.GetFiles(Config.rutaLevels + "/", "*" + Config.extension); //buscar y coger la url de archivos con la extension

            foreach (string nom in nombresArchivos) //a partir de cada direccion crea el archivo con los datos necesarios
            {
                // Keeps the last path segment and then the text before its first dot, so
                // "nivel.v2.ext" is stored as "nivel".
                string[] valores = nom.Split('/'); //nombre del archivo
                valores = valores[valores.Length - 1].Split('.'); //nombre del archivo

                lista.Add(valores[0]);//aditimos el nombre del archivo a la lista de archivos
            }
        }
        catch (Exception ex)
        {
            Debug.Log(ex); //por si no hay archivos en la carpeta, lo printa
        }

        // Config.nombreArchivoCero is matched exactly in Cargar, which reads archivoZero instead
        // of a file on disk.
        Cargar(Config.nombreArchivoCero); //cargar modelo inicial
    }
    /// <summary>
    /// Destroy is deferred to the end of the frame, so the old blocks still exist alongside the new
    /// ones for the rest of this frame.
    /// </summary>
    public void GenerarLvl()
    {
        foreach (Transform child in padre.transform)
        {
            Destroy(child.gameObject);
        }

        // With no saved level found, the starting level is built again.
        if (lista.Count == 0)
        {
            Cargar(Config.nombreArchivoCero);
            return;
        }

        // The integer Random.Range excludes the maximum, so the index is 0..Count-1.
        numeroAleatorio = UnityEngine.Random.Range(0, lista.Count); //coge un numero que esta en de numero de archivos
        nombreArchivo = lista[numeroAleatorio]; //guarda el nombre del archivo cojido con el numero

        // Rebuilds the path with the same folder and extension that were used for the search.
        Cargar(Config.rutaLevels + "/" + nombreArchivo + Config.extension); // cargar el archivo escojido
    }

    public void Cargar(string ruta)
    {
        string[] elementos;

        if (ruta.Equals(Config.nombreArchivoCero))
        {
            elementos = archivoZero.text.Split(';');
        }
        else
        {
            if (File.Exists(ruta))
            {
                file = File.OpenRead(ruta);
            }
            else
            {
                Debug.LogError("File not found");
                return;
            }

            StreamReader reader = new StreamReader(ruta);
            // Entries are separated by ';' and each holds "block,x,y,angle". For example,
            // "3,10,2,90" places block 3 at (10,2) turned 90 degrees around z. x and y are
            // numbers with '.' decimals.
            elementos = reader.ReadToEnd().Split(';'); //lee el documento y hace un array donde pone cada elemento separado por ;
            reader.Close();
            file.Close();
        }

        foreach (string elemento in elementos) //lee cada elemento
        {
            string[] datos = elemento.Split(',');//de cada elemento hace un array, al anterior se le añade el resto de info
            // Entries whose first field is not an int, like the empty text after a trailing ';',
            // are skipped. Block numbers at or past the list size create nothing.
            if (int.TryParse(datos[0], out NBloque))
            {
                NBloque = Int32.Parse(datos[0]);
                if (NBloque < objetos.Count)
                {
                    objetoACrear = objetos[NBloque].gameObject;
                }
                else
                {
                    objetoACrear = null;
                }


                if (objetoACrear != null)
                {
                    Quaternion rot = Quaternion.identity;
                    rot.eulerAngles = new Vector3(0, 0, float.Parse(datos[3], CultureInfo.InvariantCulture));
                    objetoACrear = Instantiate(objetoACrear, new Vector3(float.Parse(datos[1], CultureInfo.InvariantCulture), float.Parse(datos[2], CultureInfo.InvariantCulture)), rot); //con los datos del array crea el objeto, en la posicion y movimiento necesarios
                    objetoACrear.transform.SetParent(padre.transform);
                


                



                   }


            }
        }
    }




}
