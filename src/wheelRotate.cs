using UnityEngine;

/// <summary>
/// Turns its wheel each frame; MoveObjects switches it off while the vehicle stands.
/// </summary>
public class wheelRotate : MonoBehaviour
{
    public float Speed = 360f;

    void Update()
    {
        transform.Rotate(Speed * Time.deltaTime, 0, 0);
    }
}
