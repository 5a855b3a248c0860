// Stand-in for Google VR's gaze responder (the headset's gaze pointer is a device, not rebuilt): the
// interface that an object the user looks at implements.
public interface IGvrGazeResponder {
	void OnGazeEnter();

	void OnGazeExit();

	void OnGazeTrigger();
}
