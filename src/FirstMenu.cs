/*
 * Runs the title menu as a four-state machine in which assigning the state does the work. Entering
 * toSelect slides the splash items out and the song list in, then after 0.5 s settles on select.
 * toSplash resets the scroll and does the reverse before settling on splash. Awake gathers the
 * scene objects and grants free songs on first launch, and Start stores the instance that the
 * coroutines run on before entering splash. GoToSelect and GoToSplash are the entry points.
 */
using UnityEngine;
using System.Collections;

public class FirstMenu : MonoBehaviour
{
    public enum States {splash, toSelect, select, toSplash}

    private static States _state;
    private static States state
    {
        get
        {
            return _state;
        }
        set
        {
            _state = value;
            // Set on every assignment, so scrolling is locked during both transitions.
            if (state == States.select)    scroll.canScroll = true;
            else                        scroll.canScroll = false;

            if(state == States.toSelect)
            {
                foreach (MovingTransition select in selectObjects)
                {
                    select.StartShowing();
                }

                foreach (MovingTransition splash in splashObjects)
                {
                    splash.StartHiding();
                }

                // Needs instance, which Start assigns before the first state set.
                instance.StartCoroutine(instance.WaitAndSelect());
            }

            if(state == States.toSplash)
            {
                scroll.Reset();

                foreach (MovingTransition splash in splashObjects)
                {
                    splash.StartShowing();
                }

                foreach (MovingTransition select in selectObjects)
                {
                    select.StartHiding();
                }

                instance.StartCoroutine(instance.WaitAndSplash());
            }
        }
    }
    private static Scroll scroll;

    private static MovingTransition[] splashObjects;
    private static MovingTransition[] selectObjects;

    private static FirstMenu instance;

    private void Awake()
    {
        scroll = Camera.main.GetComponent<Scroll>();

        splashObjects = new MovingTransition[2];
        splashObjects[0] = GameObject.Find("Logo").GetComponent<MovingTransition>();
        splashObjects[1] = GameObject.Find("Splash Buttons").GetComponent<MovingTransition>();

        selectObjects = new MovingTransition[2];
        selectObjects[0] = GameObject.Find("Songs").GetComponent<MovingTransition>();
        selectObjects[1] = GameObject.Find("Top Row").GetComponent<MovingTransition>();

        FirstInit();
    }

    private void Start()
    {
        instance = this;
        state = States.splash;
    }

    private void FirstInit()
    {
        // Runs only while the firstInit flag is unset, then marks every song priced 0 as purchased
        // under PURCHASED_KEY joined with its index.
        int hasInit = PlayerPrefs.GetInt ("firstInit", 0);
		if(hasInit == 0)
		{
			PlayerPrefs.SetInt ("firstInit", 1);
			for(int i = 0; i < Songs.nrOfSongs; i++)
			{
				if(Songs.songs[i].price == 0)
                {
                    PlayerPrefs.SetInt(Songs.Song.PURCHASED_KEY + i, 1);
                }
			}
		}
    }

    public static void GoToSelect()
    {
        state = States.toSelect;
    }

    public static void GoToSplash()
    {
        state = States.toSplash;
    }

    /// <summary>
    /// Waits 0.5 s so the transition can play before the resting state is entered.
    /// </summary>
    private IEnumerator WaitAndSelect()
    {
        yield return new WaitForSeconds(0.5f);
        state = States.select;
    }

    private IEnumerator WaitAndSplash()
    {
        yield return new WaitForSeconds(0.5f);
        state = States.splash;
    }
}
