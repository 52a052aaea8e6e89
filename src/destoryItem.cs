using UnityEngine;

/// <summary>
/// Removes its own GameObject destroyTime seconds after Start, which runs on the object's first
/// enabled frame.
/// </summary>
public class destoryItem : MonoBehaviour
{

    public float destroyTime = 5;

    void Start()
    {
        Destroy(gameObject, destroyTime);
    }

    // Update is called once per frame
    void Update()
    {
    }
}
