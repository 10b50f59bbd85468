// Stand-in for the car-controller asset (RCC), which can't be had here: components with the
// members the game's scripts set. Nothing drives the vehicle; the start program's "move" places it.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour { }

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool useAccelerometerForSteer;
	public bool steeringWheelControl;
	public float maxBrakeSoundVolume, maxCrashSoundVolume, maxEngineSoundPitch, maxEngineSoundVolume,
		maxGearShiftingSoundVolume, maxWindSoundVolume, minEngineSoundPitch, minEngineSoundVolume, maxSkidSoundVolume;
}
