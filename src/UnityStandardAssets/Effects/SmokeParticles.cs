/*
 * Plays one clip chosen at random from extinguishSounds on the object's AudioSource at start; the
 * array must not be empty.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.Effects
{
    public class SmokeParticles : MonoBehaviour
    {
        public AudioClip[] extinguishSounds;
		

        private void Start()
        {
            GetComponent<AudioSource>().clip = extinguishSounds[UnityEngine.Random.Range(0, extinguishSounds.Length)];
            GetComponent<AudioSource>().Play();
        }
    }
}
