/*
 * Slides the home object in from a local x equal to the screen width, after half a second.
 */
using UnityEngine;

public class HelpUI : MonoBehaviour
{
	public GameObject home;

	
	public void OnPlayAnimation()
	{
		
		iTween.MoveFrom(home,iTween.Hash("position",new Vector3(ScreenResolution.instance.screenWidth,home.transform.localPosition.y,0),"islocal",true,"time",1f,"easetype",iTween.EaseType.easeInOutQuad,"delay",0.5f));
	}
}
