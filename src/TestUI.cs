/*
 * Animates a transfer between two BigInteger totals shown in two Text labels, moving a fixed step
 * per frame from the start total to the end total.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestUI : MonoBehaviour {
    
	private System.Numerics.BigInteger _Step = 0;
	public string StartValue;
	public string EndValue;

	public Text TextStart;
	public Text TextEnd;

	private System.Numerics.BigInteger _Start;
	private System.Numerics.BigInteger _End;
	private const float MoveSec = 3f;

	private float _Timer;


	// Use this for initialization
	void Start () {
		_Start = System.Numerics.BigInteger.Parse(StartValue);
		_End = System.Numerics.BigInteger.Parse(EndValue);
		UpdateValue();
	}
	
	// Update is called once per frame
	void Update () {
		if (_Step > 0) {
			var val = _Step;
			if (val > _Start) {
				val = _Start;
				_Step = 0;
			}
			_Start -= val;
			_End += val;
			UpdateValue();
		}

	}

	private void UpdateValue() {
		TextStart.text = Utility.GetTextBigValue("{0} {1}", _Start);
		TextEnd.text = Utility.GetTextBigValue("{0} {1}", _End);

	}

	public void OnTapSet() {
		Singleton<UIManager>.Instance.IsTapButton = true;
		_Start = System.Numerics.BigInteger.Parse(StartValue);
		_End = System.Numerics.BigInteger.Parse(EndValue);
		UpdateValue();
	}

	public void OnTapStart() {
		Singleton<UIManager>.Instance.IsTapButton = true;
		// Integer division: 100 gives a step of 3, so 33 frames move 99 and the 34th moves the
		// last 1 and stops; below 30 the step is 0.
		_Step = _Start / 30;
	}
}
