/*
 * Returns to the splash menu from a button or the Escape key.
 */
using UnityEngine;

public class SelectButtons : MonoBehaviour {

	public void SplashMenu()
	{
		FirstMenu.GoToSplash ();
	}

	void Update ()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SplashMenu();
        }
	}
}
