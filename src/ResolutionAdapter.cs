/*
 * Compares the screen's aspect ratio with a 0.625 reference and applies the resulting factor.
 * Awake gives widthCoeff to the violin's initial scale. After a short delay, it is written into x
 * scale, multiplied into x position, and multiplied into the rotation's z component of the listed
 * transforms.
 */
using UnityEngine;
using System.Collections;

public class ResolutionAdapter : MonoBehaviour {
	public static float ratio, widthCoeff;
	static readonly float DEFAULT_RATIO = 0.625f;
	
	public Transform[] toModify;
	public Transform[] toScaleX;
	public RectTransform[] toRotate;
	
	void Awake() {
		ratio = (float) Screen.width / Screen.height;
		// For example, a 1080x1920 screen gives ratio 0.5625 and widthCoeff 0.9.
		widthCoeff = ratio / DEFAULT_RATIO;
		
		GameObject.Find("Violin").GetComponent<ViolinTransition>().initialScale = new Vector3(widthCoeff, 1f, 1f);
	}
	
	void Start() {
		StartCoroutine(WaitAndStretch());
	}
	
	IEnumerator WaitAndStretch() {
		yield return new WaitForSeconds(0.01f);
		
		for (int i = 0; i < toModify.Length; ++i) {
			Vector3 scale = toModify[i].localScale;
			scale.x = widthCoeff;
			toModify[i].localScale = scale;
		}
	
		for (int i = 0; i < toScaleX.Length; ++i) {
			Vector3 newPos = toScaleX[i].localPosition;
			newPos.x *= widthCoeff;
			toScaleX[i].localPosition = newPos;
		}
		
		for (int i = 0; i < toRotate.Length; ++i) {
			Quaternion rot = toRotate[i].rotation;
			rot.z *= widthCoeff;
			toRotate[i].rotation = rot;
		}
	}
}
