/*
 * Shows starData stars, activating ref_Stars from index starData - 1 down to 0.
 */
using UnityEngine;

public class StarProgress : MonoBehaviour {
    public GameObject[] ref_Stars;
    public void ShowStars(int starData)
    {
        for (int i = starData; i > 0; i--)
        {
            starData--;
            ref_Stars[starData].SetActive(true);
        }
    }
}
