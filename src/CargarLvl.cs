using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Rebuilds a level from a text file of rows in the form "block,x,y,rotZ;".
/// </summary>
public class CargarLvl : MonoBehaviour
{
    public int NBloque;
    public float posX;
    public float posY;
    private GameObject objetoACrear;
    public GameObject padre;
    public Text texto;
    public Text aviso;
    List<DatosJuego> savedLvl = new List<DatosJuego>();
    private bool comp;
    public Dropdown lista;
    public InputField input;

    private List<Transform> objetos;

    private void Awake()
    {
        objetos = GameObject.Find("Scripter").GetComponent<ListaObjetos>().getObjetos();
        padre = GameObject.Find("Lvl");
    }

    private void LateUpdate()
    {
        // The F12 backup runs only inside the Windows editor.
        if (Input.GetKeyDown(KeyCode.F12) && Application.platform == RuntimePlatform.WindowsEditor)
        {
            CrearArchivoTemporal();
        }
    }

    // Carga los objetos y pisiciones desde el archivo de texto
    public void Cargar()
    {
        string rutaFinal = Config.rutaLevels + "/" + texto.text + Config.extension;
       
        StreamReader stream = new StreamReader(rutaFinal);
        string datos = stream.ReadToEnd();
        // The text after the last ';' is only a newline, so its first field fails to parse and the
        // row is skipped.
        string[] filasObjeto = datos.Split(';');

        foreach (string filaLeida in filasObjeto)
        {
            string[] partesFila = filaLeida.Split(',');

            if (int.TryParse(partesFila[0], out NBloque))
            {
                NBloque = int.Parse(partesFila[0]);
                // Indexes outside the object list are ignored instead of throwing.
                if (NBloque >= 0 && NBloque < objetos.Count)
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
                    rot.eulerAngles = new Vector3(0, 0, float.Parse(partesFila[3], CultureInfo.InvariantCulture));

                    // Saving writes x and y as floats with '.' decimals, so they are read the same way.
                    objetoACrear = Instantiate(objetoACrear, new Vector3(float.Parse(partesFila[1], CultureInfo.InvariantCulture), float.Parse(partesFila[2], CultureInfo.InvariantCulture)), rot);
                    objetoACrear.transform.SetParent(padre.transform);

                    if (objetoACrear.GetComponent<MonoBehaviour>())
                    {
                        // Loaded blocks start with their script disabled, matching placement in
                        // the editor, until a test run enables them.
                        objetoACrear.GetComponent<MonoBehaviour>().enabled = false;
                    }
                }
            }
        }
        stream.Close();
        limpiarLista();
    }

    public void limpiarLista()
    {
        if (lista.enabled)
        {
            lista.Hide();
        }
    }

    //crea un archivo temporal de todo el mapa para posibles errores del programa,
    //este bloque de codigo se ejecuta pulsando F12 
    private void CrearArchivoTemporal()
    {
        // The current map: one record per child of padre, named "<index>_...".
        savedLvl.Clear();
        foreach (Transform objetoEncontrado in padre.transform)
        {
            savedLvl.Add(new DatosJuego(int.Parse(objetoEncontrado.gameObject.name.Split('_')[0]), objetoEncontrado.position.x, objetoEncontrado.position.y, objetoEncontrado.rotation.eulerAngles.z));
        }

        //creacion del archivo
        StreamWriter archivoTexto = File.CreateText(Application.dataPath + "/Resources/temp.smq");

        //guarda los objetos en el archivo con las posiciones y rotacion
        foreach (DatosJuego bloqueLevel in savedLvl)
        {
            archivoTexto.WriteLine(bloqueLevel.getNBloque() + "," + bloqueLevel.getposX().ToString(CultureInfo.InvariantCulture) + "," + bloqueLevel.getposY().ToString(CultureInfo.InvariantCulture) + "," + bloqueLevel.getRotZ().ToString(CultureInfo.InvariantCulture) + ";");
        }
        
        archivoTexto.Close();
    }
}
