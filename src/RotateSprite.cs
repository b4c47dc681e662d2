using UnityEngine;

public class RotateSprite : MonoBehaviour
{

    /// <summary>
    /// Turns the sprite 90 degrees a second about its own Z axis.
    /// </summary>
    float speed = 90;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(Vector3.forward, speed * Time.deltaTime, Space.Self);
    }

}
