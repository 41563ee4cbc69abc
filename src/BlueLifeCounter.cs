using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows Blue's remaining lives from a static counter that other scripts change directly.
/// </summary>
public class BlueLifeCounter : MonoBehaviour
{

    public static int life;

    Text text;

    // Use this for initialization
    void Start()
    {

        text = gameObject.GetComponent<Text>();
        // Start resets lives to 3, so a new scene starts each side at full lives.
        life = 3;

    }

    // Update is called once per frame
    void Update()
    {

        text.text = "Blue Lives Left: " + life;

    }

}
