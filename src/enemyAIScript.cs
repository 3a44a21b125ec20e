/*
 * Each physics step pushes the rigidbody toward the object named "tkKettle". The height difference
 * is set to zero so the push stays horizontal, and normalizing keeps its strength at speed
 * regardless of distance.
 */
using UnityEngine;

public class enemyAIScript : MonoBehaviour
{
    public GameObject tkKettle;
    public Vector3 dir;
    public float speed;

    public Rigidbody rb;
    void Start()
    {
        tkKettle = GameObject.Find("tkKettle");
    }

    // Called once per physics step
    void FixedUpdate()
    {
        dir = new Vector3(tkKettle.transform.position.x - transform.position.x, 0, tkKettle.transform.position.z - transform.position.z);
        rb.AddForce(dir.normalized * speed, ForceMode.Force);
    }
}
