/*
 * Connects this object's tk2dButton to the road panel. Pressing starts zoom in, zoom out, or both,
 * depending on the flags. Releasing always finishes the zoom.
 */
using UnityEngine;

public class ControllerZoom : MonoBehaviour {

	public DraggablePanel road;
	public bool ZoomOut = false;
	public bool ZoomIn = true;

	void Start () {
		tk2dButton button = this.GetComponent<tk2dButton>();
		if (this.ZoomIn) {
			button.ButtonDownEvent+=new tk2dButton.ButtonHandlerDelegate(this.OnZoomInStart);
		}
		if (this.ZoomOut) {
			button.ButtonDownEvent+=new tk2dButton.ButtonHandlerDelegate(this.OnZoomOutStart);
		}
		
		button.ButtonUpEvent+=new tk2dButton.ButtonHandlerDelegate(this.OnZoomFinish);
	}

	public void OnZoomInStart(tk2dButton button){
		road.ZoomInStart ();
	}

	public void OnZoomOutStart(tk2dButton button){
		road.ZoomOutStart ();
	}

	public void OnZoomFinish(tk2dButton button){
		road.ZoomFinish ();
	}

}
