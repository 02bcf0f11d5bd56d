/*
 * Debug controller for an animated model. OnGUI draws on-screen buttons that either turn the
 * object in 45-degree steps or cross-fade between named animation clips. The buttons only change
 * hSliderValue, and Update applies it every frame as the Y Euler angle.
 */
using UnityEngine;

/// <summary>
/// Warrier manager.
/// </summary>
public class WarrierManager : MonoBehaviour {
	public float hSliderValue = 0.0f;
	private int ibtnPositionX;									//按钮X轴坐标
	public int ibtnNum  = 10;									//按钮数量
	public int ibtnInitPosY	= 50;								//按钮Y轴坐标的初始值
	private int ibtnPositionY	= 50;							//按钮Y轴坐标
	private int ibtnPositionSizeX	= 100;						//按钮X方向大小
	private int ibtnPositionSizeY	= 30;						//按钮Y方向大小
	
	void Start () 
	{
		// Fixed once in Start, so resizing the screen later does not move the column.
		ibtnPositionX = Screen.width - 120;
		animation.wrapMode = WrapMode.Loop;
		animation.Play ("idle");
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () 
	{
		// X and Z are reset to 0 every frame. Values past 360 still work, e.g. 405 faces like 45.
		transform.eulerAngles = new Vector3(0, hSliderValue, 0);
	}
	
	/// <summary>
	/// Draws the debug buttons.
	/// </summary>
    void OnGUI()
    {
		// Centred pair 70 px above the bottom: with width 800, RIGHT sits at x=200 and LEFT at
		// x=500.
		if (GUI.Button(new Rect(Screen.width / 2 - ibtnPositionSizeX*2, Screen.height - 70, ibtnPositionSizeX, ibtnPositionSizeY), "RIGHT"))    //右转Direction调试按钮
        {
			hSliderValue += 45;
        }
        if (GUI.Button(new Rect(Screen.width / 2 + ibtnPositionSizeX, Screen.height - 70, ibtnPositionSizeX, ibtnPositionSizeY), "LEFT"))    //左转Direction调试按钮
        {
			hSliderValue -= 45;
        }
     	
		// Row y = ibtnInitPosY + n*ibtnPositionY, so with 50 and 50 the rows are at 100, 150, up
		// to 350, with 20 px gaps.
		if (GUI.Button(new Rect(ibtnPositionX, ibtnInitPosY + 1 * ibtnPositionY, ibtnPositionSizeX, ibtnPositionSizeY), "Idle"))    //Idle动作调试按钮 
        {
			animation.CrossFade("idle",0.1f);
           	animation.wrapMode = WrapMode.Loop;
        }
        if (GUI.Button(new Rect(ibtnPositionX, ibtnInitPosY + 2 * ibtnPositionY, ibtnPositionSizeX, ibtnPositionSizeY), "Walk"))    //Walk动作调试按钮
        {
			animation.CrossFade("Walk",0.1f);
           	animation.wrapMode = WrapMode.Loop;
        }
		if (GUI.Button(new Rect(ibtnPositionX, ibtnInitPosY + 3 * ibtnPositionY, ibtnPositionSizeX, ibtnPositionSizeY), "Run"))    //Run动作调试按钮
        {
			animation.CrossFade("Run",0.1f);
           	animation.wrapMode = WrapMode.Loop;
        }
        if (GUI.Button(new Rect(ibtnPositionX, ibtnInitPosY + 4 * ibtnPositionY, ibtnPositionSizeX, ibtnPositionSizeY), "Attack"))    //Attack动作调试按钮
        {
			animation.CrossFade("Attack",0.1f);
           	// Attack and the two deaths use WrapMode.Default rather than Loop.
           	animation.wrapMode = WrapMode.Default;
        }
     	if (GUI.Button(new Rect(ibtnPositionX, ibtnInitPosY + 5 * ibtnPositionY, ibtnPositionSizeX, ibtnPositionSizeY), "Die1"))    //Die1动作调试按钮
        {
			// Label Die1 plays the clip named Die01, and Die2 plays Die02.
			animation.CrossFade("Die01",0.1f);
           	animation.wrapMode = WrapMode.Default;
        }
        if (GUI.Button(new Rect(ibtnPositionX, ibtnInitPosY + 6 * ibtnPositionY, ibtnPositionSizeX, ibtnPositionSizeY), "Die2"))    //Die2动作调试按钮
        {
			animation.CrossFade("Die02",0.1f);
           	animation.wrapMode = WrapMode.Default;
        }

    }
}
