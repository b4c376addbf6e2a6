/*
 * Holds an inspector value positionX; its Start runs no code.
 */
using UnityEngine;

public class AntiscalePosition : MonoBehaviour
{
	public float positionX;

	
	void Start ()
	{
	}
}
