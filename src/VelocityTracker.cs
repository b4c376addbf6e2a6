/*
 * Keeps a short history of x and y samples and returns their mean. The AddEvent overloads fill two
 * parallel arrays until index reaches size-1 and then slide out the oldest, so at most size-1
 * samples count. Reset zeroes both arrays and restarts the count.
 */
using UnityEngine;

public class VelocityTracker
{
	private const int SIZE = 10;
	float[] velocityX, velocityY;
	int index, size;

	public VelocityTracker()
	{
		init (SIZE);
	}

	public VelocityTracker(int count) 
	{
		init(count);
	}

	private void init(int count)
	{
		size = count;
		velocityX = new float[size];
		velocityY = new float[size];
	}
	
	public void Reset()
	{
		for (int i = 0; i<size; i++) {
			velocityX[i] = 0;
			velocityY[i] = 0;
		}
		index = 0;
	}
	
	public void AddEvent(Vector2 position)
	{
		AddEvent (position.x, position.y);
	}
	
	public void AddEvent(Vector3 position)
	{
		AddEvent (position.x, position.y);
	}

	public void AddEvent(float x, float y)
	{
		// Full: the oldest goes and the newest takes the place before index, whose slot stays 0,
		// so the getters' sum over 0..index always holds index events.
		if (index == size-1) {
			for (int i = 0; i<size-1; i++) {
				velocityX[i] = velocityX[i+1];
				velocityY[i] = velocityY[i+1];
			}
			velocityX[index - 1] = x;
			velocityY[index - 1] = y;
		} else  {
			velocityX[index] = x;
			velocityY[index] = y;
			index++;
		}
	}
	
	public void AddEventX(float x)
	{
		if (index == size-1) {
			for (int i = 0; i<size-1; i++) {
				velocityX[i] = velocityX[i+1];
			}
			velocityX[index - 1] = x;
		} else  {
			velocityX[index] = x;
			index++;
		}
	}
	
	
	public void AddEventY(float y)
	{
		if (index == size-1) {
			for (int i = 0; i<size-1; i++) {
				velocityY[i] = velocityY[i+1];
			}
			velocityY[index - 1] = y;
		} else  {
			velocityY[index] = y;
			index++;
		}
	}
	
	public float getVelocityX()
	{
		if (index==0) return 0;
		float result = 0;
		// The loop also reads slot index, which holds 0, so the mean covers just the stored
		// samples: with size 10 and samples 1 through 9 it is 45/9 = 5, and adding 10 makes it
		// 54/9 = 6.
		for (int i = 0; i<=index; i++) {
			result += velocityX[i];
		}
		return result/index;
	}
	
	public float getVelocityY()
	{
		if (index==0) return 0;
		float result = 0;
		for (int i = 0; i<=index; i++) {
			result += velocityY[i];
		}
		return result/index;
	}
}
