/*
 * Deletes a saved level chosen by name and keeps a dropdown of saved levels in step with the
 * levels folder. borrar builds the path from the typed name plus the shared folder and extension
 * and deletes the file only if it exists. It then shows a translated notice, rebuilds the dropdown
 * and hides it.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BorrarLvl : MonoBehaviour
{
    public Text texto;
    public Dropdown lista;
    private string[] archivo;
    private string[] aux;

    private GameObject scripter;

    List<string> DropOptions = new List<string>();

    private void Start()
    {
        // Looked up only here, so borrar needs Start to have run before its notice can be
        // translated.
        scripter = GameObject.Find("Scripter");
    }

    public void borrar()
    {
        if(File.Exists(Config.rutaLevels+"/"+texto.text+Config.extension))
        {
            File.Delete( Config.rutaLevels + "/" + texto.text + Config.extension );
            HacerAvisos.avisar(scripter.GetComponent<Traduccion>().DarTraduccion("cre3"));
            actualizarLista();
            limpiarLista();
        }else
        {
            Debug.Log("NO Borrado, no existe el archivo");
        }
    }

    public void actualizarLista()
    {
        lista.ClearOptions();
        DropOptions.Clear();
        // Only files ending in the level extension are listed; ".../mapa1.smq" becomes the option
        // "mapa1".
        archivo = Directory.GetFiles(Config.rutaLevels + "/", "*" + Config.extension);
        foreach (string archivoEncontrado in archivo)
        {
            // The name is the last '/' segment up to its first '.', so dots in the directory path
            // are kept out of it.
            aux = archivoEncontrado.Split('/');
            aux = aux[aux.Length-1].Split('.');
            DropOptions.Add(aux[0]);
        }
        lista.AddOptions(DropOptions);
    }

    public void limpiarLista()
    {
        if (lista.enabled)
        {
            lista.Hide();
        }
    }
}
