/*
 * Lets the player drag the main camera vertically between two marker heights. On press it records
 * the pointer's world y and the camera y. While the button is held, it moves the camera by half
 * the pointer movement in the opposite direction. Movement starts only once the drag exceeds a
 * small threshold. The camera is clamped so its half-height view stays within the markers. Reset
 * requests a return to the camera's starting position.
 */
using UnityEngine;

public class Scroll : MonoBehaviour {

	//////////// Public fields
	
	public Transform topRef;
	public Transform botRef;

	//////////// Private fields

	private float topMargin;
	private float botMargin;
	private float halfScreen;
	private static readonly float SPEED = -0.5f;
	private static readonly float TRESHOLD = 0.1f;

	private float mouseAnchor;
	private float cameraAnchor;
	
	public static bool alreadyMoved = false;
	
	private bool resetting;

	private Transform camTransf;
	private Vector3 initCamPos;
    
    [HideInInspector] public bool canScroll;

	void Awake ()
	{
		// Half the camera's visible world height, from the viewport centre down to its bottom
		// edge.
		halfScreen = Camera.main.ViewportToWorldPoint (new Vector2 (0.5f,0.5f)).y - Camera.main.ViewportToWorldPoint (Vector2.zero).y;
		camTransf = Camera.main.transform;
		initCamPos = camTransf.position;
	}

	void Start () 
	{
		topMargin = topRef.position.y;
		botMargin = botRef.position.y;
	}

	void Update () 
	{
        if (canScroll)
        {
            if (Input.GetMouseButtonDown(0))
            {
                mouseAnchor = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
                cameraAnchor = camTransf.position.y;
            }

            if (Input.GetMouseButton(0))
            {
                float val = Camera.main.ScreenToWorldPoint(Input.mousePosition).y;
                float change = val - mouseAnchor;
                // Example: dragging the pointer down 1 world unit gives change = −1 × −0.5 = 0.5,
                // so the camera rises 0.5 from its anchor.
                change *= SPEED;
                // The threshold separates a tap from a drag. Once passed, alreadyMoved keeps the
                // camera following until release, even if the pointer comes back near the anchor.
                // It is static and public, so it can be read outside this class during a drag.
                if (alreadyMoved || Mathf.Abs(change) > TRESHOLD)
                {
                    alreadyMoved = true;
                    Vector3 camMov = camTransf.position;
                    camMov.y = cameraAnchor + change;
                    // Keeps the view's bottom edge above botMargin and its top edge below
                    // topMargin.
                    camMov.y = Mathf.Clamp(camMov.y, botMargin + halfScreen, topMargin - halfScreen);
                    camTransf.position = camMov;
                }
            }

            if (Input.GetMouseButtonUp(0))
            {
                alreadyMoved = false;
            }
        }

        if (resetting)
        {
            // Vector3.Lerp clamps t to 1, so a factor of 5 jumps straight to the start position.
            // The distance check then clears the flag in the same frame.
            camTransf.position = Vector3.Lerp(camTransf.position, initCamPos, 5f);
            if (Vector2.Distance(camTransf.position, initCamPos) < 0.01f)
            {
                resetting = false;
            }
        }
	}

	public void Reset ()
	{
		resetting = true;
	}
}
