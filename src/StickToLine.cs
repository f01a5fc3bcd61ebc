/*
 * In the editor outside play mode, snaps this object's x onto the line through A and B at its
 * current y. The line is built once on first use, so later moves of A or B have no effect on it.
 */
using UnityEngine;

[ExecuteInEditMode]
public class StickToLine : MonoBehaviour
{
	public Transform A;
	public Transform B;

	private Line line;

	private void Update()
	{
		if(Application.isEditor && !Application.isPlaying)
		{
			if(line == null)
			{
				line = new Line(A.position, B.position);
			}
			Vector3 newPos = transform.position;
			newPos.x = line.XfromY(newPos.y);
			transform.position = newPos;
		}
	}

	private class Line
	{
		private float a;
		private float b;
		private float c;

		public Line(Vector2 A, Vector2 B)
		{
			a = B.y - A.y;
			b = A.x - B.x;
			// Coefficients of ax + by + c = 0: for A (0,0) and B (1,2), a = 2, b = -1 and c = 0,
			// so y = 4 gives x = 2.
			c = A.x * (A.y - B.y) + A.y * (B.x - A.x);
		}

		public float XfromY(float y)
		{
			return -(b * y + c) / a;
		}
	}
}
