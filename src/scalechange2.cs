/*
 * Scales this object on the chosen axes in proportion to the pingpong2 value on the same object,
 * each frame while isTapped is false.
 */
using UnityEngine;

public class scalechange2 : MonoBehaviour {

	public pingpong2 _pingPong;
	public TextMesh _resultText;

	public bool CHANGE_X;
	public bool CHANGE_Y;
	public bool CHANGE_Z;

	private Vector3 defaultScale;
	private bool isTapped;
	private float resultValue;

	// Use this for initialization
	void Start () {
		_pingPong = gameObject.GetComponent<pingpong2>();
		defaultScale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if (!isTapped) {
			changeSize();
		}
	}

	private void changeSize() {
		Vector3 scale = transform.localScale;

		if (CHANGE_X) {
			// value / maxValue scales the size recorded at Start: with the defaults, value 0.5
			// gives half the starting size on that axis.
			scale.x = defaultScale.x * _pingPong.value / _pingPong.maxValue;
		}
		if (CHANGE_Y) {
			scale.y = defaultScale.y * _pingPong.value / _pingPong.maxValue;
		}
		if (CHANGE_Z) {
			scale.z = defaultScale.z * _pingPong.value / _pingPong.maxValue;
		}

		transform.localScale = scale;
	}
}
