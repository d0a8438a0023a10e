/*
 * Tests the game's components one at a time in the scene inherited from SceneTest, moving time
 * forward in 1/60 s frames with Engine.Step or in longer spans with Scene.Wait. Each test sets up
 * objects, pools or prefabs and triggers them by message or direct call. It then checks colours,
 * positions, alphas, active states, Engine.events and Engine.linesDrawn. Many checks fall inside
 * timing windows, so changing a component's durations or easing can move its state out of the
 * window a check expects.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Vectrosity;
using Xunit;

public class ComponentTests : SceneTest
{
	/// <summary>
	/// Presses the button, presses it again five frames later, and follows the sprite's red channel
	/// through a second of frames to check that the flash dips to 0.7 and recovers fully.
	/// </summary>
	[Fact]
	public void AButtonPressFlashesItsGreyDownAndBackOnceAndComesBackFromDisablingAtItsColour()
	{
		GameObject button = scene.store.buyHearts10;
		UI2DSprite sprite = button.GetComponent<UI2DSprite>();
		Send("BuyHearts10", "OnPress", true);
		float least = 1, previous = 1;
		int turns = 0;
		for (int i = 0; i < 60; i++)
		{
			if (i == 5)
			{
				button.SendMessage("OnPress", true);
			}
			Engine.Step(1 / 60f);
			// A turn counts when the previous frame was at the lowest red so far and this frame
			// rose, which is the bottom of a dip; with reds 1, 0.85, 0.7, 0.85 the rise to 0.85
			// counts one turn. least is updated only after this check, so each frame is compared
			// with earlier frames only.
			turns += previous < least + 1e-6f && sprite.color.r > previous ? 1 : 0;
			least = System.Math.Min(least, sprite.color.r);
			previous = sprite.color.r;
		}
		Assert.Equal(0.7f, least, 3);
		// Only a rise from the lowest value so far counts, so the flash turned upward from its
		// bottom exactly once despite the second press.
		Assert.Equal(1, turns);
		Assert.Equal(1, sprite.color.r);
		button.SendMessage("OnPress", true);
		// Waits into the flash from this press, then toggles the hover behaviour off and on; the
		// red must be back at full, not left mid-flash.
		Scene.Wait(0.1f);
		button.GetComponent<ButtonHoverBehaviour>().enabled = false;
		button.GetComponent<ButtonHoverBehaviour>().enabled = true;
		Assert.Equal(1, sprite.color.r);
	}

	/// <summary>
	/// At 0.4 s the home is still parked at x 1080; by 1.6 s it has slid to 0.
	/// </summary>
	[Fact]
	public void AHelpScreensHomeSlidesInFromTheScreenEdgeAfterHalfASecond()
	{
		Transform home = scene.objects["HelpHome"].transform;
		Send("Help", "OnPlayAnimation");
		Scene.Wait(0.4f);
		Assert.Equal(1080, home.localPosition.x);
		Scene.Wait(1.2f);
		Assert.Equal(0, home.localPosition.x);
	}

	[Fact]
	public void AFloatingElementDriftsBetweenPointsOnOppositeSidesOfItsCentre()
	{
		Floating floating = new GameObject("Floating").AddComponent<Floating>();
		floating.transform.localPosition = new Vector3(-31, 56, 0);
		floating.StartAnim();
		float least = 0, most = 0;
		for (int i = 0; i < 900; i++)
		{
			Engine.Step(1 / 60f);
			Vector3 d = floating.transform.localPosition - new Vector3(-31, 56, 0);
			// Projects the offset from the start point onto the unit direction at this angle in
			// radians, giving a signed distance along that line; within 900 frames (15 s) it must
			// pass 38 on both sides.
			float along = d.x * Mathf.Cos(0.65449846f) + d.y * Mathf.Sin(0.65449846f);
			least = System.Math.Min(least, along);
			most = System.Math.Max(most, along);
		}
		Assert.True(least < -38 && most > 38);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AMovingSpriteFadesItsTailsInAwayFromItsStartAndOutBackThere(bool is2DSprite)
	{
		GameObject go = Scene.Prefab("Mover");
		if (is2DSprite)
		{
			go.AddComponent<UI2DSprite>();
		}
		else
		{
			go.AddComponent<UISprite>().spriteName = "arrow";
		}
		Motion motion = go.AddComponent<Motion>();
		motion.is2DSprite = is2DSprite;
		motion.delta = 10;
		// The fields are set before SetActive(true), so they are already in place when the object
		// becomes active.
		go.SetActive(true);
		// tails is a private field read by reflection, so renaming it breaks this test; the alpha
		// checked below is each tail's UIWidget alpha.
		UIWidget[] tails = ((GameObject[])typeof(Motion).GetField("tails", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(motion)).Select(t => t.GetComponent<UIWidget>()).ToArray();
		Assert.All(tails, t => Assert.Equal(0, t.alpha));
		go.transform.localPosition = new Vector3(50, 0, 0);
		Scene.Wait(1);
		// After a 50-unit move and one second, the four tails hold alphas that step down by 0.1
		// from 0.4, compared after rounding to three places.
		Assert.Equal(new[] { 0.4f, 0.3f, 0.2f, 0.1f }, tails.Select(t => (float)System.Math.Round(t.alpha, 3)));
		go.transform.localPosition = Vector3.zero;
		Scene.Wait(0.5f);
		// Moving back to the start fades every tail to 0 and clears isActive.
		Assert.All(tails, t => Assert.Equal(0, t.alpha));
		Assert.False(motion.isActive);
	}

	[Fact]
	public void ATransitionFadesTheOverlayThenRunsItsCallbackOnceAndWithoutAnOverlayAtOnce()
	{
		UIPanel overlay = scene.objects["Overlay"].GetComponent<UIPanel>();
		int calls = 0;
		scene.transition.TransitionIn(() => calls++, 5);
		Scene.Wait(0.1f);
		// A tenth of a second in, the fade is under way but not finished.
		Assert.InRange(overlay.alpha, 0.1f, 0.9f);
		Scene.Wait(1);
		Assert.Equal(1, overlay.alpha);
		scene.transition.TransitionOut(() => calls++, 5);
		Scene.Wait(1);
		Assert.Equal(0, overlay.alpha);
		Assert.Equal(2, calls);
		// Three transitions are chained by their callbacks; only the innermost one counts, and it
		// must run once within three seconds.
		scene.transition.TransitionIn(() => scene.transition.TransitionOut(() => scene.transition.TransitionIn(() => calls++, 5), 5), 5);
		Scene.Wait(3);
		Assert.Equal(3, calls);
		overlay.gameObject.SetActive(false);
		// With the overlay inactive, the callback runs at once, with no wait before the check.
		TransitionScene.instance.TransitionIn(() => calls++, 5);
		Assert.Equal(4, calls);
	}

	[Fact]
	public void EachScoreEffectTypePlaysAndGoesBackToItsPoolAndAReusedType4StartsAgainFresh()
	{
		PathologicalGames.SpawnPool pool = PathologicalGames.PoolManager.Pools["ScoreEffect"];
		// Each type is spawned from its own four-ring prefab; after 0.3 s only type2 plays the
		// effect's Animation, and only type3 and type5 play the first three rings'.
		foreach (ScoreEffect.ScoreEffectType type in System.Enum.GetValues(typeof(ScoreEffect.ScoreEffectType)))
		{
			Transform prefab = Scene.Rings("Effect" + type, type, 4).transform;
			ScoreEffect effect = pool.Spawn(prefab, Vector3.zero, Quaternion.identity).GetComponent<ScoreEffect>();
			Scene.Wait(0.3f);
			Assert.Equal(type == ScoreEffect.ScoreEffectType.type2, effect.GetComponent<Animation>().isPlaying);
			bool rings = type == ScoreEffect.ScoreEffectType.type3 || type == ScoreEffect.ScoreEffectType.type5;
			Assert.All(effect.rounds.Take(3), r => Assert.Equal(rings, r.GetComponent<Animation>().isPlaying));
			Scene.Wait(1.3f);
			// By 1.6 s the effect has gone back to the pool, so the next Spawn of the same prefab
			// returns the same transform.
			Assert.False(effect.gameObject.activeInHierarchy);
			Assert.Same(effect.transform, pool.Spawn(prefab, Vector3.zero, Quaternion.identity));
		}
		Transform ringsPrefab = Scene.Rings("Rings", ScoreEffect.ScoreEffectType.type4, 4).transform;
		ScoreEffect rings4 = pool.Spawn(ringsPrefab, Vector3.zero, Quaternion.identity).GetComponent<ScoreEffect>();
		// The second pass works on the reused instance, so alpha 1 and unit scale at its start
		// show that a reused type4 begins fresh.
		for (int i = 0; i < 2; i++)
		{
			Assert.All(rings4.rounds, r => Assert.Equal(1, r.GetComponent<SpriteRenderer>().color.a));
			Assert.All(rings4.rounds, r => Assert.Equal(Vector3.one, r.transform.localScale));
			Scene.Wait(1);
			// After one second every ring has faded to alpha 0 and doubled in scale.
			Assert.All(rings4.rounds, r => Assert.Equal(0, r.GetComponent<SpriteRenderer>().color.a));
			Assert.All(rings4.rounds, r => Assert.Equal(Vector3.one * 2, r.transform.localScale));
			Scene.Wait(0.4f);
			Assert.False(rings4.gameObject.activeInHierarchy);
			Assert.Same(rings4.transform, pool.Spawn(ringsPrefab, Vector3.zero, Quaternion.identity));
		}
	}

	[Fact]
	public void ASnakeEffectRisesGrowsAndFadesThenIsResetASecondLater()
	{
		Snake snake = new GameObject("SnakeEffect").AddComponent<Snake>();
		snake.center = new GameObject("Center");
		snake.centerSprite = new GameObject("CenterSprite");
		snake.centerSprite.SetActive(false);
		snake.sprite = snake.centerSprite.AddComponent<SpriteRenderer>();
		snake.SetColor(Color.green);
		Assert.Equal(Color.green, snake.sprite.color);
		// Init(45) shows the sprite, turns the center to 45 degrees about z and scales the sprite
		// to 1.5.
		snake.Init(45);
		Assert.True(snake.centerSprite.activeInHierarchy);
		Assert.Equal(45, snake.center.transform.eulerAngles.z);
		Assert.Equal(Vector3.one * 1.5f, snake.sprite.transform.localScale);
		Scene.Wait(0.5f);
		Assert.True(snake.sprite.transform.localPosition.y > 5);
		Assert.InRange(snake.sprite.color.a, 0.01f, 0.9f);
		// At 1.05 s all of it is back at rest: hidden, at the origin, unit scale, transparent and
		// unrotated.
		Scene.Wait(0.55f);
		Assert.False(snake.centerSprite.activeInHierarchy);
		Assert.Equal(Vector3.zero, snake.sprite.transform.localPosition);
		Assert.Equal(Vector3.one, snake.sprite.transform.localScale);
		Assert.Equal(0, snake.sprite.color.a);
		Assert.Equal(0, snake.center.transform.eulerAngles.z);
	}

	[Fact]
	public void APointTakesItsColoursSpriteAndFadesOutBeforeItGoes()
	{
		MusicScale point = scene.Point(ScoreColorPointType.Special).GetComponent<MusicScale>();
		// A Special point uses colorSprites[1] and a Blue one colorSprites[0]; calling Init after
		// the fade-out restores full alpha.
		Assert.Same(point.colorSprites[1], point.sprite1.sprite);
		point.FadeOut();
		Scene.Wait(1.2f);
		Assert.False(point.gameObject.activeInHierarchy);
		Assert.Equal(0, point.sprite1.color.a);
		point.Init(ScoreColorPointType.Blue);
		Assert.Same(point.colorSprites[0], point.sprite1.sprite);
		Assert.Equal(1, point.sprite1.color.a);
	}

	[Fact]
	public void ParticlesAreGoneAfterOneAndTwoSeconds()
	{
		GameObject adjusted = new GameObject("Adjusted");
		adjusted.AddComponent<ParticleAdjust>();
		GameObject destructed = new GameObject("Destructed");
		destructed.AddComponent<ParticleAutoDestruct>();
		// ParticleAdjust's object must be gone between 0.95 s and 1.05 s, and
		// ParticleAutoDestruct's between 1.9 s and 2.1 s; these null checks hold only if a
		// destroyed object compares equal to null, as Unity objects do.
		Scene.Wait(0.95f);
		Assert.True(adjusted != null);
		Scene.Wait(0.1f);
		Assert.True(adjusted == null);
		Scene.Wait(0.85f);
		Assert.True(destructed != null);
		Scene.Wait(0.2f);
		Assert.True(destructed == null);
	}

	[Fact]
	public void TheAudioAnalyzerPlaysItsSourceAndDrawsTheSpectrumEachFrame()
	{
		GameObject go = Scene.Prefab("Analyzer");
		go.AddComponent<AudioSource>().clip = new AudioClip { name = "music", length = 60 };
		go.AddComponent<AudioAnalyzer>();
		go.SetActive(true);
		Engine.Step(1 / 60f);
		// After one frame the source has played once, which is the only event, and 4 * 1022
		// DrawLine calls have been counted; the next frame adds the same number again.
		Assert.Equal(new[] { "sound music" }, Engine.events);
		Assert.Equal(4 * 1022, Engine.linesDrawn);
		Engine.Step(1 / 60f);
		Assert.Equal(2 * 4 * 1022, Engine.linesDrawn);
	}

	[Fact]
	public void LocalNotificationsReachTheAndroidBridgeWithTheirArgumentsAndOneId()
	{
		SceneManager.debugMode = true;
		LocalNotificationCustom.instance.createNotification("Title", "Text");
		LocalNotificationCustom.instance.ScheduleNotificationAndroid("Title", "Text", 60, 8, 30);
		LocalNotificationCustom.instance.clearNotificationAndroid();
		// EndsWith skips the Java class prefix; currentActivity appears as the class and field
		// joined by a dot, the name AndroidJavaClass.GetStatic gives it, and 1234 is the id in
		// every call.
		Assert.EndsWith(".createNotification(com.unity3d.player.UnityPlayer.currentActivity, 1234, Title, Text)", Engine.events[0]);
		Assert.EndsWith(".scheduleNotification(com.unity3d.player.UnityPlayer.currentActivity, 1234, Title, Text, 60, 8, 30)", Engine.events[1]);
		// The third event is the plain log line between the bridge calls.
		Assert.Equal("Clear noti", Engine.events[2]);
		Assert.EndsWith(".clearNotification(com.unity3d.player.UnityPlayer.currentActivity, 1234)", Engine.events[3]);
	}

	[Fact]
	public void AVectorLineIsRegisteredAndDrawnAndRemovedAndDestroyedOnceWithItsObject()
	{
		GameObject go = new GameObject("Dots");
		go.AddComponent<VisibilityControlAlways>().Setup(new VectorPoints("dots", new Vector2[3], null, 1));
		// Setup draws the line at once, logging its name and its three points.
		Assert.Equal(new[] { "line drawn dots 3" }, Engine.events);
		Object.Destroy(go);
		// One frame after Destroy, the removal and the destruction are each logged once, removal
		// first.
		Engine.Step(1 / 60f);
		Assert.Equal(new[] { "line drawn dots 3", "line removed dots", "line destroyed dots" }, Engine.events);
	}
}
