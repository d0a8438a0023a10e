/*
 * Turns touch halves or arrow keys into a lateral offset that handleInput returns each frame.
 * Holding pushes outward with rising acceleration; releasing pulls back to zero, where a small
 * sine wobble is reported instead. Passing ±limit starts a 0.5 s penalty with wall sound and road
 * blink, during which input is ignored and the pull back is fast.
 */
using UnityEngine;

public class InputHandler : MonoBehaviour {
	private float backFactor = 1.0f;
	private float acc = 0.1f;
	private float backAcc = 0.1f;
	private bool back, goOut;
	private float backSpeed;
	private float downTime;
	private bool penalty;
	private float penaltyTime;
	private int factor = 1;
	private bool fresh = true;
	private int avoidSpeed = 7;
	private float sineVal;
	private float sineSpeed = 0.4f;
	private bool sineMode;
	private float limit = 2.0f;
	private float offset;
	public bool isEnableTouch = true;
	private float sineSize = 0.05f;
	private bool isCheckMenu = false;
	private bool isAllowCheckMenu = true;
	
	/// <summary>
	/// Ramps from 0.1 to 0.9 over the first 0.2 s of a hold, e.g. t = 0.1 gives 0.5, then stays at
	/// 0.9.
	/// </summary>
	private float getAcc(float t) {
		if (t < 0.2f) {
			return 0.1f + 4 * t;
		}
		return 0.9f;
	}
	
	public void reset() {
		offset = 0;
		downTime = 0;
		penalty = false;
		RoadManager.instance.snakeDrawer.bounced = false;
		fresh = true;
		sineVal = 0;
	}
	
	
	public float handleInput(out float sine)
	{
		if(!isEnableTouch)
		{
			sine = 0;
			return 0;
		}
		if(!penalty){
			// Checked only outside a penalty, so one wall hit starts one penalty.
			if(offset > limit || offset < -limit){ 
				acc = 0;
				penalty = true;
				RoadManager.instance.snakeDrawer.bounced = true;
				penaltyTime = Time.time;
				RoadManager.instance.blinkingRoad();
				Audio.instance.PlaySound(Audio.instance.wallSound);
			}
		}
		if(Time.time - penaltyTime > 0.5f){
			penalty = false;
			RoadManager.instance.snakeDrawer.bounced = false;
		}
		if(!penalty)
		{
			if(Input.GetMouseButton(0) || Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.RightArrow))
            { 
				back = false;
				if(goOut){ 
					acc = getAcc(Time.time - downTime);
				}
				else if(fresh) {
					downTime = Time.time;
					// From centre, downTime is backdated 0.1 s so the next frame's ramp starts at
					// 0.5 rather than 0.1.
					if(offset == 0) {
						downTime-=0.1f;
					}
					acc = 0.1f;
				}
				fresh = false;
				goOut = true;
				sineMode = false;
				sineVal = 0;
				factor = 1;
				// && binds before ||: a left-half mouse hold or the left arrow.
				if(Input.mousePosition.x < Screen.width *0.5f && Input.GetMouseButton(0)|| Input.GetKey(KeyCode.LeftArrow))
                {
					if(isAllowCheckMenu && checkMenu())
                    {
						if(!isCheckMenu)
						{
							// Scheduled once per corner press; after 0.2 s the corner check is
							// blocked for 0.5 s.
							Invoke("timeoutMenu", 0.2f);
						}
						isCheckMenu = true;
					}
					else 
					{
						isCheckMenu = false;
						// Steering back across centre doubles the step at acc 1; clearing goOut
						// keeps the ramp from replacing acc next frame.
						if(offset > 0) {
							factor = 2;
							acc = 1;
							goOut= false;
						}
						Audio.instance.PlaySoundOnlyNotPlay(Audio.instance.move_left);
						// At acc 0.9, factor 1, avoidSpeed 7 and 60 fps each frame moves 0.105,
						// reaching the limit of 2 in about 19 frames.
						offset -= acc * factor * avoidSpeed * Time.deltaTime;
					}
				} 
				if(Input.mousePosition.x >= Screen.width *0.5f && Input.GetMouseButton(0) || Input.GetKey(KeyCode.RightArrow))
                {
					if(offset < 0) {
						factor= 2;
						acc = 1;
						goOut = false;
					}
					Audio.instance.PlaySoundOnlyNotPlay(Audio.instance.move_right);
					offset += acc * factor * avoidSpeed * Time.deltaTime;
				}
			}
			else 
			{
				isCheckMenu = false;
				fresh = true;
				factor = 1;
                goOut = false;
				if(back){
					backAcc = getAcc(Time.time - downTime);
				}
				else{
					downTime= Time.time;
					backAcc = 0.1f;
				}
				back= true;
				if(backAcc > 4) {
					backAcc = 4;
				}
				if(penalty){	
					backAcc = 12;
				}
				if(offset > 0) {
					offset -= backAcc * backFactor * avoidSpeed  * Time.deltaTime;
					if(offset < 0) {
						offset = 0;
					}
				}
				else if(offset < 0){
					offset += backAcc * backFactor * avoidSpeed  * Time.deltaTime;
					if(offset > 0) {
						offset = 0;
					}
				}
				else 
				{
					// Only when exactly centred does the wobble phase advance, 0.4 per frame.
					penalty = false;
					RoadManager.instance.snakeDrawer.bounced = false;
					sineMode = true;
					sineVal += sineSpeed;
				}
			}
		}
		else{
			isCheckMenu = false;
			fresh = true;
			factor = 1;
          goOut = false;
			if(back){
				backAcc = getAcc(Time.time - downTime);
			}
			else{
				downTime= Time.time;
				backAcc = 0.1f;
			}
			back= true;
			if(backAcc > 4) {
				backAcc = 4;
			}
			if(penalty){
				backAcc = 12;
			}
			if(offset > 0) {
				offset -= backAcc * backFactor * avoidSpeed  * Time.deltaTime;
				if(offset < 0) {
					offset = 0;
				}
			}
			else if(offset < 0){
				offset += backAcc * backFactor * avoidSpeed  * Time.deltaTime;
				if(offset > 0) {
					offset = 0;
				}
			}
			else 
			{
				penalty = false;
				RoadManager.instance.snakeDrawer.bounced = false;
				sineMode = true;
				sineVal += sineSpeed;
			}
		}
		if(offset != 0)
		{
			sine = 0;
		}
		else 
		{
			// Amplitude 0.05, reported only at offset zero so steering and wobble never mix.
			sine = Mathf.Sin(sineVal) * sineSize;
		}
		return offset;
	}
	
	private bool checkMenu()
	{
		// Menu corner: first touch within the left 15% and bottom 10% of the screen.
		if(Input.touchCount > 0 && Input.GetTouch(0).position.x < Screen.width * 0.15f && Input.GetTouch(0).position.y < Screen.height * 0.1f)
		{
			return true;
		}
		return false;
	}
	
	private void timeoutMenu()
	{
		isAllowCheckMenu=false;
		Invoke("allowCheckMenu", 0.5f);
	}
	
	private void allowCheckMenu()
	{
		isAllowCheckMenu=true;
	}
}
