using UnityEngine;
using UnityEngine.UI;

public class TestMovil : MonoBehaviour
{
    public bool subiendo;
    public Vector3 move;
    public bool ispressed;
    public int direccion;

    public GameObject botones;

    public static GameObject player;
    public Toggle mostrar;

    public static bool pasarMostrar;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

        
    }

    private Vector3 getWorldPosition(Touch t)
    {
        return Camera.main.ScreenToWorldPoint(new Vector3(t.position.x, t.position.y, 0));
    }

    private bool ComprobarPulsacionObjetoByName(Touch _t, string _name)
    {
        Vector3 posicionMundo = getWorldPosition(_t);
        // The ray starts at the camera and uses posicionMundo as its direction. Only 2D colliders
        // can be hit.
        RaycastHit2D ray = Physics2D.Raycast(Camera.main.transform.position, posicionMundo);

        // Matches by exact object name, so renamed objects are not detected.
        return ray.transform != null && ray.transform.gameObject.name == _name;
    }

   
}
