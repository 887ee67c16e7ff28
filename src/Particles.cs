/*
 * A one-time pickup. On first contact with the player it adds 30 to GamePlay.Score, schedules its
 * own destruction, plays a sound through MoveBehaviour and hides its minimap entry. On certain
 * level and score combinations it also reveals InGameDes and GreenPoint.
 */
using UnityEngine;

public class Particles : MonoBehaviour
{

    private MoveBehaviour MoveBehaviourScript;

    /// <summary>
    /// Guards against scoring twice, because Destroy is deferred and more trigger calls can arrive
    /// before the object is gone.
    /// </summary>
    private bool PSbool;

    public GameObject InGameDes, GreenPoint;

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
            // Even with a zero delay, Destroy takes effect at the end of the frame, so the lines
            // below still run on this object.
            Destroy(this.gameObject, 0f);
            MoveBehaviourScript.triggerSoundT();

            gameObject.GetComponent<bl_MiniMapItem>().HideItem();
            // Equality checks: the objects appear only if this pickup brings Score to exactly the
            // listed value. For example, on level 7 a Score of 30 becomes 60 here.
            if ((PlayerPrefs.GetInt("LevelNumber") == 3 && GamePlay.Score == 210) || (PlayerPrefs.GetInt("LevelNumber") == 11 && GamePlay.Score == 330) || (PlayerPrefs.GetInt("LevelNumber") == 13 && GamePlay.Score == 510) || (PlayerPrefs.GetInt("LevelNumber") == 7 && GamePlay.Score == 60))
            {
                InGameDes.gameObject.SetActive(true);
                GreenPoint.gameObject.SetActive(true);
            }
        }

    }
}
