/*
 * Turns bomb events into feedback by spawning particle prefabs at the first child's position and
 * rotation and playing the matching sound. For coins it also raises the shared score counters and
 * removes the nearest coin. Force_Anima on that child reaches these public methods by name through
 * SendMessage, so renaming them breaks the link without any error at build time.
 */
using UnityEngine;


public class Effect_Music : MonoBehaviour {
    public GameObject BoomEffect;
    public GameObject SpeedupEffect;
    public GameObject JumpEffect;
    public GameObject CoinEffect;
    private GameObject coin_minDistance;

    public AudioSource baozha_music;
    public AudioSource jump_music;
    public AudioSource speedup_music;
    public AudioSource gameover;
    public AudioSource BGM;
    public AudioSource congratulation;

    // Update is called once per frame
    void Update () {

	}
    public void speedup_effect() {
        Instantiate(SpeedupEffect, transform.GetChild(0).position, transform.GetChild(0).rotation);
        speedup_music.Play();
    }
    public void jump_effect() {
        Instantiate(JumpEffect, transform.GetChild(0).position,transform.GetChild(0).transform.rotation);
        jump_music.Play();
    }
    /// <summary>
    /// Adds 30 to the level score and one coin, then picks the Coin-tagged object with the smallest
    /// squared distance to the first child. Comparing squares picks the same object as comparing
    /// true distances, without a square root: 4 beats 9 just as 2 beats 3.
    /// </summary>
    public void coin() {
        UIScreen.fenshu_Lv += 30;
        UIScreen.Coin ++;
        GameObject[] gos = GameObject.FindGameObjectsWithTag("Coin");
        float distance = Mathf.Infinity;
        foreach (GameObject go in gos) {
            float dis = (go.transform.position - gameObject.transform.GetChild(0).position).sqrMagnitude;
            if (dis < distance)
            {
                coin_minDistance = go;
                distance = dis;
            }
        }
        Instantiate(CoinEffect, coin_minDistance.transform.position, coin_minDistance.transform.rotation);
        Destroy(coin_minDistance);
    }
}
