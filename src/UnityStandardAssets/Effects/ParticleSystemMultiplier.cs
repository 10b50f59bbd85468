using UnityEngine;

namespace UnityStandardAssets.Effects
{
    public class ParticleSystemMultiplier : MonoBehaviour
    {
        // a simple script to scale the size, speed and lifetime of a particle system

        public float multiplier = 1;


        private void Start()
        {
            ParticleSystem[] systems = GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem system in systems)
            {
                system.startSize *= multiplier;
                system.startSpeed *= multiplier;
                // Moves halfway from the multiplier toward 1. A multiplier of 3 scales lifetime by
                // 2, and 0.5 scales it by 0.75.
                system.startLifetime *= Mathf.Lerp(multiplier,1, 0.5f); // make particle lifetime less dependent on the multiplier
                // Clearing and restarting drops particles emitted before the scaling.
                system.Clear();
                system.Play();
            }
        }
    }
}
