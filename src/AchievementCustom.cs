/*
 * Holds inspector-set achievement identifier strings, reached through a static accessor that looks
 * up the scene's component on first use and caches it.
 */
using UnityEngine;

public class AchievementCustom : MonoBehaviour
{
	private static AchievementCustom _instance;
	public static AchievementCustom instance{
		get{
		  if(_instance ==null){
				_instance = FindObjectOfType<AchievementCustom>();
			}
			return _instance;
		}
	}

    public string _100POINTS;
    public string _200POINTS;
    public string _500POINTS;
    public string _1000POINTS;
    public string _2000POINTS;
    public string _10POINTS_CON;
    public string _SUICIDE;

}
