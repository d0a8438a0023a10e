/*
 * Handles 2D trigger contacts while the road is running. A text obstacle, when the road is not yet
 * marked passed, plays level sounds, upgrades and blinks the road, and marks it passed. Any other
 * obstacle calls collision, and score and heart objects go to the road manager. A flag set during
 * a bounce blocks further contacts until Update's countdown clears it.
 */
using UnityEngine;

public class PlayerLine : MonoBehaviour
{
    /// <summary>
    /// While true, every trigger is ignored. It is set only by a score or heart pickup while the
    /// snake drawer reports a bounce.
    /// </summary>
    private bool checkHitMultipleTime;
    float timer = 0.2f;
    private void OnTriggerEnter2D(Collider2D c)
    {
        if (RoadManager.running && checkHitMultipleTime==false)
        {
            if (c.gameObject.CompareTag("obstacle"))
            {
                MovingObstacle obstacle = c.gameObject.GetComponent<MovingObstacle>();
                if (obstacle.getType() == ObstacleType.Text)
                {
                    // The passed check lets the level effects run once, until passed is reset.
                    if (!RoadManager.instance.passed)
                    {
                        obstacle.effectText();
                        // The new-level clip plays only from level 2 on. The second sound plays at
                        // every level.
                        if (RoadManager.instance.level > 1)
                        {
                            Audio.instance.PlaySound(Audio.instance.inGame_NewLevel);
                        }
                        Audio.instance.PlaySound(Audio.instance.inGame_NewLevel_Sound);
                        RoadManager.instance.upgradeRoadColor();
                        RoadManager.instance.blinkingRoad();
                        RoadManager.instance.passed = true;
                    }
                }
                else
                {
                    RoadManager.instance.collision();
                }
            }
            else if (c.gameObject.CompareTag("score"))
            {
                if (RoadManager.instance.snakeDrawer.bounced)
                {
                    checkHitMultipleTime = true;
                }
                RoadManager.instance.scoreUp(c.gameObject);
            }
            else if (c.gameObject.CompareTag("heart"))
            {
                if (RoadManager.instance.snakeDrawer.bounced)
                {
                    checkHitMultipleTime = true;
                }
                RoadManager.instance.heartUp(c.gameObject);
            }
        }
    }
     void Update()
    {
        timer = timer - Time.deltaTime;
        // The timer is not restarted when the flag is set, so a flag set 0.15s into a cycle clears
        // about 0.05s later.
        if (timer <= 0f)
        {
            timer = 0.2f;
            checkHitMultipleTime = false;

        }

    }
}
