/*
 * Checks texture, light, colour and particle effects frame by frame. Each test drives the host
 * with Frame and Wait, then compares a material offset, scale, colour, light intensity or emitter
 * flag between two moments. Most checks are therefore that something moved or stayed still, not
 * exact values. Offset reads a named object's mainTextureOffset through its renderer's material.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class EffectsTests : GameTest {
	static Vector2 Offset(string name) {
		return GameObject.Find(name).renderer.material.mainTextureOffset;
	}

	[Fact]
	public void MenuBackgroundsScrollAndTheLoadingSheetSteps() {
		host = new Host(RuntimePlatform.LinuxPlayer, SystemLanguage.English, 480, 320, prefs);
		// A host made without Boot starts at the logo scenes; StartUpTests shows them reaching
		// __LogoGame at 2.2 s.
		host.Wait(2.2f);
		Assert.Equal("__LogoGame", Application.loadedLevelName);
		host.Frame();
		// A scale of 0.2 by 0.5 means each frame shows a fifth of the sheet's width and half its
		// height.
		Assert.Equal(0.2f, Find("Loading").renderer.material.mainTextureScale.x, 4);
		Assert.Equal(0.5f, Find("Loading").renderer.material.mainTextureScale.y, 4);
		Vector2 frame = Offset("Loading");
		host.Wait(0.1f);
		Assert.NotEqual(frame, Offset("Loading"));

		host.Boot();
		float x = Offset("bgPlane5").x;
		host.Frame();
		// Boot runs on into the main menu, where one frame must move the background offset by
		// between 0.5/3000 and 4.5/3000.
		Assert.InRange(Offset("bgPlane5").x - x, 0.5f / 3000f, 4.5f / 3000f);
	}

	[Fact]
	public void RocketFireStaysHiddenUntilTheLaunchWhileBonusesStep() {
		Start();
		host.Load("__world1-level1");
		GameObject fire = Find("RocketFire");
		// Built by hand so that a PNGAnimation runs on a renderer under this name, next to the
		// level's own animations.
		GameObject zippo = new GameObject("ZippoAnimated");
		zippo.AddComponent<Renderer>();
		zippo.AddComponent<PNGAnimation>();
		host.Frame();
		Vector2 bonus = Offset("Bonus");
		Vector2 lighter = Offset("ZippoAnimated");
		host.Wait(0.2f);
		Assert.NotEqual(bonus, Offset("Bonus"));
		Assert.NotEqual(lighter, Offset("ZippoAnimated"));
		Assert.False(fire.renderer.enabled);
		Vector2 still = Offset("RocketFire");
		host.Wait(0.2f);
		// While hidden, the fire does not step its frames either: its offset is unchanged 0.2 s
		// later.
		Assert.Equal(still, Offset("RocketFire"));

		host.Send("RocketFire", "OnRocketStartMove", null);
		Assert.True(fire.renderer.enabled);
		host.Wait(0.2f);
		Assert.NotEqual(still, Offset("RocketFire"));
	}

	[Fact]
	public void ExplosionSendsItsMessagesShrinksItsGlowAndEndsAfterItsLastFrame() {
		Start();
		host.Load("__world1-level1");
		// The tag and the glow prefab are set before Instantiate, so the explosion is made with
		// both.
		GameObject prefab = Scenes.Prefab("BonusBoom", typeof(PNGAnimation));
		prefab.tag = "BonusActive";
		prefab.GetComponent<PNGAnimation>().underLight = Scenes.Prefab("underLight");
		GameObject boom = (GameObject)Object.Instantiate(prefab, new Vector3(2f, 1f, -4f), new Quaternion(0f, 0f, 0f, 1f));
		host.Frame();
		Assert.Equal(2f, Find("__Spotlight").transform.position.x);
		Assert.Equal(-4f, Find("__Spotlight").transform.position.z);
		Assert.Contains("SendMessage PlaySoundOneShot has no receiver!", log.ToString());
		Assert.Contains("SendMessage OnBoom has no receiver!", log.ToString());
		Transform glow = boom.transform.FindChild("underLight(Clone)");
		float size = glow.localScale.x;
		host.Frame();
		// The glow's scale is multiplied by 0.94 each frame, so 1 becomes 0.94 and then 0.8836.
		Assert.Equal(size * 0.94f, glow.localScale.x, 4);
		host.Wait(0.7f);
		// The explosion is still there after 0.7 s more and gone 0.2 s later, and its glow child
		// goes with it.
		Assert.True(boom);
		host.Wait(0.2f);
		Assert.False(boom);
		Assert.False(glow);
	}

	[Fact]
	public void SpotlightFlickersBetweenATenthAndOneAndAHalf() {
		Start();
		host.Load("__world1-level1");
		Light light = Find("__Spotlight").GetComponent<Light>();
		float first = light.intensity;
		for(int i = 0; i < 30; i++) {
			host.Frame();
			Assert.InRange(light.intensity, 0.1f, 1.5f);
		}
		Assert.NotEqual(first, light.intensity);
	}

	[Fact]
	public void WhiteScreenFadesThenGoesAndChangeOpacShortensIt() {
		Start();
		host.Load("__world1-level1");
		GameObject white = Find("loadingViewScreenWhite(Clone)");
		host.Frame();
		Assert.Equal(0.85f, white.renderer.material.color.a, 4);
		// The screen survives five more frame times after the first frame and goes on the next;
		// OnChangeOpac makes it go within three.
		host.Wait(5f * Host.FrameTime);
		Assert.True(white);
		host.Frame();
		Assert.False(white);

		host.Load("__world1-level1");
		white = Find("loadingViewScreenWhite(Clone)");
		host.Send("loadingViewScreenWhite(Clone)", "OnChangeOpac", null);
		host.Wait(3f * Host.FrameTime);
		Assert.False(white);
	}

	[Fact]
	public void TrailEmitsOnlyOnFramesWhereTheRocketMoved() {
		Start();
		host.Load("__world1-level1");
		GameObject rocket = Find("Rocket");
		host.Frame();
		Assert.False(rocket.GetComponent<ParticleEmitter>().emit);
		rocket.transform.position = rocket.transform.position + new Vector3(0.5f, 0f, 0f);
		host.Frame();
		Assert.True(rocket.GetComponent<ParticleEmitter>().emit);
		host.Frame();
		Assert.False(rocket.GetComponent<ParticleEmitter>().emit);
	}
}
