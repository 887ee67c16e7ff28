using UnityEngine;

/// <summary>
/// A damage zone: each time the Player enters it, the hit effect plays and one health point is
/// taken.
/// </summary>
public class TriggerEnter : MonoBehaviour
{

    private MoveBehaviour MoveBehaviourScript;

    // Use this for initialization
    void Start()
    {
        MoveBehaviourScript = GameObject.FindObjectOfType<MoveBehaviour>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            MoveBehaviourScript.PlayerHit();
            // Damage is counted per entry, not per second, so staying inside the zone costs only
            // one point.
            GamePlay.Health--;
        }
    }
}
