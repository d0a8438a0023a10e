/*
 * Gives static access, found and cached on first use, to an inspector-assigned MMS_API.
 */
using UnityEngine;

public class MMSManager : MonoBehaviour
{
	
	private static MMSManager _instance;
	public static MMSManager instance{
		get{
		  if(_instance ==null){
				_instance = FindObjectOfType<MMSManager>();
			}
			return _instance;
		}
	}
	
	public MMS_API mms;
}
