using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows Red's suns, a static count that catches raise and builds or shots spend.
/// </summary>
public class RedScoreCounter : MonoBehaviour
{

    public static int redSunCount;

    Text text;

    // Use this for initialization
    void Start()
    {

        text = gameObject.GetComponent<Text>();
        // Start resets the count to zero when the scene starts.
        redSunCount = 0;

    }

    // Update is called once per frame
    void Update()
    {

        text.text = "Red Sun Count: " + redSunCount;

    }

}
