/*
 * A kick or punch hitbox. When it touches an "Enemy" while MoveBehaviour.IsFightKick is set, it
 * triggers the enemy's hit reaction and sound, takes 3 health and spawns a punch particle.
 */
using UnityEngine;

public class PlayerKickP : MonoBehaviour
{

   
    public ParticleSystem PunchParticle;

    void Start()
    {
    }

    void Update()
    {

    }
    private void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Enemy" && MoveBehaviour.IsFightKick == true)
        {
            Other.gameObject.GetComponent<PoliceMan>().gotHit();
            Other.gameObject.GetComponent<PoliceMan>().HitSoundPlay();
            // Each contact costs 3 health, so an enemy with Health 10 needs 4 contacts to reach
            // zero or below. PoliceMan.Update then runs the death sequence.
            Other.gameObject.GetComponent<PoliceMan>().Health = Other.gameObject.GetComponent<PoliceMan>().Health - 3;
            Instantiate(PunchParticle, transform.position, transform.rotation);
        }

    }

}
