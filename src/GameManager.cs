/*
 * Publishes the last awakened instance as Instance, holding poopIndex.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public int poopIndex;

    void Awake()
    {
        Instance = this;
    }
}
