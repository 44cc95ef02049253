/*
 * Starts the story hint animation when the scene loads. Its public methods fire the flame trigger
 * on the bomb's animator, hide the story hint together with its close button, and show the game
 * tips. Other objects call these methods, since nothing in this file does.
 */
using UnityEngine;

public class storyTips : MonoBehaviour {
    public GameObject storytips;
    public GameObject Bomb;
    private Animator storytipsanima;
    private Animator flame;
    public GameObject gametips;
    public GameObject close_storytips;
    // Use this for initialization
    void Start () {
        flame = Bomb.GetComponent<Animator>();
        storytipsanima = storytips.GetComponent<Animator>();
        storytipsanima.SetTrigger("storytips");
	}
    public void playflame() {
        flame.SetTrigger("flame");
    }
    public void closeStorytips() {
        storytips.SetActive(false);
        close_storytips.SetActive(false);
    }
    public void opengametips() {
        gametips.SetActive(true);
    }
}
