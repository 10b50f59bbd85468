/*
 * Makes a light flicker like fire by driving its intensity and local position with Perlin noise,
 * until Extinguish switches it off and freezes it.
 */
using System;
using UnityEngine;

namespace UnityStandardAssets.Effects
{
    public class FireLight : MonoBehaviour
    {
        private float m_Rnd;
        private Light m_Light;
        private bool m_Burning = true;


        private void Start()
        {
            // A random offset per instance so several fires don't flicker in step.
            m_Rnd = UnityEngine.Random.value*100;
            m_Light = GetComponent<Light>();
        }


        private void Update()
        {
            if (m_Burning)
            {
                // Perlin noise returns roughly 0 to 1, so intensity ranges about 0 to 2.
                m_Light.intensity = 2*Mathf.PerlinNoise(m_Rnd + Time.time, m_Rnd + 1 + Time.time*1);
                float n = Mathf.PerlinNoise(m_Rnd + Time.time*2, m_Rnd + 1 + Time.time*2) - 0.5f;
                float n1 = Mathf.PerlinNoise(m_Rnd + 2 + Time.time*2, m_Rnd + 3 + Time.time*2) - 0.5f;
                float n2 = Mathf.PerlinNoise(m_Rnd + 4 + Time.time*2, m_Rnd + 5 + Time.time*2) - 0.5f;
                // Each axis wanders about -0.5 to 0.5 around a point one unit above the parent.
                transform.localPosition = Vector3.up + new Vector3(n, n1, n2)*1;
            }
        }


        public void Extinguish()
        {
            m_Burning = false;
            m_Light.enabled = false;
        }
    }
}
