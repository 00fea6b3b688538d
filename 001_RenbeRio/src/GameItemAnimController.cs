/*
 * Pauses and resumes the animation sources on a game item: a DragonBones armature on this object,
 * Animators in its children and particle systems in its children. Init must run first to collect
 * them; until it has run, the armature is null and the array loops are skipped.
 */
using DragonBones;
using UnityEngine;

public class GameItemAnimController : MonoBehaviour
{
    private UnityEngine.Animator[] mAnimators;
    private ParticleSystem[] mParticleSystems;
    private UnityArmatureComponent mArmatureComponent;

    public void Init()
    {
        // Finds Animators only on active objects, while the particle search below also includes
        // inactive ones.
        mAnimators = GetComponentsInChildren<Animator>();
        mParticleSystems = GetComponentsInChildren<ParticleSystem>(true);
        mArmatureComponent = GetComponent<UnityArmatureComponent>();
    }

    public void DisableAnim()
    {
        if (mArmatureComponent != null)
            mArmatureComponent.animation.Stop(null);
        if (mAnimators != null)
            for (int i = 0; i < mAnimators.Length; i++)
                mAnimators[i].enabled = false;
        if (mParticleSystems != null)
            foreach (var particleSystem in mParticleSystems)
                particleSystem.Stop(true, ParticleSystemStopBehavior.StopEmitting);
    }

    public void EnableAnim()
    {
        if (mArmatureComponent != null)
        {
            mArmatureComponent.animation.Play();
        }
        if (mAnimators != null)
            for (int i = 0; i < mAnimators.Length; i++)
                mAnimators[i].enabled = true;
        if (mParticleSystems != null)
            foreach (var particleSystem in mParticleSystems)
                particleSystem.Play(true);

    }
}
