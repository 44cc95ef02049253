/*
 * Handles the end of a level. On failure it shows loseUI and, after a five-second countdown in
 * Update, returns to scene 0. On success it adds level points to the running score, shows stars
 * for the share of coins collected and, after five seconds, loads the next scene, or scene 0 from
 * build index 3. Both paths set timer to 5 and clear Force_Anima.isStart_Force, and the static
 * score fields carry across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIScreen : MonoBehaviour
{
    public GameObject Bomb;
    private float timer = 0f;
    int timerInt;
    public Text shijian_jiesuan;
    /// <summary>
    /// Static so they survive scene loads; oldzuigaofen keeps the highest shengyufenshu reached
    /// when a run returns to scene 0.
    /// </summary>
    public static int oldzuigaofen;
    public static int shengyufenshu=0;
    public static int fenshu_Lv;
    public static int Coin;
    int allCoin;
    public Toggle startToggle;
    public GameObject loseUI;
    public GameObject jiesuan;
    public Text fenshu_jiesuan;
    public GameObject onestar;
    public GameObject twostar;
    public GameObject threestar;
    public GameObject gametips;
    void Start()
    {
        
        if (SceneManager.GetActiveScene().buildIndex != 1)
        {
            Bomb.GetComponent<Animator>().SetTrigger("flame");
        }


        // Build index 1 starts a fresh run, so shengyufenshu is reset to 25 here, while other
        // scenes keep the value carried over.
        if (SceneManager.GetActiveScene().buildIndex ==1)
        {
            shengyufenshu = 25;
        }

        // 在一个场景中，找到有多少个金币，
        allCoin = GameObject.FindGameObjectsWithTag("Coin").Length;
    }

    void Update()
    {        
        if(timer>0)
        {
            timer -= Time.deltaTime;
            // Rounds the shown seconds up: with 4.3 left it shows 5, with 0.2 left it shows 1.
            timerInt = (int)timer+1;
            // 倒计时计时器
            if(loseUI.activeInHierarchy)
            {
                loseUI.transform.GetChild(1).GetComponent<Text>().text = timerInt.ToString() + "秒后返回开始界面";
            }

            if (jiesuan.activeInHierarchy)
            {
                shijian_jiesuan.text = timerInt.ToString() + "秒后加载下一关";
                fenshu_jiesuan.text = fenshu_Lv.ToString()+"分";
            }


        }



        // Runs once the countdown set by OpenloseUI reaches zero.
        if (loseUI.activeSelf && timer<=0)
        {
            if(shengyufenshu>oldzuigaofen)
            {
                oldzuigaofen = shengyufenshu;
            }

            loseUI.SetActive(false);
            SceneManager.LoadScene(0);

        }
    }


    // 失败UI
    public void OpenloseUI()
    {
        // 爆炸效果及声音
        Instantiate(gameObject.GetComponent<Effect_Music>().BoomEffect, gameObject.transform.GetChild(0).position, gameObject.transform.GetChild(0).transform.rotation);
        gameObject.GetComponent<Effect_Music>().baozha_music.Play();

        loseUI.SetActive(true);
        timer = 5;

        if(gametips.activeInHierarchy)
        {
            gametips.SetActive(false);
        }
    
        // 游戏失败
        gameObject.GetComponent<Effect_Music>().gameover.Play();
        gameObject.GetComponent<Effect_Music>().BGM.GetComponent<AudioSource>().volume = 0;
        Bomb.SetActive(false);
        Force_Anima.isStart_Force = false;
    }




    // 加载下一关
    public void loadNextlv()
    {
        // 背景音乐的音量为0
        GetComponent<Effect_Music>().BGM.volume = 0;
        GetComponent<Effect_Music>().congratulation.Play();
        // Each cleared level adds 30 to fenshu_Lv, and that total is then added to shengyufenshu.
        fenshu_Lv += 30;
        shengyufenshu += fenshu_Lv;

       
        gametips.SetActive(false);
        Bomb.SetActive(false);
        Debug.Log("加载下一关");
        jiesuan.SetActive(true);
        timer = 5;
        Force_Anima.isStart_Force = false;

        // 得到星星的数量
        float coinRatio = (float)Coin / allCoin;
        if(coinRatio >0 && coinRatio<0.34f)
        {
            onestar.SetActive(true);
        }
        else if(coinRatio>=0.34f && coinRatio<0.67f)
        {
            twostar.SetActive(true);
        }
        else if(coinRatio>=0.67f && coinRatio<=1)
        {
            threestar.SetActive(true);
        }


        if(SceneManager.GetActiveScene().buildIndex == 3)
        {
            StartCoroutine(load_start());
        }
        else
        {
            StartCoroutine(load_nextLv());
        }



    }

    IEnumerator load_nextLv()
    {
        yield return new WaitForSeconds(5);
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
        // LoadScene takes effect at the end of the frame, so these per-level resets still run.
        fenshu_Lv = 0;
        Coin = 0;
    }

    IEnumerator load_start()
    {
        yield return new WaitForSeconds(5);
        SceneManager.LoadScene(0);

        if(shengyufenshu>oldzuigaofen)
        {
            oldzuigaofen = shengyufenshu;
        }
    }
}
