using UnityEngine;

public enum ObstacleType {
	Obstacle,
	Text
}

/// <summary>
/// An object on the road: an obstacle, or a level marker whose text plays an effect when passed.
/// </summary>
public class MovingObstacle : MonoBehaviour {
	public ObstacleType type;
	public Animation text;

	// A level marker that appears can be passed again.
	void OnEnable()
	{
		if (type == ObstacleType.Text)
		{
			RoadManager.instance.passed = false;
		}
	}

	public ObstacleType getType()
	{
		return type;
	}

	public void effectText()
	{
		text.Play();
	}
}
