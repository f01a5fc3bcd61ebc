/*
 * Pulses an Image's alpha between 0 and 1 by 0.025 per frame, so one fade takes 40 frames and its
 * speed follows the frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class FadeInOut : MonoBehaviour
{
	private readonly float STEP = 0.025f;

	private Image img;
	private bool increasing;
	
	private void Awake()
	{
		img = GetComponent<Image>();
	}

	private void Update()
	{
		Color c = img.color;
		if(increasing)
		{
			c.a += STEP;
			if(c.a >= 1)
			{
				increasing = false;
			}
		}
		else
		{
			c.a -= STEP;
			if(c.a <= 0)
			{
				increasing = true;
			}
		}
		img.color = c;
	}
}
