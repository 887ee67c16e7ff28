/*
 * Trigger for a rescue drop-off. When an object tagged Player enters, it adds 30 to the shared
 * score once, reveals the Enemy and DroDes objects, hides the hospital marker and the injured
 * figure, plays sounds through the player's MoveBehaviour, and removes itself.
 */
using UnityEngine;

public class Hospital : MonoBehaviour {
    MoveBehaviour MoveBehaviourScript;
    GameObject Player;
    bool ScoreBoolt;
    public GameObject Injured;
    public GameObject hospital;
    public GameObject Enemy;
    public GameObject DroDes;
	// Use this for initialization
	void Start () {
        MoveBehaviourScript = FindObjectOfType<MoveBehaviour>();
        ScoreBoolt = true;
        hospital.gameObject.SetActive(true);

    }
	
	// Update is called once per frame
	void Update () {
		
	}
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (ScoreBoolt)
            {
                GamePlay.Score += 30;    
            }
            ScoreBoolt = false;
            MoveBehaviourScript.triggerSoundT();
            Enemy.gameObject.SetActive(true);
            DroDes.gameObject.SetActive(true);
            hospital.gameObject.SetActive(false);
            Injured.gameObject.SetActive(false);
            // Destroy takes effect only after this frame, so the minimap and sound calls below
            // still run.
            Destroy(gameObject, 0f);
            gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            MoveBehaviourScript.MoneySoundE();

        }
    }
}
