using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows Red's remaining lives from a static counter that other scripts change directly.
/// </summary>
public class RedLifeCounter : MonoBehaviour
{

    public static int life;

    Text text;

    // Use this for initialization
    void Start()
    {

        text = gameObject.GetComponent<Text>();
        // Start resets lives to 3 whenever this component starts.
        life = 3;

    }

    // Update is called once per frame
    void Update()
    {

        text.text = "Red Lives Left: " + life;

    }

}
