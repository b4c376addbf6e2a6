// Stand-in for the Android billing plugin's BillingEventListener (no store here): the component the
// service's answers arrive at; it hands them to the static listener.
using UnityEngine;

public class BillingEventListener : MonoBehaviour
{
	public static BillingListener listener;

	internal static void Deliver(System.Action<BillingListener> answer)
	{
		Object live = listener as Object;
		if (listener == null || (live is object && live == null))
		{
			Debug.Log("Billing: no listener for the answer");
			return;
		}
		answer(listener);
	}
}
