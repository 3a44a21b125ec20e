/*
 * Finds the object named "player" at start, then turns to face it every frame.
 */
using UnityEngine;

public class billboardingObject : MonoBehaviour
{
    public GameObject player;
    void Start()
    {

            player = GameObject.Find("player");
    }

    void Update()
    {
        this.transform.LookAt(player.transform.position);
    }
}
