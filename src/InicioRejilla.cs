/*
 * Creates 320 copies of boton as children of padre, once, at start.
 */
using UnityEngine;

public class InicioRejilla : MonoBehaviour
{
    [SerializeField] private Transform boton;
    [SerializeField] private Transform padre;

    private void Start()
    {
        for (int i = 0; i < 320; i++)
        {
            Instantiate(boton, padre);
        }
    }
}
