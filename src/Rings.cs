/*
 * A one-time ring pickup. On first player contact it adds 30 to GamePlay.Score, schedules its own
 * destruction, plays a sound and hides its minimap entry. It reveals InGameDes and Enemy when the
 * score reaches exactly 60.
 */
using UnityEngine;

public class Rings : MonoBehaviour
{

    private MoveBehaviour MoveBehaviourScript;

    private bool PSbool;

    public GameObject InGameDes, Enemy;

    // Use this for initialization
    void Start()
    {
        MoveBehaviourScript = GameObject.FindObjectOfType<MoveBehaviour>();

        PSbool = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" && PSbool == true)
        {
            GamePlay.Score += 30;
            PSbool = false;
            Destroy(this.gameObject, 0f);
            MoveBehaviourScript.triggerSoundT();

            gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            // Score is a static shared by all pickups and does not depend on the level here. For
            // example, 30 from an earlier pickup plus this ring gives 60.
            if (GamePlay.Score == 60)
            {
                InGameDes.gameObject.SetActive(true);
                Enemy.gameObject.SetActive(true);
            }
        }

    }
}
