/*
 * Each frame moves this object to the cameraPosition transform's position, leaving its own
 * rotation unchanged.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour
{
    public Transform cameraPosition;
    
    void Update()
    {
        transform.position = cameraPosition.transform.position;
    }
}
