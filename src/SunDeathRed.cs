/*
 * Removes a sun when it touches the red platform or claw. Only a claw touch adds one to
 * redSunCount, which RedController spends.
 */
using UnityEngine;

public class SunDeathRed : MonoBehaviour
{

    void Start()
    {

    }

    void Die()
    {

        Destroy(gameObject);

    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "RedPlatform")
        {

            Die();

        }

        if (other.gameObject.tag == "RedClaw")
        {

            Die();
            // Destroy takes effect at the end of the frame, so this increment still runs.
            RedScoreCounter.redSunCount++;

        }

    }

    void Update()
    {

    }

}
