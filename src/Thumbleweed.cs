/*
 * Spins the object about z at a random 100 to 200 degrees per second; the negative speed turns it
 * clockwise as seen by the default camera.
 */
using UnityEngine;

public class Thumbleweed : MonoBehaviour
{
	public float Speed;

	private Vector3 rotatorAngle;

	private Transform trans;
	
	void Awake()
	{
		Speed = -RND.Range(100, 200);
        rotatorAngle = new Vector3(0, 0, 0);
        trans = transform;
    }

	void Update()
	{
        rotatorAngle.z += Time.deltaTime * Speed;
        trans.localEulerAngles = rotatorAngle;
	}
}
