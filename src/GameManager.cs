/*
 * Declares an empty component; it holds no state and runs no logic.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
}
