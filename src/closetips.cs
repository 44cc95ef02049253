/*
 * Updates tutorial hints every frame. The arrow hides once the bomb passes x = -4.5, and this code
 * never shows it again. Each placement tip hides while the first object with its tag is within
 * about 90 units of the tip, and shows again otherwise. Force_Anima.start_Force calls
 * closebaozhatishi by name at launch.
 */
using UnityEngine;

public class closetips : MonoBehaviour {
    public GameObject baozhatishi;
    public GameObject kaishianniu;
    public GameObject jiantou;
    public Transform Bomb;
    public GameObject jumptip;
    public GameObject basetip;
    public GameObject speeduptip;

    // Update is called once per frame
    void Update () {
        if (Bomb.position.x > (-4.5))
        {
            jiantou.SetActive(false);
        }
        // When no object has the tag, the null check fails and the tip shows.
        // FindGameObjectWithTag returns a single object, so other objects with the same tag are
        // not measured.
        if (GameObject.FindGameObjectWithTag("sanjiaoxin_sibianxinzuhe") != null
            && (GameObject.FindGameObjectWithTag("sanjiaoxin_sibianxinzuhe").transform.position - jumptip.transform.position).magnitude < 90.0001f)
        {
            jumptip.SetActive(false);
        }
        else
        {
            jumptip.SetActive(true);
        }

        if (GameObject.FindGameObjectWithTag("sibianxin") != null
            && (GameObject.FindGameObjectWithTag("sibianxin").transform.position - basetip.transform.position).magnitude < 90.001f)
        {
            basetip.SetActive(false);
        }
        else
        {
            basetip.SetActive(true);
        }
        if (GameObject.FindGameObjectWithTag("sanjiaoxinzuhe") != null
            && (GameObject.FindGameObjectWithTag("sanjiaoxinzuhe").transform.position - speeduptip.transform.position).magnitude < 90.001f)
        {
            speeduptip.SetActive(false);
        }
        else
        {
            speeduptip.SetActive(true);
        }


    }
    public void closebaozhatishi() {
        baozhatishi.SetActive(false);
        kaishianniu.SetActive(false);
    }
}
