/*
 * A projectile pushed once at start along the Main Camera's forward direction. Hitting a
 * "destroy"-tagged object plays the popper sound and removes it. Hitting an "enemy" plays the
 * death and popper sounds and destroys both the enemy and the projectile.
 */
using UnityEngine;

public class fly : MonoBehaviour
{
    public Rigidbody rb;
    public float speed;

    public Transform CameraManager;

    public SphereCollider col;

	void Start()
	{
		rb.AddForce(GameObject.Find("Main Camera").transform.forward * speed);
	}

	// Update is called once per frame
	void Update()
    {

    }

    private void OnCollisionEnter(Collision collision)
    {

        if (collision.collider.tag == "destroy")
        {
            GameObject.Find("popper").GetComponent<AudioSource>().Play();
			Destroy(gameObject);

			return;
        }

        if (collision.collider.tag == "enemy")
        {
            GameObject.Find("death").GetComponent<AudioSource>().Play();
			Destroy(collision.collider.gameObject);

            Destroy(gameObject);

            GameObject.Find("popper").GetComponent<AudioSource>().Play();
		}
    }
}
