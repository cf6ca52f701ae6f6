/*
 * Records the camera's starting offset from the player, then reapplies it every frame to follow.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    public GameObject player;

    public Vector3 offset;

    void Start()
    {
        offset = transform.position - player.transform.position;
    }

    void Update()
    {
        transform.position = offset + player.transform.position;
    }
}
