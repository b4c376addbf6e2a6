/*
 * Remembers the first Vector3 passed to Set, with its components; later calls change nothing.
 */
using UnityEngine;

public class Scaler {
	
	public Vector3 value;
	public float x;
	public float y;
	public float z;
	
	bool inited = false;
	
	public void Set(Vector3 scale) {
		if (!inited) {
			value = scale;
			x = value.x;
			y = value.y;
			z = value.z;
		}		
		inited = true;
	}	
}
