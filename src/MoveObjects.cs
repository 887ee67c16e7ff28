using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Moves a vehicle around a looping waypoint path on the NavMesh and halts it while a Player or
/// Enemy stays inside its trigger.
/// </summary>
public class MoveObjects : MonoBehaviour
{

    public Transform[] points;
    private int destPoint = 0;
    private NavMeshAgent agent;

    private Animation Anim;

    private wheelRotate wheelRotateScript;

    public bool Break;
    // Use this for initialization
    void Start()
    {
        wheelRotateScript = GameObject.FindObjectOfType<wheelRotate>();
        agent = GetComponent<NavMeshAgent>();
        Anim = GetComponent<Animation>();

        // With braking off the agent keeps its speed near each waypoint, so the path runs smoothly
        // from one point to the next.
        agent.autoBraking = false;

        GotoNextPoint();
    }

    void GotoNextPoint()
    {
        // Returns if no points have been set up
        if (points.Length == 0)
            return;

        // Set the agent to go to the currently selected destination.
        agent.destination = points[destPoint].position;

        // Choose the next point in the array as the destination,
        // cycling to the start if necessary.
        destPoint = (destPoint + 1) % points.Length;
    }

    // Update is called once per frame
    void Update()
    {
        // Choose the next destination point when the agent gets
        // close to the current one. A stopped agent keeps its point, and a pending path has no
        // remaining distance yet.
        if (agent.enabled && !agent.pathPending && agent.remainingDistance < 0.5f)
        {
            GotoNextPoint();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy")
        {
            // Assumes the first four children are wheels that each carry a wheelRotate component;
            // fewer children throw an exception.
            for (int i = 0; i < 4; i++)
            {
                transform.GetChild(i).GetComponent<wheelRotate>().enabled = false;
            }
            // This is the first wheelRotate found in the scene, not one on this vehicle; the exit
            // handler turns it back on.
            wheelRotateScript.enabled = false;
            agent.enabled = false;
        }
    }


    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Enemy")
        {
            for (int i = 0; i < 4; i++)
            {
                transform.GetChild(i).GetComponent<wheelRotate>().enabled = true;
            }
            wheelRotateScript.enabled = true;
            agent.enabled = true;
          
        }
    }
}
