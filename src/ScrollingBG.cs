/*
 * Scrolls background layer materials vertically at per-layer speeds while RoadManager.running is
 * set, but only for Parallax; ColorMix and Round hide every layer. switchBG cycles Parallax,
 * ColorMix, Round and reruns Init to match.
 */
using UnityEngine;

public class ScrollingBG : MonoBehaviour {
	public BackgroundType backgroundType;
	public GameObject[] scrollBGs;
	public float[] speeds;
	private Material[] mats;
	private int hueVal;
	
	public enum BackgroundType {
		Parallax,
		ColorMix,
		Round
	}
	
	void Start () {
		Init();
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		if (RoadManager.running)
		{
			switch (backgroundType) {
				case BackgroundType.Parallax:
					for (int i = 0; i < mats.Length; i++)
					{
						// Offset is time × speed wrapped below 1, e.g. speed 0.1 at 12.5 s gives
						// 0.25; sharedMaterial means every renderer using it scrolls too.
						mats [i].SetTextureOffset("_MainTex", new Vector2 (0, Time.time * speeds [i] % 1.0f));
					}
					break;
				case BackgroundType.ColorMix:
					break;
				case BackgroundType.Round:
					break;
			}
		}
	}
	
	private void switchBG() {
		switch (backgroundType) {
			case BackgroundType.Parallax:
				backgroundType = BackgroundType.ColorMix;			
				break;
			case BackgroundType.ColorMix:
				backgroundType = BackgroundType.Round;
				break;
			case BackgroundType.Round:
				backgroundType = BackgroundType.Parallax;
				break;
		}
		
		Init();
	}
	
	private void Init() {
		switch (backgroundType) {
			case BackgroundType.Parallax:
				gameObject.SetActive(true);
				// Quality levels 0 and 1 show and scroll only the first layer; higher levels need
				// one speeds entry per layer.
				if (QualitySettings.GetQualityLevel() <= 1)
				{
					mats = new Material[1];
					scrollBGs[0].SetActive(true);
						mats [0] = scrollBGs [0].GetComponent<Renderer> ().sharedMaterial;					
				}
				else 
				{
					mats = new Material[scrollBGs.Length];	
					for (int i = 0; i < scrollBGs.Length; i++)
					{
						scrollBGs[i].SetActive(true);
						mats [i] = scrollBGs [i].GetComponent<Renderer> ().sharedMaterial;
					}
				}
				break;
			case BackgroundType.ColorMix:
				for (int i = 0; i < scrollBGs.Length; i++)
				{
					scrollBGs[i].SetActive(false);
				}
				break;
			case BackgroundType.Round:
				for (int i = 0; i < scrollBGs.Length; i++)
				{
					scrollBGs[i].SetActive(false);
				}
				break;
		}
	}
}
