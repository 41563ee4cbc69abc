/*
 * Drives the blue player's two tools from keyboard input. Each frame the "s" key can swap between
 * a claw and a laser, and the active tool moves vertically along the "BlueController" axis. On
 * space, it spends one sun from the shared BlueScoreCounter.blueSunCount, either to lengthen the
 * platform or to spawn a projectile. Both tools share one speed and one cast cooldown, so a swap
 * does not reset the wait before the next spend. Start must run before Update, because Update
 * moves the rigidbodies it caches.
 */
using UnityEngine;

public class BlueController : MonoBehaviour
{

    public float speed = 5.0f;

    /// <summary>
    /// Seconds before "s" is read again after a swap; holding the key toggles once per interval.
    /// </summary>
    public float cdDurationSwitch = 2.0f;

    /// <summary>
    /// Minimum seconds between spends; at 0.5, holding space builds or fires at most twice a
    /// second.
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

    public GameObject mBluePewPew;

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

        // The projectile appears 0.5 units along +x from the laser.
        Instantiate(mBluePewPew, new Vector3(mLaser.transform.position.x + 0.5f, mLaser.transform.position.y, mLaser.transform.position.z), Quaternion.identity);
        BlueScoreCounter.blueSunCount--;

    }

    void Build()
    {

        // Only the y scale grows, by 0.1 per call. Update checks the 2.0 limit before this runs,
        // so a platform at 2.0 can still reach about 2.1.
        mPlatform.transform.localScale = new Vector3(mPlatform.transform.localScale.x, mPlatform.transform.localScale.y + 0.1f, mPlatform.transform.localScale.z);
        BlueScoreCounter.blueSunCount--;

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKey("s") && Time.time > nextSwitch)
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

        // Any state other than claw-on and laser-off falls to the laser branch.
        if (clawIsOn == true && laserIsOn == false)
        {

            float moveBlueY = Input.GetAxis("BlueController");

            Vector2 blueClawPosition = clawRigidbody2d.position;

            blueClawPosition.y = blueClawPosition.y + speed * moveBlueY * Time.deltaTime;

            clawRigidbody2d.MovePosition(blueClawPosition);

            // A spend needs at least one sun, so the count does not go negative here.
            if (Input.GetKey("space") && BlueScoreCounter.blueSunCount > 0 && mPlatform.transform.localScale.y <= 2.0f && Time.time > nextCast)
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

            float moveBlueY = Input.GetAxis("BlueController");

            Vector2 blueLaserPosition = laserRigidbody2d.position;

            blueLaserPosition.y = blueLaserPosition.y + speed * moveBlueY * Time.deltaTime;

            laserRigidbody2d.MovePosition(blueLaserPosition);

            if (Input.GetKey("space") && BlueScoreCounter.blueSunCount > 0 && laserFired == false && Time.time > nextCast)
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
