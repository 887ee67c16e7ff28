/*
 * Handles the moment an object tagged "Rescue" enters this trigger. It awards 30 points once and
 * reveals the pick-up marker, both hospital objects and the injured figure. It also hides two
 * particle objects and removes the entering object along with its minimap entry. Start keeps both
 * hospitals hidden until this happens.
 */
using UnityEngine;

public class Rescue : MonoBehaviour
{

    private MoveBehaviour MoveBehaviourScript;
    private GameObject Player;
    public GameObject Injured, hospital, Particles, particle9, hospital2, PickDes;
    private bool ScoreBool;

    // Use this for initialization
    void Start()
    {
        MoveBehaviourScript = GameObject.FindObjectOfType<MoveBehaviour>();
        ScoreBool = true;
        hospital.gameObject.SetActive(false);
        hospital2.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Rescue")
        {
            // ScoreBool guards only the score; every other step repeats for each "Rescue"-tagged
            // object that enters.
            if (ScoreBool == true)
            {
                GamePlay.Score += 30;
            }
            ScoreBool = false;
            PickDes.gameObject.SetActive(true);
            hospital.gameObject.SetActive(true);
            hospital2.gameObject.SetActive(true);
            Injured.gameObject.SetActive(true);
            Particles.gameObject.SetActive(false);
            particle9.gameObject.SetActive(false);
            // The minimap item hidden here belongs to the entering object, not to this one.
            other.gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            Destroy(other.gameObject);
            MoveBehaviourScript.MoneySoundE();


        }
    }
}
