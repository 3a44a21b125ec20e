/*
 * Counts timer down each frame and shows the win object once it drops below zero.
 */
using UnityEngine;

public class generalTimer : MonoBehaviour
{
    public float timer;
	public GameObject win;
	void Update()
    {
        timer -= Time.deltaTime;

        if (timer < 0)
        {
            win.SetActive(true);
        }
    }
}
