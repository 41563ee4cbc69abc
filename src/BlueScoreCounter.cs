using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows Blue's suns, a static count that catches raise and builds or shots spend.
/// </summary>
public class BlueScoreCounter : MonoBehaviour
{

    public static int blueSunCount;

    Text text;

    // Use this for initialization
    void Start()
    {

        text = gameObject.GetComponent<Text>();
        // Start resets the count to zero, so suns never carry over into a new scene.
        blueSunCount = 0;

    }

    // Update is called once per frame
    void Update()
    {

        text.text = "Blue Sun Count: " + blueSunCount;

    }

}
