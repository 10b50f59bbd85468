/*
 * Holds one named input axis and stores its value with the sign flipped when inverse is set.
 */
using System;
using UnityEngine;
using TouchControlsKit;

namespace TouchControlsKit
{
    [Serializable] public sealed class Axis
    {
        internal float value { get; private set; }
        [SerializeField] string name = string.Empty;         // Name of the specific axis
        public bool inverse, enabled = true;
        public string Name
        {
            get { return name; }
            // Renaming to the current name or to an empty string is ignored.
            set { if (name == value || value == string.Empty) return; name = value; }
        }
        public Axis(string m_Name) { name = name == string.Empty ? m_Name : name; }
        /// <summary>
        /// For example, SetValue(0.5f) stores -0.5 when inverse is true.
        /// </summary>
        internal void SetValue(float m_value) { value = inverse ? -m_value : m_value; }
    }
}
