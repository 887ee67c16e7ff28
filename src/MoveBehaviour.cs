using UnityEngine;

/// <summary>
/// The player's reactions: pickup and money sounds, the hit, the death, and the Kick button, which
/// sets IsFightKick for the length of the kick so that PlayerKickP can hit an enemy.
/// </summary>
public class MoveBehaviour : MonoBehaviour
{
    public static bool IsFightKick;

    public Animator PlayerAnimator;

    public AudioSource PlayerAudioSource;

    public AudioClip TriggerSound, MoneySound, HitSound, DeathSound;

    public float KickTime = 0.8f;

    void Start()
    {
        // Static, so a kick cut short by a scene load would carry over.
        IsFightKick = false;
    }

    public void Kick()
    {
        // The dead player no longer kicks.
        if (enabled)
        {
            IsFightKick = true;
            PlayerAnimator.SetTrigger("Kick");
            Invoke("KickEnd", KickTime);
        }
    }

    void KickEnd()
    {
        IsFightKick = false;
    }

    public void triggerSoundT()
    {
        PlayerAudioSource.PlayOneShot(TriggerSound);
    }

    public void MoneySoundE()
    {
        PlayerAudioSource.PlayOneShot(MoneySound);
    }

    public void PlayerHit()
    {
        PlayerAnimator.SetTrigger("Hit");
        PlayerAudioSource.PlayOneShot(HitSound);
    }

    public void Death()
    {
        PlayerAnimator.SetTrigger("Death");
        PlayerAudioSource.PlayOneShot(DeathSound);
        IsFightKick = false;
        enabled = false;
    }
}
