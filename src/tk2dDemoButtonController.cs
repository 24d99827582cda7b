/*
 * Spins the object about its local up axis at a speed set by SpinLeft, SpinRight and StopSpinning.
 */
using UnityEngine;

[AddComponentMenu("2D Toolkit/Demo/tk2dDemoButtonController")]
public class tk2dDemoButtonController : MonoBehaviour
{
	float spinSpeed = 0.0f;
	
	void Update()
	{
		// Speed is in degrees per second: 4 takes 90 seconds per full turn.
		transform.Rotate(Vector3.up, spinSpeed * Time.deltaTime);
	}
	
	void SpinLeft()
	{
		spinSpeed = 4.0f;
	}
	
	void SpinRight()
	{
		spinSpeed = -4.0f;
	}
	
	void StopSpinning()
	{
		spinSpeed = 0;	
	}
}
