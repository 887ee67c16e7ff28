using UnityEngine;

public class Health : MonoBehaviour {
    MoveBehaviour MoveBehaviourScript;
    public GameObject HealthC;
	// Use this for initialization
	void Start () {
        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Health is not capped here, so repeated pickups can push it past the slider's maximum.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            HealthC.gameObject.SetActive(false);
            // The pickup object is only hidden. A second entry before that takes effect could add
            // health again.
            GamePlay.Health += 25;

        }
    }
}
