/*
 * Starts with 5 health and loses one on each collision with an enemy-tagged object. gameOver is
 * activated once health reaches zero or below.
 */
using UnityEngine;

public class tkKettle : MonoBehaviour
{
    public int healthBar;

	public GameObject gameOver;

    void Start()
    {
        healthBar = 5;
    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "enemy")
        {
            healthBar--;
        }

        if (healthBar <= 0)
        {
            gameOver.SetActive(true);
        }
    }
}
