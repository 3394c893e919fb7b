using UnityEngine;

public class ControlesMovil : MonoBehaviour
{

    public ControlesMovil()
    {
    }
}
