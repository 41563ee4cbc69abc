/*
 * Every spawnRate seconds, spawns two mSun copies in two bands on the positive-x side. Their
 * height spread is scaled by the platform's current y scale.
 */
using System;
using UnityEngine;

public class RandomGenRed : MonoBehaviour
{

    public GameObject mSun;

    public GameObject mPlatform;

    public float spawnRate = 1f;

    public float nextSpawn = 0f;

    // Update is called once per frame
    void Update()
    {

        float range = mPlatform.transform.localScale.y;

        if (Time.time > nextSpawn)
        {

            nextSpawn = Time.time + spawnRate;
            // A y scale of 1.5 gives heights from -3 to 3, so a longer platform widens the band.
            Instantiate(mSun, new Vector3(UnityEngine.Random.Range(15, 20), UnityEngine.Random.Range(-1f * range * 2, range * 2), 0), Quaternion.identity);
            Instantiate(mSun, new Vector3(UnityEngine.Random.Range(20, 25), UnityEngine.Random.Range(-1f * range * 2, range * 2), 0), Quaternion.identity);

        }

    }

}
