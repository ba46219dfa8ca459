/*
 * Shows an intro screen that hides its tip panel when the stored first_run flag reads false, and
 * otherwise leaves the panel visible. In either case one of nine tips is picked at random and
 * written into the panel's text, and nine seconds later the Game scene loads. The tip is chosen
 * even when the panel is hidden; only its visibility depends on the flag.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Intro : MonoBehaviour
{
    public GameObject did_you_know;
    public Text did_you_know_text;
    private int randomindex;
    bool intro_first_run;

    void Start()
    {
        intro_first_run = ObscuredPrefs.GetBool("first_run");

        if (!intro_first_run)
            did_you_know.SetActive(false);

        StartCoroutine(WaitForAnim());
        DisplayDidYouKnow();
    }

    IEnumerator WaitForAnim()
    {
        // WaitForSeconds counts scaled time, so a timeScale other than 1 shortens or stretches the
        // nine seconds before the scene load.
        yield return new WaitForSeconds(9f);
        SceneManager.LoadScene("Game");
     }

    private void DisplayDidYouKnow()
    {
        // The integer overload of Random.Range excludes its upper bound, giving 1 to 9, so exactly
        // one of the nine branches below writes the text.
        randomindex = Random.Range(1, 10);

        if (randomindex == 1)
        {
            did_you_know_text.text =
                "You can destroy other drones with jet flame !";
        }

        if (randomindex == 2)
        {
            did_you_know_text.text =
                "When shield is ON its destroying other drones !";
        }

        if (randomindex == 3)
        {
            did_you_know_text.text =
                "Hack new robots and use power points to upgrade power ups !";
        }

        if (randomindex == 4)
        {
            did_you_know_text.text =
                "You can reset and re-distribute power points any time !";
        }

        if (randomindex == 5)
        {
            did_you_know_text.text =
                "After using power up you have resistance to one hit !";
        }

        if (randomindex == 6)
        {
            did_you_know_text.text =
                "After activating power up you invulnerable immediately !";
        }

        if (randomindex == 7)
        {
            did_you_know_text.text =
                "Some coins could be reached only with shield ON !";
        }

        if (randomindex == 8)
        {
            did_you_know_text.text =
                "You can redesign robots of same color in My ROBOT menu !";
        }

        if (randomindex == 9)
        {
            did_you_know_text.text =
                "Reward for daily task is HUGE !";
        }
    }
}
