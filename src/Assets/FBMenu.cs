/*
 * Shows and hides two animated panels, a leaderboard and an invite screen, each behind a shared
 * lock screen that is enabled on open. Closing plays the close animation and waits 0.3 seconds
 * before deactivating the panel and the lock screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FBMenu : MonoBehaviour
{
    public GS.FBManager fbmanager;
    public Animator FB_leaderboard;
    public Animator FB_invite;
    
    public GameObject FB_leaderboard_obj;
    public GameObject FB_invite_obj;
    public GameObject FB_lockscreen;
    


    public void OpenFbLeaderboard() {

        FB_lockscreen.SetActive(true);
        FB_leaderboard_obj.SetActive(true);
        FB_leaderboard.Play("FB_open");

    }

    public void CloseFbLeaderboard() {
        StartCoroutine(CloseFbLeaderboardCR());
    }

    IEnumerator CloseFbLeaderboardCR() {
        FB_leaderboard.Play("FB_close");
        // Real time is used so that the delay is unaffected by changes to Time.timeScale.
        yield return new WaitForSecondsRealtime(.3f);
        FB_lockscreen.SetActive(false);
        FB_leaderboard_obj.SetActive(false);
    }

    public void OpenFbInvite() {

        FB_lockscreen.SetActive(true);
        FB_invite_obj.SetActive(true);
        FB_invite.Play("FB_open");

    }

    public void CloseFbInvite() 
    {
        StartCoroutine(CloseFbInviteCR());
    }

    IEnumerator CloseFbInviteCR() {
        FB_invite.Play("FB_close");
        yield return new WaitForSecondsRealtime(.3f);
        FB_invite_obj.SetActive(false);
        FB_lockscreen.SetActive(false);
    }
}
