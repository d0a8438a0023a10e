/*
 * Drives the road game through the scene inherited from SceneTest. Held keys and touches steer the
 * snake, and scene.Hit feeds it obstacles, level markers, points and hearts. The tests then read
 * the snake's offset, the road's state, scores, hearts, the background's texture offsets and
 * Engine.events. Offset is the snake's local x, and RoadBlinks samples the road renderer over 36
 * frames of 1/60 s. Two tests rebuild the scene with Scene.Build to check that the quality level
 * and the cheat settings take effect in a fresh scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoadTests : SceneTest
{
	float Offset
	{
		get { return scene.snake.transform.localPosition.x; }
	}

	/// <summary>Runs frames for 0.6 s; true when the road was hidden in some and shows at the end.</summary>
	bool RoadBlinks()
	{
		bool hidden = false;
		for (int i = 0; i < 36; i++)
		{
			Engine.Step(1 / 60f);
			// hidden records any frame in which the road renderer was off; the renderer must be on
			// again after the last frame.
			hidden |= !scene.road.road.enabled;
		}
		return hidden && scene.road.road.enabled;
	}

	[Fact]
	public void ArrowKeysSteerFasterTheLongerHeldAndReleasedTheSnakeSpringsBackAndWobbles()
	{
		Engine.keys.Add(KeyCode.RightArrow);
		Scene.Wait(0.1f);
		float first = Offset;
		Scene.Wait(0.1f);
		// The distance gained in the second 0.1 s beats that of the first, so steering speeds up
		// while the key is held; the move sound plays only once for the whole hold.
		Assert.True(Offset - first > first);
		Assert.Single(Engine.events, "sound move_right");
		Engine.keys.Clear();
		Scene.Wait(1);
		float wobble = Offset;
		Engine.Step(1 / 60f);
		// A second after release the snake is near the centre but still moving between frames,
		// which is the wobble.
		Assert.InRange(Offset, -0.05f, 0.05f);
		Assert.NotEqual(wobble, Offset);
		Engine.keys.Add(KeyCode.LeftArrow);
		Scene.Wait(0.1f);
		Assert.True(Offset < -0.1f);
	}

	[Fact]
	public void PastTheLimitTheSnakeBouncesBackWhileTheRoadBlinks()
	{
		Engine.keys.Add(KeyCode.LeftArrow);
		float farthest = 0;
		// Steps frames until the drawer flags a bounce, tracking the most negative offset reached
		// on the way.
		while (!scene.road.snakeDrawer.bounced)
		{
			Engine.Step(1 / 60f);
			farthest = System.Math.Min(farthest, Offset);
		}
		Assert.True(farthest < -2);
		Assert.True(Offset > farthest);
		Assert.Contains("sound wallSound", Engine.events);
		Assert.True(RoadBlinks());
	}

	[Fact]
	public void ATouchSteersToItsHalfOfTheScreenButTheBottomLeftCornerIsAMenuTap()
	{
		Scene.Touch(50, 50);
		Scene.Wait(0.15f);
		// A touch at (50, 50) is in the bottom-left corner, so it must not steer at all.
		Assert.Equal(0, Offset);
		Scene.Touch(900, 1000);
		Scene.Wait(0.2f);
		// A touch at (900, 1000) must count as the right half, since the offset grows positive.
		Assert.True(Offset > 0.1f);
	}

	[Fact]
	public void AnObstacleEndsTheRunAndLaterContactsCountNoMore()
	{
		scene.Hit(scene.Obstacle(ObstacleType.Obstacle));
		Assert.False(RoadManager.running);
		Assert.Contains("game over", Engine.events);
		// A heart hit after game over leaves the hearts at 0.
		scene.Hit(scene.Heart());
		Assert.Equal(0, PlayerData.currentHearts);
	}

	[Fact]
	public void EachLevelMarkerMovesTheRoadToTheNextLevelOnce()
	{
		GameObject marker = scene.Obstacle(ObstacleType.Text);
		scene.Hit(marker);
		// The same marker hit twice raises the level once; its sound is the only event, and the
		// road then blinks.
		scene.Hit(marker);
		Assert.Equal(2, scene.road.level);
		Assert.Equal(Color.green, scene.road.road.color);
		Assert.True(marker.GetComponent<Animation>().isPlaying);
		Assert.Equal(new[] { "sound inGame_NewLevel_Sound" }, Engine.events);
		Assert.True(RoadBlinks());
		scene.Hit(scene.Obstacle(ObstacleType.Text));
		Assert.Equal(3, scene.road.level);
		// The next marker plays under a different sound name.
		Assert.Contains("sound inGame_NewLevel", Engine.events);
	}

	[Fact]
	public void APointPlaysItsColoursRingFadesOutAndItsFlyScoreAddsTheScoreOnArrival()
	{
		GameObject point = scene.Point(ScoreColorPointType.Blue);
		scene.Hit(point);
		Assert.Equal(ScoreEffect.ScoreEffectType.type4, Object.FindObjectOfType<ScoreEffect>().scoreStyle);
		FlyEffect fly = Object.FindObjectOfType<FlyEffect>();
		// At 1.1 s the point is gone but the score is unchanged; it reaches 1 only when the fly
		// effect arrives and goes inactive, by 2.2 s.
		Scene.Wait(1.1f);
		Assert.False(point.activeInHierarchy);
		Assert.Equal(0, GameData.instance.score);
		Scene.Wait(1.1f);
		Assert.Equal(1, GameData.instance.score);
		Assert.False(fly.gameObject.activeInHierarchy);
		scene.Hit(scene.Point(ScoreColorPointType.Special));
		Assert.Equal("ScoreEffectSpecial", Object.FindObjectOfType<ScoreEffect>().namePool);
	}

	[Fact]
	public void AHeartPlaysItsEffectAndAddsOneHeart()
	{
		GameObject heart = scene.Heart();
		scene.Hit(heart);
		Assert.Equal(1, PlayerData.currentHearts);
		Assert.True(heart.GetComponent<HeartEffects>().heartEffects.activeInHierarchy);
		// The heart's sprite is hidden while its effect plays and is enabled again once the heart
		// goes inactive.
		Assert.False(heart.GetComponent<SpriteRenderer>().enabled);
		Scene.Wait(1.1f);
		Assert.False(heart.activeInHierarchy);
		Assert.True(heart.GetComponent<SpriteRenderer>().enabled);
	}

	[Fact]
	public void AfterABounceOnePickupBlocksTheNextForUpTo0_2s()
	{
		// With bounced set directly, the first heart counts, the second straight after it is
		// blocked, and a third 0.2 s later counts again.
		scene.road.snakeDrawer.bounced = true;
		scene.Hit(scene.Heart());
		scene.Hit(scene.Heart());
		Assert.Equal(1, PlayerData.currentHearts);
		Scene.Wait(0.2f);
		scene.Hit(scene.Heart());
		Assert.Equal(2, PlayerData.currentHearts);
	}

	[Fact]
	public void TheBackgroundScrollsWhileTheRoadRunsAndOnlyItsFirstLayerAtLowQuality()
	{
		Material first = scene.background.scrollBGs[0].GetComponent<Renderer>().sharedMaterial;
		Material last = scene.background.scrollBGs[2].GetComponent<Renderer>().sharedMaterial;
		Scene.Wait(0.5f);
		Assert.NotEqual(0, last.GetTextureOffset("_MainTex").y);
		scene.Hit(scene.Obstacle(ObstacleType.Obstacle));
		float stopped = first.GetTextureOffset("_MainTex").y;
		Scene.Wait(0.5f);
		// Once the obstacle stops the run, the first layer's offset stays fixed.
		Assert.Equal(stopped, first.GetTextureOffset("_MainTex").y);

		// qualityLevel is set before Scene.Build so that the new scene reads it; at level 1 only
		// layer 0 scrolls, and layer 2 stays at 0.
		Engine.qualityLevel = 1;
		scene = Scene.Build();
		first = scene.background.scrollBGs[0].GetComponent<Renderer>().sharedMaterial;
		last = scene.background.scrollBGs[2].GetComponent<Renderer>().sharedMaterial;
		Scene.Wait(0.5f);
		Assert.NotEqual(0, first.GetTextureOffset("_MainTex").y);
		Assert.Equal(0, last.GetTextureOffset("_MainTex").y);
	}

	[Fact]
	public void TheCheatMenuKeepsTheStartDifficultyInRangeAndTheNextRunStartsThere()
	{
		// Decreasing gives 1 and twelve increases give 10, so the value is held within 1 to 10.
		Send("Cheat", "decreaseDiff");
		Assert.Equal("1", scene.cheat.startDiff.text);
		for (int i = 0; i < 12; i++)
		{
			Send("Cheat", "increaseDiff");
		}
		Assert.Equal("10", scene.cheat.startDiff.text);
		Send("Cheat", "toggleDebugMode");
		Assert.Equal("ON", scene.cheat.debugMode.text);
		// The rebuilt scene starts at level 10 and keeps debug mode ON, so both settings outlive
		// the old scene.
		scene = Scene.Build();
		Assert.Equal(10, scene.road.level);
		Assert.Equal("ON", scene.cheat.debugMode.text);
	}
}
