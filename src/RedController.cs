/*
 * Drives the red player's two tools from keyboard input. Each frame the "left" key can swap
 * between a claw and a laser, and the active tool moves vertically along the "RedController" axis.
 * On "right", it spends one sun from the shared RedScoreCounter.redSunCount, either to lengthen
 * the platform or to spawn a projectile. Both tools share one speed and one cast cooldown, so a
 * swap does not reset the wait. Start must run before Update, which moves the cached rigidbodies.
 */
using UnityEngine;

public class RedController : MonoBehaviour
{

    public float speed = 5.0f;

    /// <summary>
    /// Seconds before "left" is read again after a swap; holding it toggles once per interval.
    /// </summary>
    public float cdDurationSwitch = 2.0f;

    /// <summary>
    /// Minimum seconds between spends; at 0.5, holding "right" acts at most twice a second.
    /// </summary>
    public float cdDurationCast = 0.5f;

    public bool clawIsOn;

    public bool laserIsOn;

    public bool laserFired;

    public bool platformExtended;

    public GameObject mClaw;

    private Rigidbody2D clawRigidbody2d;

    public GameObject mLaser;

    private Rigidbody2D laserRigidbody2d;

    public float nextSwitch = 0f;

    public float nextCast = 0f;

    public GameObject mRedPewPew;

    public GameObject mPlatform;

    // Use this for initialization
    void Start()
    {

        // Both objects need a Rigidbody2D, since Update moves them through these cached
        // references.
        clawRigidbody2d = mClaw.GetComponent<Rigidbody2D>();

        laserRigidbody2d = mLaser.GetComponent<Rigidbody2D>();

        clawIsOn = true;
        laserIsOn = false;
        laserFired = false;
        platformExtended = false;

    }

    void Fire()
    {

        // The projectile appears 0.5 units along -x from the laser, the mirror of the blue side.
        Instantiate(mRedPewPew, new Vector3(mLaser.transform.position.x - 0.5f, mLaser.transform.position.y, mLaser.transform.position.z), Quaternion.identity);
        RedScoreCounter.redSunCount--;

    }

    void Build()
    {

        // Only the y scale grows, by 0.1 per call. Update checks the 2.0 limit first, so a
        // platform at 2.0 can still reach about 2.1.
        mPlatform.transform.localScale = new Vector3(mPlatform.transform.localScale.x, mPlatform.transform.localScale.y + 0.1f, mPlatform.transform.localScale.z);
        RedScoreCounter.redSunCount--;

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKey("left") && Time.time > nextSwitch)
        {

            nextSwitch = Time.time + cdDurationSwitch;

            if (laserIsOn == false)
            {

                clawIsOn = false;
                laserIsOn = true;

            }

            else
            {

                clawIsOn = true;
                laserIsOn = false;

            }

        }

        if (clawIsOn == true && laserIsOn == false)
        {

            float moveRedY = Input.GetAxis("RedController");

            Vector2 redClawPosition = clawRigidbody2d.position;

            redClawPosition.y = redClawPosition.y + speed * moveRedY * Time.deltaTime;

            clawRigidbody2d.MovePosition(redClawPosition);

            // A spend needs at least one sun, so the count does not go negative here.
            if (Input.GetKey("right") && RedScoreCounter.redSunCount > 0 && mPlatform.transform.localScale.y <= 2.0f && Time.time > nextCast)
            {

                platformExtended = true;
                Build();

                if (Time.time > nextCast)
                {

                    nextCast = Time.time + cdDurationCast;
                    platformExtended = false;

                }

            }

        }

        else
        {

            float moveRedY = Input.GetAxis("RedController");

            Vector2 redLaserPosition = laserRigidbody2d.position;

            redLaserPosition.y = redLaserPosition.y + speed * moveRedY * Time.deltaTime;

            laserRigidbody2d.MovePosition(redLaserPosition);

            if (Input.GetKey("right") && RedScoreCounter.redSunCount > 0 && laserFired == false && Time.time > nextCast)
            {

                laserFired = true;
                Fire();

                if (Time.time > nextCast)
                {

                    nextCast = Time.time + cdDurationCast;
                    laserFired = false;

                }

            }

        }

    }

}
