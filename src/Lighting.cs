/*
 * Starting after one second, spawns a LightPrefab copy every duration seconds as a child of this
 * object. Each copy gets a random spot inside a box and a tilt of up to 15 degrees either way, and
 * is destroyed after five seconds.
 */
using UnityEngine;

public class Lighting : MonoBehaviour
{
    public GameObject LightPrefab;

    public int duration;

    public float fromX = -250f;
    public float toX = 250f;
    public float fromY = 312f;
    public float toY = 512f;
    

    void Start()
    {
        InvokeRepeating ("Create", 1, duration);

    }

	public void Create()
	{
        GameObject flash = (GameObject) Instantiate(LightPrefab);
		flash.transform.parent=this.transform;
        flash.transform.eulerAngles=new Vector3(0, 0, -15 + Random.value * 30);

        // Positions always start at fromX and fromY; with the default bounds x falls between -250
        // and 250 and y between 312 and 512.
        float x = fromX + Random.value * Mathf.Abs(fromX - toX);
        float y = fromY + Random.value * Mathf.Abs(toY- fromY);

        flash.transform.localPosition = new Vector3(x, y, -10);

        Destroy(flash, 5);
	}
}
