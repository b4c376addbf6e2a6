using UnityEngine;

/// <summary>
/// A view onto content larger than, or zoomed past, the screen: the picture of a round, the map's
/// road. This object is the viewport (its BoxCollider is the visible area); content is panned by
/// dragging and zoomed while a zoom button is held, and never leaves a gap in the view. A tap,
/// told apart from a drag by dragThreshold, goes to target as OnClick(position), where position
/// is the touched point of the content, pan and zoom undone, plus clickOffset. Touches arrive from
/// a TouchController on this object.
/// </summary>
public class DraggablePanel : MonoBehaviour
{
	public Transform content;
	/// <summary>
	/// The part of content (in its local space) that the view may show.
	/// </summary>
	public Rect contentRect = new Rect(0f, -1200f, 2048f, 1200f);
	public GameObject target;
	/// <summary>
	/// Added to the content point sent to target: (0, 1200) gives ControllerGame.OnClick its
	/// picture space, measured from the picture's bottom.
	/// </summary>
	public Vector3 clickOffset;
	/// <summary>
	/// Also send OnTouchDown(position) on a press and OnTouchUp(position) on its release.
	/// </summary>
	public bool sendTouches;
	/// <summary>
	/// While the magnet is out, a touch that starts on it drags the magnet instead of the content.
	/// </summary>
	public MagnetoSprite magnet;
	public float minZoom = 1f;
	public float maxZoom = 2f;
	/// <summary>
	/// Zoom gained or lost a second, relative to the current zoom.
	/// </summary>
	public float zoomSpeed = 1f;
	public float dragThreshold = 20f;
	public float lightsSpeed = 1500f;

	private float zoom = 1f;
	private int zoomDirection;
	private Vector3 baseScale = new Vector3(1f, 1f, 1f);

	private bool pressed;
	private bool dragging;
	private bool draggingMagnet;
	private bool sending;
	private Vector3 downPoint;
	private Vector3 downContent;

	private Transform lights;
	private Vector3 lightsTarget;
	private bool lightsMoving;

	void Awake()
	{
		if (content != null)
		{
			baseScale = content.localScale;
		}
		if (GetComponent<TouchController>() == null)
		{
			TouchController touch = gameObject.AddComponent<TouchController>();
			touch.target = gameObject;
		}
	}

	void Start()
	{
		Clamp();
	}

	public void ZoomInStart()
	{
		zoomDirection = 1;
	}

	public void ZoomOutStart()
	{
		zoomDirection = -1;
	}

	public void ZoomFinish()
	{
		zoomDirection = 0;
	}

	/// <summary>
	/// The flashlight of mode 5: a child of content that follows touches.
	/// </summary>
	public void SetLights(Transform lights)
	{
		this.lights = lights;
	}

	/// <summary>
	/// Sends the flashlight to a point of content (a hinted item's local position).
	/// </summary>
	public void LightsTo(Vector3 position)
	{
		if (lights == null)
		{
			return;
		}
		lightsTarget = new Vector3(position.x, position.y, lights.localPosition.z);
		lightsMoving = true;
	}

	void Update()
	{
		if (content == null)
		{
			return;
		}
		if (zoomDirection != 0)
		{
			float newZoom = zoom * (1f + zoomDirection * zoomSpeed * Time.deltaTime);
			newZoom = Mathf.Min(Mathf.Max(newZoom, minZoom), maxZoom);
			if (newZoom != zoom)
			{
				// The point of content at the view's centre stays there.
				Rect view = GetView();
				Vector3 position = content.localPosition;
				float centreX = view.x + view.width / 2f;
				float centreY = view.y + view.height / 2f;
				position.x = centreX - (centreX - position.x) * newZoom / zoom;
				position.y = centreY - (centreY - position.y) * newZoom / zoom;
				zoom = newZoom;
				content.localScale = new Vector3(baseScale.x * zoom, baseScale.y * zoom, baseScale.z);
				content.localPosition = position;
				Clamp();
			}
		}
		if (lightsMoving && lights != null)
		{
			Vector3 position = lights.localPosition;
			float dx = lightsTarget.x - position.x;
			float dy = lightsTarget.y - position.y;
			float distance = (float)System.Math.Sqrt(dx * dx + dy * dy);
			float step = lightsSpeed * Time.deltaTime;
			if (distance <= step)
			{
				lights.localPosition = lightsTarget;
				lightsMoving = false;
			}
			else
			{
				lights.localPosition = new Vector3(position.x + dx * step / distance, position.y + dy * step / distance, position.z);
			}
		}
	}

	private void OnTouchDown(Vector3 position)
	{
		if (content == null || sending)
		{
			return;
		}
		pressed = true;
		dragging = false;
		draggingMagnet = false;
		downPoint = ToPanel(position);
		downContent = content.localPosition;
		Vector3 point = ToContent(downPoint);
		if (magnet != null && magnet.gameObject.activeSelf && magnet.Contains(point))
		{
			draggingMagnet = true;
			magnet.TouchDown(point);
			return;
		}
		MoveLights(downPoint);
		Send("OnTouchDown", point, sendTouches);
	}

	private void OnTouchMove(Vector3 position)
	{
		if (!pressed || sending)
		{
			return;
		}
		Vector3 panelPoint = ToPanel(position);
		if (draggingMagnet)
		{
			magnet.TouchMove(ToContent(panelPoint));
			return;
		}
		float dx = panelPoint.x - downPoint.x;
		float dy = panelPoint.y - downPoint.y;
		if (!dragging && dx * dx + dy * dy > dragThreshold * dragThreshold)
		{
			dragging = true;
		}
		if (dragging)
		{
			content.localPosition = new Vector3(downContent.x + dx, downContent.y + dy, downContent.z);
			Clamp();
		}
		MoveLights(panelPoint);
	}

	private void OnTouchUp(Vector3 position)
	{
		if (!pressed || sending)
		{
			return;
		}
		pressed = false;
		Vector3 panelPoint = ToPanel(position);
		Vector3 point = ToContent(panelPoint);
		if (draggingMagnet)
		{
			draggingMagnet = false;
			magnet.TouchUp(point);
			return;
		}
		Send("OnTouchUp", point, sendTouches);
		if (!dragging)
		{
			Send("OnClick", point, true);
		}
		dragging = false;
	}

	private void Send(string message, Vector3 point, bool send)
	{
		if (!send || target == null)
		{
			return;
		}
		// Guards against a target on this same object, which would hand the touch back here.
		sending = true;
		target.SendMessage(message, point);
		sending = false;
	}

	private void MoveLights(Vector3 panelPoint)
	{
		if (lights == null)
		{
			return;
		}
		Vector3 point = ToContent(panelPoint) - clickOffset;
		lights.localPosition = new Vector3(point.x, point.y, lights.localPosition.z);
		lightsMoving = false;
	}

	/// <summary>
	/// A world point in this object's local space (no rotation is used).
	/// </summary>
	private Vector3 ToPanel(Vector3 position)
	{
		Vector3 origin = transform.position;
		float scaleX = 1f;
		float scaleY = 1f;
		for (Transform t = transform; t != null; t = t.parent)
		{
			scaleX *= t.localScale.x;
			scaleY *= t.localScale.y;
		}
		return new Vector3((position.x - origin.x) / scaleX, (position.y - origin.y) / scaleY, position.z);
	}

	/// <summary>
	/// A point of this object's space as the point of content under it, plus clickOffset.
	/// </summary>
	private Vector3 ToContent(Vector3 panelPoint)
	{
		Vector3 position = content.localPosition;
		Vector3 scale = content.localScale;
		return new Vector3((panelPoint.x - position.x) / scale.x + clickOffset.x, (panelPoint.y - position.y) / scale.y + clickOffset.y, clickOffset.z);
	}

	/// <summary>
	/// The visible area in this object's space: its BoxCollider, else the whole 2048 x 1200 screen
	/// centred on it.
	/// </summary>
	private Rect GetView()
	{
		BoxCollider box = collider as BoxCollider;
		if (box != null)
		{
			return new Rect(box.center.x - box.size.x / 2f, box.center.y - box.size.y / 2f, box.size.x, box.size.y);
		}
		return new Rect(-1024f, -600f, 2048f, 1200f);
	}

	/// <summary>
	/// Keeps content covering the view; content smaller than the view is centred in it.
	/// </summary>
	private void Clamp()
	{
		if (content == null)
		{
			return;
		}
		Rect view = GetView();
		Vector3 scale = content.localScale;
		Vector3 position = content.localPosition;
		position.x = ClampAxis(position.x, view.x, view.x + view.width, contentRect.x * scale.x, (contentRect.x + contentRect.width) * scale.x);
		position.y = ClampAxis(position.y, view.y, view.y + view.height, contentRect.y * scale.y, (contentRect.y + contentRect.height) * scale.y);
		content.localPosition = position;
	}

	private static float ClampAxis(float position, float viewMin, float viewMax, float contentMin, float contentMax)
	{
		if (contentMax - contentMin <= viewMax - viewMin)
		{
			return (viewMin + viewMax) / 2f - (contentMin + contentMax) / 2f;
		}
		return Mathf.Min(Mathf.Max(position, viewMax - contentMax), viewMin - contentMin);
	}
}
