/*
 * Looks up a Limitless_Glitch1 override in the assigned Volume's profile at start and switches it
 * on. After that, every physics step sets its bMultiplier to a random value between -2 and 2.
 */
using UnityEngine;
using UnityEngine.Rendering;

public class GlitchEffectsManipulationExample : MonoBehaviour
{
    public Volume volume;
    Limitless_Glitch1 m_Glitch;

    void Start()
    {
        if (volume == null) return;
        volume.profile.TryGet(out m_Glitch);
        if (m_Glitch == null) { Debug.Log("Add Glitch1 effect to your Volume component to make Manipulation Example work"); return; }
        m_Glitch.active = true;
    }//Start()



    void FixedUpdate()
    {
        if (volume == null) return;
        if (m_Glitch == null) return;
        m_Glitch.bMultiplier.value = Random.Range(-2f, 2f);
    }//FixedUpdate()
}
