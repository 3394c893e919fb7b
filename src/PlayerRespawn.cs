/*
 * Moves the object to the position of MoverRespawn.currentRespawn when SimpleDie runs.
 */
using UnityEngine;

public class PlayerRespawn : MonoBehaviour
{

    void SimpleDie() {
        transform.position = MoverRespawn.currentRespawn.transform.position + Vector3.zero;
    }
}
