using UnityEngine;

/// <summary>
/// The Fly button switches SpiderFly, which PoliceMan reads.
/// </summary>
public class FlyBehaviour : MonoBehaviour
{
    public static bool SpiderFly;

    void Start()
    {
        // Static, so the player would otherwise start a level still flying.
        SpiderFly = false;
    }

    public void Fly()
    {
        SpiderFly = !SpiderFly;
    }
}
