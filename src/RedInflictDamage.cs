/*
 * Destroys its own object on touching a blue laser, platform or projectile. Only a "BlueLaser"
 * contact also takes one from the shared BlueLifeCounter.life.
 */
using UnityEngine;

public class RedInflictDamage : MonoBehaviour
{

    void Die()
    {

        Destroy(gameObject);

    }

    private void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "BlueLaser")
        {

            BlueLifeCounter.life--;
            Die();

        }

        if (other.gameObject.tag == "BluePlatform")
        {

            Die();

        }

        if (other.gameObject.tag == "BluePewPew")
        {

            Die();

        }

    }

    void Update()
    {

    }

}
