using UnityEngine;
using UnityEngine.UI;

//mover la camara en altura dentro de los limites
public class MoverCamara : MonoBehaviour
{
    private float distanciaAbajo;
    private float distanciaArriba;
    public Scrollbar cameraScrollbar;
    private Vector3 posIni;

    private bool puedeSeguirCamera = true;

    /// <summary>
    /// The limits are read once, so changing them on SeguimientoCamara later does not affect this
    /// script.
    /// </summary>
    void Start()
    {
        distanciaAbajo = Camera.main.GetComponent<SeguimientoCamara>().GetDistanciaAbajo();
        distanciaArriba = Camera.main.GetComponent<SeguimientoCamara>().GetDistanciaArriba();

        posIni = Camera.main.transform.position;
    }
    /// <summary>
    /// Enabled is rewritten every frame, so anything else that turns SeguimientoCamara on or off is
    /// overridden on the next frame.
    /// </summary>
    private void Update()
    {
        //si esta grabando se desabilita el seguimiento de la camara y se deja solo la opcion del scroll bar
        if (puedeSeguirCamera)
        {
            Camera.main.GetComponent<SeguimientoCamara>().enabled = true;


        }
        else
        {
            Camera.main.GetComponent<SeguimientoCamara>().enabled = false;
           

        }
    }

    public void Mover()
    {
        // Maps scrollbar 0..1 to the camera limits. With limits 5 and 16, a value of 0.5 gives y =
        // 5 + 11 * 0.5 = 10.5.
        Camera.main.transform.position = new Vector3(posIni.x, distanciaAbajo + (distanciaArriba - distanciaAbajo) * cameraScrollbar.value, posIni.z);
    }

    public void cambiarPuedeSeguirCamera(bool valor)
    {
        puedeSeguirCamera = valor;
    }
    public void ResetScrollBar()
    {

        if (GameObject.FindGameObjectWithTag(Config.tagPlayer))
        {
            // Inverse of Mover: a camera at y 10.5 with limits 5 and 16 gives 0.5. It only runs
            // while an object tagged as the player exists.
            cameraScrollbar.value = (Camera.main.transform.position.y - distanciaAbajo) / (distanciaArriba - distanciaAbajo);
        }
    }
}
