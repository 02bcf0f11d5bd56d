/*
 * Forwards EasyTouch pinch gestures to an MCScroll: both pinch handlers are attached to
 * EasyTouch's static events while enabled and detached when disabled or destroyed.
 */
using UnityEngine;

public class MCEasyTouchRotatePinch : MonoBehaviour {

	#pragma warning disable 618
	public MCScroll mcScroll;
	public GameObject rotationPoint;
	public float twistSpeed = 1.5f;


	void OnEnable(){
		EasyTouch.On_PinchIn += On_PinchIn;
		EasyTouch.On_PinchOut += On_PinchOut;
	}
	
	void OnDisable(){
		UnsubscribeEvent();
	}
	
	void OnDestroy(){
		UnsubscribeEvent();
	}
	
	/// <summary>
	/// Removing a handler that is not attached leaves the event unchanged, so calling this twice is
	/// harmless.
	/// </summary>
	void UnsubscribeEvent(){
		EasyTouch.On_PinchIn -= On_PinchIn;
		EasyTouch.On_PinchOut -= On_PinchOut;
	}
	
	//-------------------------------------------------------------------------
	// Handlers
	//-------------------------------------------------------------------------
	void On_Cancel2Fingers(Gesture gesture){
	
	}
	
	void On_DragStart(Gesture gesture){
		
	}
	
	
	void On_Drag (Gesture gesture){
	
	}
	
	void On_TouchStart2Fingers (Gesture gesture){
		
	}
	
	void On_TouchDown2Fingers(Gesture gesture){
		
	}
	
	void On_PinchIn(Gesture gesture){
		
		// Pinching in passes false, pinching out passes true.
		mcScroll.Pinch(false);
	}
	
	void On_PinchOut (Gesture gesture){
		
		mcScroll.Pinch(true);
		
	}
	
	
	void On_Twist (Gesture gesture){
	
	}

}
