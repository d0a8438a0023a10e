/*
 * Plays the attached AudioSource, then each frame draws its 1024-bin channel-0 spectrum as debug
 * lines in four linear and logarithmic views, offset in height and depth.
 */
using UnityEngine;

public class AudioAnalyzer : MonoBehaviour {
	
	private void Start()
	{
		GetComponent<AudioSource>().Play();
	}
	
	// Update is called once per frame
	void Update () {
		float[] spectrum = GetComponent<AudioSource>().GetSpectrumData (1024, 0, FFTWindow.BlackmanHarris);
		// Runs from 1 to 1022 so that i - 1 and i + 1 stay inside the array.
		for (int i = 1; i < 1023; i++)
		{
			Debug.DrawLine(new Vector3(i - 1, spectrum[i] + 10, 0), new Vector3(i, spectrum[i + 1] + 10, 0), Color.red);
			Debug.DrawLine(new Vector3(i - 1, Mathf.Log(spectrum[i - 1]) + 10, 2), new Vector3(i, Mathf.Log(spectrum[i]) + 10, 2), Color.cyan);
			Debug.DrawLine(new Vector3(Mathf.Log(i - 1), spectrum[i - 1] - 10, 1), new Vector3(Mathf.Log(i), spectrum[i] - 10, 1), Color.green);
			Debug.DrawLine(new Vector3(Mathf.Log(i - 1), Mathf.Log(spectrum[i - 1]), 3), new Vector3(Mathf.Log(i), Mathf.Log(spectrum[i]), 3), Color.yellow);
		}
	}
}
