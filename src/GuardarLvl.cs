/*
 * Saves the level being edited to a text file named after the typed text. Guardar first runs the
 * checks, which may clear comp and show one translated warning. Only if comp stays true does it
 * create the folder if needed, write one record per direct child of Lvl and show a success notice.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class GuardarLvl : MonoBehaviour
{
    
    public GameObject lvl;
    private int Nbloque;
    DatosJuego datos;
    public Text texto;
    private bool comp;
    private GameObject scripter;

    private string ruta;

    private void Start()
    {
        scripter = GameObject.Find("Scripter");
    }

    public void Guardar()
    {
        comp = true;

        // Comprobacion stops at the first failing check, so one save attempt shows at most one
        // warning.
        Comprobacion();

        if (comp)
        {
            if (!Directory.Exists(Config.rutaLevels))
            {
                Directory.CreateDirectory(Config.rutaLevels);
            }

            lvl = GameObject.Find("Lvl");

            //creacion del archivo
            StreamWriter archivoTexto = System.IO.File.CreateText(Config.rutaLevels+"/"+texto.text+Config.extension);
            
            //guarda los objetos en el archivo con las posiciones y rotacion
            foreach (Transform objetoEncontrado in lvl.transform)
            {
                // Each child name must start with an integer before its first '_', or int.Parse
                // throws; a child "3_x" at (2, -1) turned 90 degrees is written as "3,2,-1,90;".
                string[] auxNombre = objetoEncontrado.gameObject.name.Split('_');
                archivoTexto.WriteLine(
                    int.Parse(auxNombre[0])//leemos el nombre del bloque
                    + "," + objetoEncontrado.transform.position.x.ToString(CultureInfo.InvariantCulture)
                    + "," + objetoEncontrado.transform.position.y.ToString(CultureInfo.InvariantCulture)
                    + "," + objetoEncontrado.transform.rotation.eulerAngles.z.ToString(CultureInfo.InvariantCulture)
                    + ";");
            }
            archivoTexto.Close();

            HacerAvisos.avisar(scripter.GetComponent<Traduccion>().DarTraduccion("cre2"));
        }

    }

    private void Comprobacion()
    {
        if (comprobacionSimbolos(texto.text))
        {
            comp = false;
            HacerAvisos.avisar(scripter.GetComponent<Traduccion>().DarTraduccion("err1"));
        }
        else if (texto.text.Length == 0)
        {
            comp = false;
            HacerAvisos.avisar(scripter.GetComponent<Traduccion>().DarTraduccion("err2"));
        }
        else if (GameObject.FindGameObjectsWithTag(Config.tagRespawn).Length > 1)
        {
            comp = false;
            HacerAvisos.avisar(scripter.GetComponent<Traduccion>().DarTraduccion("err3"));
        }
        else if (GameObject.FindGameObjectsWithTag("Finish").Length == 0 || GameObject.FindGameObjectsWithTag(Config.tagRespawn).Length == 0)
        {
            comp = false;
            HacerAvisos.avisar(scripter.GetComponent<Traduccion>().DarTraduccion("err4"));
        }
    }

    private bool comprobacionSimbolos( string texto)
    {
        // ';' and ',' are the file's separators, '.' would cut the name when the list is read
        // back, and '/' would make it a subfolder.
        string simbolos = "()[]\\/;:,<>. ";
        bool existe = false;
        // The loop checks every symbol, so a name such as "mi nivel" returns true because of its
        // space.
        for (int i = 0; i < simbolos.Length; i++)
        {
            if (texto.Contains(simbolos[i].ToString()))
            {
                existe = true;
            }
        }
        return existe;
    }
}
