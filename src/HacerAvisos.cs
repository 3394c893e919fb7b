/*
 * Shows a timed notice: avisar fills the static text, shows the panel and restarts the counter,
 * and Update hides the panel once more than four seconds have passed.
 */
using UnityEngine;
using UnityEngine.UI;

public class HacerAvisos : MonoBehaviour
{
    static float contador;
    public static GameObject panel;
    public static Text texto;

    public GameObject panelBase;
    public Text textoBase;

    private void Awake()
    {
        // avisar uses these statics, so it works only after this Awake has run.
        texto = textoBase;
        panel = panelBase;
        panel.SetActive(false);
    }

    public static void avisar(string s)
    {
        panel.SetActive(true);
        contador = 0;
        texto.text = s;
    }

    private void Update()
    {
        contador += Time.deltaTime;
        if (panel.activeSelf && contador > 4)
        {
            texto.text = string.Empty;
            panel.SetActive(false);
        }
        else if (contador > 100)
        {
            contador = 5;
        }
    }

    private void cambiarTexto()
    {

    }

}
