/*
 * Checks single scene scripts one at a time, mostly in scene 3: traffic movement, skid marks,
 * resolution scaling, the light, fades, money, the camera pivot and a raycast. Commands such as
 * move, slip, screen and send change the world between frames. The results are read straight from
 * transforms, components and the object list.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : Play {
	[Fact]
	public void Movement_DrivesUntilBlocked_DestroyOrTriggerRemovesIt () {
		Do ("scene 3", "wait 5");
		float stopped = Obj ("traffic").transform.position.z;
		// Ten more frames leave z unchanged, so the traffic is held while blocked. Pushing the
		// blocker 500 back along z frees it.
		Do ("frames 10");
		Assert.Equal (stopped, Obj ("traffic").transform.position.z);
		Assert.False (Obj ("Main Camera").GetComponent<Taffic> ().laneClear);
		Do ("move blocker 0 0 -500", "frames 10");
		Assert.True (Obj ("traffic").transform.position.z > stopped);
		Assert.True (Obj ("Main Camera").GetComponent<Taffic> ().laneClear);
		Do ("move traffic 2100 0 0", "frames 1");
		Assert.DoesNotContain (Engine.objects, o => o.name == "traffic");
		// Each position is tried on a freshly loaded scene, and both must leave no object named
		// traffic.
		Do ("scene 3", "frames 1", "move traffic 2200 0 0", "frames 1");
		Assert.DoesNotContain (Engine.objects, o => o.name == "traffic");
	}

	[Fact]
	public void Skidmarks_SitUnderTheWheel_ShowAndSoundOnSidewaysSlip () {
		Do ("scene 3", "frames 1");
		Assert.Equal (1f, Obj ("skid").transform.position.y, 3);
		Do ("slip wheel 0.8 0", "frames 1");
		AudioSource brake = Obj ("skid").GetComponent<AudioSource> ();
		Assert.True (Shown ("skidmarks"));
		Assert.True (brake.isPlaying && brake.loop);
		Assert.Equal ("brake", brake.clip.name);
		Do ("slip wheel 0.1 0.1", "frames 1");
		Assert.False (Shown ("skidmarks") || brake.isPlaying);
		Do ("move ground 0 -100 0", "frames 1");
		Assert.Equal (0.9f, Obj ("skid").transform.position.y, 3);
	}

	[Fact]
	public void MultiResolution_StretchesXByAspect () {
		Do ("screen 1280 720", "scene 3", "frames 1");
		foreach (string name in new[] { "multires", "multiresolution" }) {
			Assert.Equal (2.133f, Obj (name).transform.localScale.x, 3);
			Assert.Equal (106.667f, Obj (name).transform.position.x, 3);
		}
		// At 1280x720 the aspect is 1.778, against 1.667 at 800x480, a ratio of 1.0667. A second
		// MultiScaleX call multiplies x again: 106.667 × 1.0667 = 113.778.
		MultiresolutionObject.MultiScaleX (Obj ("multires"));
		Assert.Equal (113.778f, Obj ("multires").transform.position.x, 3);
	}

	[Fact]
	public void Lightcontrol_BrightensFromDarkUpTo09 () {
		Do ("scene 3", "frames 100");
		// After 100 frames the intensity is still at its dark start of 0.1. 900 more frames bring
		// it to 0.9, allowing at most 0.001 above.
		Assert.Equal (0.1f, Obj ("light").GetComponent<Light> ().intensity, 3);
		Do ("frames 900");
		Assert.InRange (Obj ("light").GetComponent<Light> ().intensity, 0.9f, 0.901f);
	}

	[Fact]
	public void FadeText_AndPassenger_FadeTowardsHalfAlpha () {
		Do ("scene 0", "frames 200");
		Assert.InRange (Obj ("MainmenuFadeText").GetComponent<SpriteRenderer> ().color.a, 0.5f, 0.55f);
		Do ("scene 3", "frames 25");
		Assert.Equal (0.5f, Obj ("passenger").GetComponent<SpriteRenderer> ().color.a, 2);
	}

	[Fact]
	public void MoneyMove_PlaysCashAndHides () {
		Do ("scene 3", "frames 1", "send money Soundplay");
		Assert.Equal ("cash", Obj ("money").GetComponent<AudioSource> ().oneShot.name);
		Do ("send money Remove");
		Assert.False (Shown ("money"));
	}

	[Fact]
	public void Pivotrotate_TurnsBackFrontAndSlightRight () {
		Do ("scene 3", "send pivot SetcameraFlag");
		Assert.Equal (180, Obj ("pivot").transform.localRotation.eulerAngles.y);
		Do ("send pivot SetCameraSlightRight");
		// The stub's Quaternion keeps angles as they were set, so -165 is compared as is and not
		// as 195.
		Assert.Equal (-165, Obj ("pivot").transform.localRotation.eulerAngles.y);
		Do ("send pivot SetCameraFlagfront");
		Assert.Equal (0, Obj ("pivot").transform.localRotation.eulerAngles.y);
	}

	[Fact]
	public void RayCastMessage_KeepsTheHitAhead () {
		Do ("scene 3", "frames 1");
		GameObject raycaster = Obj ("raycaster");
		RaycastHit hit = raycaster.GetComponent<RayCastMessage> ().hit;
		Assert.Equal ("wall", hit.collider.name);
		Assert.Equal (9.5f, hit.point.z, 3);
		// On a moved car, the ray starts from the script's world position.
		GameObject car = new GameObject ("car");
		// By the stub's parent-plus-local rule, the raycaster now sits at (4000, 0, 0), so the ray
		// must start from there.
		car.transform.position = new Vector3 (4000, 0, -5);
		raycaster.transform.parent = car.transform;
		raycaster.transform.localPosition = new Vector3 (0, 0, 5);
		Do ("frames 1");
		Assert.Equal ("wall", raycaster.GetComponent<RayCastMessage> ().hit.collider.name);
	}
}
