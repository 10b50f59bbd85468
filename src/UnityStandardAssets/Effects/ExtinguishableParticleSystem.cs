/*
 * Collects its own and its children's particle systems at Start; Extinguish turns off emission on
 * each, so existing particles finish but no new ones spawn.
 */
using UnityEngine;

namespace UnityStandardAssets.Effects
{
    public class ExtinguishableParticleSystem : MonoBehaviour
    {
        private ParticleSystem[] m_Systems;

        public float multiplier = 1;

		
        private void Start()
        {
            m_Systems = GetComponentsInChildren<ParticleSystem>();
        }

        public void Extinguish()
        {
            foreach (ParticleSystem system in m_Systems)
            {
                system.enableEmission = false;
            }
        }
    }
}
