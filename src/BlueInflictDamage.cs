/*
 * Destroys its own object on touching a red laser, platform or projectile. Only a "RedLaser"
 * contact also takes one from the shared RedLifeCounter.life.
 */
using UnityEngine;

public class BlueInflictDamage : MonoBehaviour
{

    void Die()
    {

        Destroy(gameObject);

    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "RedLaser")
        {

            RedLifeCounter.life--;
            Die();

        }

        if (other.gameObject.tag == "RedPlatform")
        {

            Die();

        }

        if (other.gameObject.tag == "RedPewPew")
        {

            Die();

        }

    }

    void Update()
    {

    }

}
