/*
 * Integer, boolean and sign helpers over UnityEngine.Random; Range includes both min and max.
 */
using UnityEngine;

public static class RND {
	public static int Range(int min, int max) {
		return min + Random.Range(1, 10000) % (max - min + 1);
	}
	
	public static bool TrueFalse() {
		return Random.Range(1, 1000) > 500;
	}
	
	public static float Sign() {
		return (Random.Range(1, 1000) > 500 ? 1 : -1);
	}
}
