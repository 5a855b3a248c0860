using System;
using System.Linq;
using System.Reflection;
using TouchScript.Gestures;
using UnityEngine;

/// <summary>
/// The Unity player's part: builds each scene's objects in code, with the components and field
/// values that the scripts expect, and turns the player's input into the stand-in's Input. All that
/// happens after is the scripts' own doing.
/// </summary>
public static class Scenes {

	public const float frame = 1 / 30f;

	static Touch[] fingers = new Touch[0];
	static GameObject guiVR;
	static DragonRegular dragonRegular;

	/// <summary>Builds the scene and runs its first frame; false for a scene that doesn't exist.</summary>
	public static bool start(string scene) {
		Engine.Clear();
		fingers = new Touch[0];
		guiVR = null;
		switch (scene) {
		case "load":
			load();
			return true;
		case "ar":
			ar();
			break;
		case "regular":
			regular();
			break;
		case "ground":
			ground();
			break;
		default:
			return false;
		}
		step();
		return true;
	}

	/// <summary>What the menu does before a scene: loads the cloud save into PlayerPrefs.</summary>
	public static LoadData load() {
		LoadData data = new LoadData();
		data.LoadState();
		while (data.getLoading() && !data.getFailure()) {
			Engine.Frame(frame);
		}
		Console.WriteLine("success: " + data.getSuccess() + ", failure: " + data.getFailure());
		Console.WriteLine("stadium: " + PlayerPrefs.GetString("stadium") + ", baseColor: " + PlayerPrefs.GetInt("baseColor").ToString("X6")
			+ ", partsColor: " + PlayerPrefs.GetInt("partsColor").ToString("X6"));
		return data;
	}

	static void ar() {
		new GameObject("ImageTarget");
		GameObject game = new GameObject("Game");
		game.AddComponent<Game>();
		Dragon dragon = game.AddComponent<Dragon>();
		dragon.baby = model<Animate>("baby");
		dragon.teen = model<Animate>("teen");
		dragon.adult = model<Animate>("adult");
		// The tracker starts without the marker.
		PlayerPrefs.SetInt("visible", 0);
	}

	static void regular() {
		new GameObject("ImageTarget");
		GameObject holder = new GameObject("DragonRegular");
		dragonRegular = holder.AddComponent<DragonRegular>();
		dragonRegular.baby = model<AnimateRegular>("baby_regular");
		dragonRegular.teen = model<AnimateRegular>("teen_regular");
		dragonRegular.adult = model<AnimateRegular>("adult2_regular");

		GameObject cameraRegular = new GameObject("cameraRegular");
		cameraRegular.transform.rotation = Quaternion.Euler(30, 0, 0);
		cameraRegular.transform.position = cameraRegular.transform.rotation * new Vector3(0, 0, -20);
		cameraRegular.AddComponent<Camera>();
		cameraRegular.AddComponent<GameCamera>().target = holder.transform;

		GameObject cameraVR = new GameObject("cameraVR");
		cameraVR.transform.position = new Vector3(0, 0, -10);
		cameraVR.AddComponent<Camera>();

		// The VR overlay's exit button, low in the VR camera's view.
		guiVR = new GameObject("guiVR");
		guiVR.transform.position = new Vector3(0, -2, -5);
		guiVR.transform.localScale = new Vector3(2, 0.5f, 0.1f);
		guiVR.AddComponent<Collider>();

		dragonRegular.cameraRegular = cameraRegular;
		dragonRegular.cameraVR = cameraVR;
		dragonRegular.guiVR = guiVR;
	}

	static void ground() {
		GameObject ground = new GameObject("ground");
		ground.transform.localScale = new Vector3(100, 0.1f, 100);
		ground.AddComponent<Collider>();
		GameObject camera = new GameObject("camera");
		camera.transform.position = new Vector3(0, 20, -30);
		camera.transform.rotation = Quaternion.Euler(30, 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<TouchCamera>();
	}

	/// <summary>A dragon prefab: three materials, colours, animations, voice and its script T with
	/// clips named after their fields and the gag prefab.</summary>
	static GameObject model<T>(string name) where T : MonoBehaviour, new() {
		GameObject model = Engine.Prefab(name);
		model.AddComponent<Renderer>().sharedMaterials = new[] { new Material { name = "base" }, new Material { name = "parts" }, new Material { name = "details" } };
		model.AddComponent<ChooseColor>();
		model.AddComponent<Animation>();
		model.AddComponent<AudioSource>();
		if (typeof(T) == typeof(AnimateRegular)) {
			model.AddComponent<Collider>();
			model.AddComponent<TapGesture>();
		}
		T script = model.AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(AudioClip))) {
			field.SetValue(script, new AudioClip { name = field.Name });
		}
		GameObject shit = Engine.Prefab("shit");
		shit.AddComponent<Renderer>().sharedMaterials = new[] { new Material { name = "shit" } };
		shit.AddComponent<Poop>();
		typeof(T).GetField("shit").SetValue(script, shit);
		return model;
	}

	/// <summary>One frame with no input; fingers down are lifted.</summary>
	public static void step() {
		fingers = new Touch[0];
		Engine.Frame(frame);
	}

	public static void wait(float seconds) {
		for (int i = 0; i < Math.Round(seconds / frame); i++) {
			step();
		}
	}

	/// <summary>The mouse goes down and up at a pixel (y from the bottom). On the VR overlay's exit
	/// button, its click leaves VR mode, as the scene wires it.</summary>
	public static void click(float x, float y) {
		Input.mousePosition = new Vector3(x, y);
		Input.mouseDown = Input.mouseUp = true;
		RaycastHit hit;
		if (guiVR && guiVR.active && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100) && hit.collider.gameObject == guiVR) {
			dragonRegular.exitVRMode();
		}
		step();
	}

	public static void drag(float dx, float dy) {
		Input.axes["Mouse X"] = dx;
		Input.axes["Mouse Y"] = dy;
		step();
	}

	/// <summary>Fingers down for one frame; a finger already down keeps its index and moves from
	/// where it was.</summary>
	public static void touch(params Vector2[] points) {
		Touch[] now = new Touch[points.Length];
		for (int i = 0; i < points.Length; i++) {
			bool held = i < fingers.Length;
			now[i].position = points[i];
			now[i].deltaPosition = held ? points[i] - fingers[i].position : new Vector2(0, 0);
			now[i].phase = !held ? TouchPhase.Began : now[i].deltaPosition.magnitude > 0 ? TouchPhase.Moved : TouchPhase.Stationary;
		}
		Input.touches = now;
		Engine.Frame(frame);
		fingers = now;
	}

	/// <summary>The marker tracker finds or loses the printed marker.</summary>
	public static void marker(bool on) {
		PlayerPrefs.SetInt("visible", on ? 1 : 0);
		step();
	}

	/// <summary>The Cardboard trigger on what the centre of the active camera looks at.</summary>
	public static void gaze() {
		RaycastHit hit;
		if (Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(Screen.width / 2f, Screen.height / 2f)), out hit, float.PositiveInfinity)) {
			IGvrGazeResponder responder = hit.collider.GetComponent<IGvrGazeResponder>();
			if (responder != null) {
				responder.OnGazeEnter();
				responder.OnGazeTrigger();
			}
		}
		step();
	}

	/// <summary>What the screen would show.</summary>
	public static void show() {
		foreach (GameObject o in Engine.objects.Where(o => o.active)) {
			string line = o.name + " at " + o.transform.position + ", scale " + o.transform.localScale;
			Renderer renderer = o.GetComponent<Renderer>();
			if (renderer) {
				line += ", colours " + string.Join(" ", renderer.materials.Select(m => m.color));
			}
			Animation animation = o.GetComponent<Animation>();
			if (animation && animation.playing != null) {
				line += ", playing " + animation.playing;
			}
			Console.WriteLine(line);
		}
		Camera camera = Camera.main;
		if (camera) {
			Console.WriteLine("camera " + camera.gameObject.name + " at " + camera.transform.position + ", turned "
				+ camera.transform.eulerAngles + ", field of view " + camera.fieldOfView);
		}
		step();
	}
}
