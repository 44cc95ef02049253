/*
 * Shows the stored best score every frame and runs a help panel that closes itself after six
 * seconds. It restarts play by clearing the shared static counters and the launch flag before
 * loading scene index 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LvStart : MonoBehaviour {
    public GameObject helpUI;
    private int helpTime;
    private float helpTimer ;
    public Text helpTime_text;
    public Text zuigaofen_text;
	
	// Update is called once per frame
	void Update () {
        zuigaofen_text.text ="当前最高分：" + UIScreen.oldzuigaofen.ToString() + "分";
        if (helpTimer > 0)
        {
            helpTimer -= Time.deltaTime;
            // Rounds the remaining time up for display: 5.3 seconds shows 6 and 0.2 shows 1. The
            // text counts from 6 down to 1, and the panel hides once the time reaches zero or
            // below.
            helpTime = (int)helpTimer + 1;
            helpTime_text.text = helpTime.ToString()+ "秒后关闭哦";
        }
        if (helpTimer <= 0 && helpUI.activeInHierarchy ) {
            helpUI.SetActive(false);
        }
    }
    public void jiazailv1() {
        UIScreen.shengyufenshu = 0;
        UIScreen.Coin = 0;
        UIScreen.fenshu_Lv = 0;
        Force_Anima.isStart_Force = false;
        SceneManager.LoadScene(1);
    }

    public void xianshibanzhu() {
        helpUI.SetActive(true);
        helpTimer = 6;
    }
}
