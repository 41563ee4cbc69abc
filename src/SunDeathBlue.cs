/*
 * Removes a sun when it touches the blue platform or claw. Only a claw touch adds one to
 * blueSunCount, which BlueController spends.
 */
using UnityEngine;

public class SunDeathBlue : MonoBehaviour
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

        if (other.gameObject.tag == "BluePlatform")
        {

            Die();

        }

        if (other.gameObject.tag == "BlueClaw")
        {

            Die();
            // Destroy takes effect at the end of the frame, so this increment still runs.
            BlueScoreCounter.blueSunCount++;

        }

    }

    void Update()
    {

    }

}
