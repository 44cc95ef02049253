/*
 * Every frame, checks whether objects named "sanjiaoxin_canvas_True", "sibianxin_canvas_True" or
 * "zhengfangxin_canvas_True" exist, and raises one event for each that does. The event handlers
 * measure squared distances between pin children of that object and pin children of every object
 * carrying a given tag. For each pin pairing they keep the smallest distance in public static
 * fields and remember which tagged object gave it. When both pairings of a pair fall under 0.1, a
 * spawning handler clones a combination prefab at the object's position, destroys the object, and
 * destroys a tagged object that was nearest for both pins. Start must subscribe the handlers
 * before Update raises the events, and the measuring handlers are subscribed ahead of the spawning
 * ones so the spawning handlers read distances from this frame.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds all detection state in one MonoBehaviour: the distance statics are shared by every
/// instance, while the counters, closest-object fields and scratch distances belong to one
/// instance.
/// </summary>
public class tool : MonoBehaviour {

    /// <summary>
    /// Must be assigned in the Inspector; Update writes to it on its first line, so a missing
    /// reference throws there and the checks below it never run.
    /// </summary>
    public  Text shengyufenshu;  //利用Text在剩余分数处显示剩余分数。

    /// <summary>
    /// Each static holds the smallest squared distance found for one pin pairing in the last run of
    /// its handler; Mathf.Infinity means nothing was measured, so any real distance replaces it and
    /// every threshold test fails.
    /// </summary>
    public static float distance_sanjiao1_sanjiaoxin1 = Mathf.Infinity;  //各图形对应角之间的最小距离，由这些数据判断是否生成模板。
    public static float distance_sanjiao2_sanjiaoxin2= Mathf.Infinity;
    public static float distance_sanjiao3_sanjiaoxin3= Mathf.Infinity;
    public static float distance_sanjiao4_sanjiaoxin4= Mathf.Infinity;

    /// <summary>
    /// Filled by sanjiaoxin_sibianxin_min_distance, but sibianxin_sanjiaoxin_min_distance resets
    /// them too, so after a sibianxin event in the same frame these read Infinity until the next
    /// sanjiaoxin event.
    /// </summary>
    public static float distance_sanjiao1_sibian1= Mathf.Infinity;
    public static float distance_sanjiao2_sibian2 = Mathf.Infinity;
    public static float distance_sanjiao3_sibian3 = Mathf.Infinity;
    public static float distance_sanjiao4_sibian4 = Mathf.Infinity;

    /// <summary>
    /// Eight pairings of sanjiaoxin against zhengfangxin; sanjiaoxin_duobianxin_shili tests them in
    /// pairs (1,2), (3,4), (5,6) and (7,8).
    /// </summary>
    public static float distance_sanjiao1_zhengfang1 = Mathf.Infinity;
    public static float distance_sanjiao2_zhengfang2 = Mathf.Infinity;
    public static float distance_sanjiao3_zhengfang3 = Mathf.Infinity;
    public static float distance_sanjiao4_zhengfang4 = Mathf.Infinity;
    public static float distance_sanjiao5_zhengfang5 = Mathf.Infinity;
    public static float distance_sanjiao6_zhengfang6 = Mathf.Infinity;
    public static float distance_sanjiao7_zhengfang7 = Mathf.Infinity;
    public static float distance_sanjiao8_zhengfang8 = Mathf.Infinity;

    /// <summary>
    /// Filled by sibianxin_sanjiaoxin_min_distance and read by sibianxing_duobianxin_shili;
    /// sanjiaoxin_sibianxin_min_distance also resets them, but Update raises the sanjiaoxin event
    /// first, so the sibianxin event refills them before they are read.
    /// </summary>
    public static float distance_sibian1_sanjiao1= Mathf.Infinity;
    public static float distance_sibian2_sanjiao2= Mathf.Infinity;
    public static float distance_sibian3_sanjiao3= Mathf.Infinity;
    public static float distance_sibian4_sanjiao4= Mathf.Infinity;

    /// <summary>
    /// Filled by zhengfangxin_sanjiaoxin_min_distance; the check at the end of Update reads them
    /// after all three events have run.
    /// </summary>
    public static float distance_zhengfang1_sanjiao1= Mathf.Infinity;
    public static float distance_zhengfang2_sanjiao2= Mathf.Infinity;
    public static float distance_zhengfang3_sanjiao3= Mathf.Infinity;
    public static float distance_zhengfang4_sanjiao4= Mathf.Infinity;
    public static float distance_zhengfang5_sanjiao5= Mathf.Infinity;
    public static float distance_zhengfang6_sanjiao6= Mathf.Infinity;
    public static float distance_zhengfang7_sanjiao7= Mathf.Infinity;
    public static float distance_zhengfang8_sanjiao8 = Mathf.Infinity;

    /// <summary>
    /// All three delegate types take the same single GameObject, the found canvas object; separate
    /// types only keep the three events apart.
    /// </summary>
    public delegate void sanjiaoxin_weituo(GameObject  sanjiao_weituo);  //共建立了三个weituo，可以标记，是三种图形里的哪一种。
    public delegate void sibianxin_weituo(GameObject  sibian_weituo);
    public delegate void zhengfangxin_weituo(GameObject  zhengfang_weituo);

    /// <summary>
    /// Raised only from Update; raising an event with no subscribers would throw, and Start
    /// subscribes every event before the first Update.
    /// </summary>
    public event sanjiaoxin_weituo sanjiaoxin_event;   //使相应的函数与属于三个weituo的不同事件联系起来。
    public event sibianxin_weituo sibianxin_event;
    public event zhengfangxin_weituo zhengfang_event;

    void Start() {

        // Plain assignment for the first handler replaces any earlier subscribers; the += order
        // sets call order, and the three measuring handlers come before
        // sanjiaoxin_duobianxin_shili so it tests distances measured this frame.
        sanjiaoxin_event = sanjiaoxin_sanjiaoxin_min_distance;  //this函数中的所有    函数放到响应的weituo的事件里，使其绑定在一起。
        sanjiaoxin_event += sanjiaoxin_sibianxin_min_distance;  //可以看成一个总的事件，是一个集合。
        sanjiaoxin_event += sanjiaoxin_zhengfangxin_min_distance;
        sanjiaoxin_event += sanjiaoxin_duobianxin_shili;

        // The measuring handler runs before the spawning one, for the same reason.
        sibianxin_event = sibianxin_sanjiaoxin_min_distance;
        sibianxin_event += sibianxing_duobianxin_shili;

        // zhengfangxin has only a measuring handler; its results are read by the check at the end
        // of Update.
        zhengfang_event = zhengfangxin_sanjiaoxin_min_distance;
    }

    /// <summary>
    /// Counters give each cloned combination a name suffix; each kind has its own counter, so names
    /// repeat across kinds, e.g. the first sanjiaoxin combination and the first
    /// sanjiaoxin-sibianxin combination are both "_Image1".
    /// </summary>
    int      number_sanjiaozuhe;  //制作模板用的一些计数量
    int      number_sanjiao_sibianzuhe;
    int      number_sanjiao_zhengfangzuhe;
    /// <summary>
    /// Position of the sanjiaoxin canvas object at its last accepted check; it starts at
    /// Vector3.zero, so a canvas object resting within 0.15 of the world origin is not checked
    /// until it moves away.
    /// </summary>
    Vector3  old_sanjiao_position;

    /// <summary>
    /// Prefabs assigned in the Inspector and cloned by the spawning methods; sanjiaoxinzuhe_Image
    /// is also the prefab cloned for the sanjiaoxin-zhengfangxin combination.
    /// </summary>
    public  GameObject sanjiaoxinzuhe_Image;
    public  GameObject sanjiaoxin_sibianxinzuhe_Image;

    void Update() {

        // Rewrites the label every frame from UIScreen.shengyufenshu, so the label follows that
        // value without any event.
        shengyufenshu.text = "剩余分数：" + UIScreen.shengyufenshu;   //将Text和具体的分数量(这里是“剩余分数”)关联起来。

        // GameObject.Find looks for an active object by exact name; if several objects share the
        // name, only one is passed to the handlers.
        if (GameObject.Find("sanjiaoxin_canvas_True") != null) {    //找到某个图形,发布一个事件让对应的weituo去找到某个weituo订阅的事件，然后执行该事件泛型的函数体。
            sanjiaoxin_event(GameObject.Find("sanjiaoxin_canvas_True"));
        }

        // Runs after the sanjiaoxin event in the same frame, so its measuring handler resets the
        // sanjiaoxin-sibianxin statics that the sanjiaoxin event has already used.
        if (GameObject.Find("sibianxin_canvas_True") != null) {    //“触发”就是反复检测，什么情况发生了变化。
            sibianxin_event(GameObject.Find("sibianxin_canvas_True"));
        }

        // The zhengfangxin event only measures; nothing is spawned inside it.
        if (GameObject.Find("zhengfangxin_canvas_True") != null) {    
            zhengfang_event(GameObject.Find("zhengfangxin_canvas_True"));
        }

        // Each bracket is one pairing of the zhengfangxin canvas object's children with a
        // sanjiaoxin's children 2 and 3. Both squared distances in a bracket must be under 0.1, so
        // each gap must be under about 0.316 units.
        if ((distance_zhengfang1_sanjiao1 < 0.1f && distance_zhengfang2_sanjiao2 < 0.1f) || (distance_zhengfang3_sanjiao3 < 0.1f && distance_zhengfang4_sanjiao4 < 0.1f)
            || (distance_zhengfang5_sanjiao5 < 0.1f && distance_zhengfang6_sanjiao6 < 0.1f) || (distance_zhengfang7_sanjiao7 < 0.1f && distance_zhengfang8_sanjiao8 < 0.1f)) {
            if (GameObject.Find("_Image") == null) {
            }
        }
    }

    /// <summary>
    /// Runs inside the sanjiaoxin event after the three measuring handlers. Three independent
    /// blocks follow, one per partner tag. Each block clones a combination at the canvas object's
    /// position and rotation when one of its pin pairs is close, then destroys the canvas object
    /// and any partner that was nearest to both pins of a pair.
    /// </summary>
    public void sanjiaoxin_duobianxin_shili(GameObject  sanjiaoxin_wuti) {   //生成组合模板
        // Vector3.Distance is a true distance, not a squared one. Example: last accepted at
        // (0,0,0) and now at (0.1,0.1,0) gives about 0.141, which is not over 0.15, so nothing
        // happens this frame.
        if ((Vector3.Distance(GameObject.Find("sanjiaoxin_canvas_True").transform.position, old_sanjiao_position) > 0.15f)) {  //防止连续不断地生成同一种模板，
                                                                                                                                    //使上次和这次生成的模板之间要有一定的间距。
            old_sanjiao_position = sanjiaoxin_wuti.transform.position;

            // Pair 1+2 matches tagged child 2 to canvas child 5 and tagged child 3 to canvas child
            // 4; pair 3+4 matches child 4 to child 3 and child 5 to child 2.
            if ((distance_sanjiao1_sanjiaoxin1 < 0.1f && distance_sanjiao2_sanjiaoxin2 < 0.1f) || (distance_sanjiao3_sanjiaoxin3 < 0.1f && distance_sanjiao4_sanjiaoxin4 < 0.1f)) {  
                           //满足上述距离小于一定范围内时，产生三角组合模板
                if (number_sanjiaozuhe >= 0) {
                    // Incremented before naming, so the first clone is "_Image1".
                    number_sanjiaozuhe++;
                    GameObject sanjiaoxinzuhe_image = Instantiate(sanjiaoxinzuhe_Image, sanjiaoxin_wuti.transform.position, sanjiaoxin_wuti.transform.rotation);
                    sanjiaoxinzuhe_image.name = "_Image" + number_sanjiaozuhe;
                }

                // The canvas object is removed once a combination is spawned; the later blocks in
                // this call look it up by name again.
                Destroy(GameObject.Find("sanjiaoxin_canvas_True"));  //产生模板后，摧毁掉canvas_True。

                // Equality means one tagged object was nearest to both pins of pair 1+2. Example:
                // closest1 and closest2 both object A destroys A, while A and B destroys neither.
                // This test does not depend on which pair met the threshold.
                if (sanjiaoxin_sanjiaoxin_closest1 == sanjiaoxin_sanjiaoxin_closest2) {   //如果场景中的场景模板重复，摧毁场景中的场景模板，这样只要任意两个角上的图钉，都可以建立场景模板。
                    Destroy(sanjiaoxin_sanjiaoxin_closest1);
                }
                if (sanjiaoxin_sanjiaoxin_closest3 == sanjiaoxin_sanjiaoxin_closest4) {
                    Destroy(sanjiaoxin_sanjiaoxin_closest3);
                }
            }

            // Same scheme against sibianxin objects: pair 1+2 matches sibianxin children 2 and 3
            // to canvas children 3 and 2, and pair 3+4 matches children 4 and 5 to canvas children
            // 3 and 2.
            if ((distance_sanjiao1_sibian1 < 0.1f && distance_sanjiao2_sibian2 < 0.1f) || (distance_sanjiao3_sibian3 < 0.1f && distance_sanjiao4_sibian4 < 0.1f)) {
                if (number_sanjiao_sibianzuhe >= 0) {
                    number_sanjiao_sibianzuhe++;
                    GameObject sanjiaoxin_sibianxinzuhe_image = Instantiate(sanjiaoxin_sibianxinzuhe_Image, sanjiaoxin_wuti.transform.position, sanjiaoxin_wuti.transform.rotation);
                    sanjiaoxin_sibianxinzuhe_image.name = "_Image" + number_sanjiao_sibianzuhe;
                }  
                Destroy(GameObject.Find("sanjiaoxin_canvas_True"));

                if (sanjiaoxin_sibianxin_closest1 == sanjiaoxin_sibianxin_closest2) {
                    Destroy(sanjiaoxin_sibianxin_closest1);
                }
                if (sanjiaoxin_sibianxin_closest3 == sanjiaoxin_sibianxin_closest4) {
                    Destroy(sanjiaoxin_sibianxin_closest3);
                }
            }

            // Four pairings of zhengfangxin children, each set against canvas children 3 and 2:
            // {2,3}, {4,5}, {3,4} and {2,5}. Any one pair under the threshold spawns.
            if ((distance_sanjiao1_zhengfang1 < 0.1f && distance_sanjiao2_zhengfang2 < 0.1f) || (distance_sanjiao3_zhengfang3 < 0.1f && distance_sanjiao4_zhengfang4 < 0.1f)
             || (distance_sanjiao5_zhengfang5 < 0.1f && distance_sanjiao6_zhengfang6 < 0.1f) || (distance_sanjiao7_zhengfang7 < 0.1f && distance_sanjiao8_zhengfang8 < 0.1f)) {
                if (number_sanjiao_zhengfangzuhe >= 0) {
                    number_sanjiao_zhengfangzuhe++;
                    GameObject sanjiao_zhengfangzuhe_image = Instantiate(sanjiaoxinzuhe_Image, sanjiaoxin_wuti.transform.position, sanjiaoxin_wuti.transform.rotation);
                    sanjiao_zhengfangzuhe_image.name = "_Image" + number_sanjiao_zhengfangzuhe;
                }  //数字类型名称
                Destroy(GameObject.Find("sanjiaoxin_canvas_True"));

                // Each of the four pairs has its own duplicate check, so up to four Destroy calls
                // can target zhengfangxin objects.
                if (sanjiaoxin_zhengfangxin_closest1 == sanjiaoxin_zhengfangxin_closest2) {

                    Destroy(sanjiaoxin_zhengfangxin_closest1);
                }
                if (sanjiaoxin_zhengfangxin_closest3 == sanjiaoxin_zhengfangxin_closest4) {

                    Destroy(sanjiaoxin_zhengfangxin_closest3);
                }
                if (sanjiaoxin_zhengfangxin_closest5 == sanjiaoxin_zhengfangxin_closest6) {

                    Destroy(sanjiaoxin_zhengfangxin_closest5);
                }
                if (sanjiaoxin_zhengfangxin_closest7 == sanjiaoxin_zhengfangxin_closest8) {

                    Destroy(sanjiaoxin_zhengfangxin_closest7);
                }
            }
        }
    }

    /// <summary>
    /// Runs inside the sibianxin event after sibianxin_sanjiaoxin_min_distance. It has no 0.15
    /// movement gap, so it is tested on every frame the canvas object exists, reading the statics
    /// that method has just filled.
    /// </summary>
    public void sibianxing_duobianxin_shili(GameObject  sibianxin_wuti) {   
        if ((distance_sibian1_sanjiao1 < 0.1f && distance_sibian2_sanjiao2 < 0.1f) || (distance_sibian3_sanjiao3 < 0.1f && distance_sibian4_sanjiao4 < 0.1f)) {
            // Shares number_sanjiao_sibianzuhe with sanjiaoxin_duobianxin_shili, so both paths
            // number this combination in one sequence.
            if (number_sanjiao_sibianzuhe >= 0) {
                number_sanjiao_sibianzuhe++;
                GameObject sanjiaoxin_sibianxinzuhe_image = Instantiate(sanjiaoxin_sibianxinzuhe_Image, sibianxin_wuti.transform.position, sibianxin_wuti.transform.rotation);//数字类型名称
                sanjiaoxin_sibianxinzuhe_image.name = "_Image" + number_sanjiao_sibianzuhe;
            }
            
            // Removes the sibianxin canvas object found by name rather than the parameter; when
            // called from Update, both are the same object.
            Destroy(GameObject.Find("sibianxin_canvas_True"));

            // Destroys a sanjiaoxin-tagged object when it was nearest to both pins of a pair.
            if (sibianxin_sanjiaoxin_closest1 == sibianxin_sanjiaoxin_closest2) {
                Destroy(sibianxin_sanjiaoxin_closest1);
            }
            if (sibianxin_sanjiaoxin_closest3 == sibianxin_sanjiaoxin_closest4) {
                Destroy(sibianxin_sanjiaoxin_closest3);
            }
        }
    }

    /// <summary>
    /// Filled anew on every call to a measuring method, so they reflect the tagged objects that
    /// exist at that moment; an empty array leaves every minimum at Infinity and every closest
    /// field unchanged.
    /// </summary>
    GameObject[]  sibianxin_findTag;  //标志物一般是图钉或三角形、四边星，当满足一定距离的时候，发生一些现象行为。
    GameObject[]  sanjiaoxin_findTag;
    GameObject[]  zhengfangxin_findTag;

    /// <summary>
    /// Closest fields are written only when a smaller distance is found and are never cleared.
    /// After a scan that finds nothing, they still point at results from an earlier scan, including
    /// objects that may since have been destroyed.
    /// </summary>
    GameObject  sanjiaoxin_sanjiaoxin_closest1;  //三角形场景中的确定模板
    GameObject  sanjiaoxin_sanjiaoxin_closest2;
    GameObject  sanjiaoxin_sanjiaoxin_closest3;
    GameObject  sanjiaoxin_sanjiaoxin_closest4;

    GameObject  sanjiaoxin_sibianxin_closest1;  //四边星场景中的确定模板
    GameObject  sanjiaoxin_sibianxin_closest2;
    GameObject  sanjiaoxin_sibianxin_closest3;
    GameObject  sanjiaoxin_sibianxin_closest4;

    GameObject  sanjiaoxin_zhengfangxin_closest1;  //正方形场景中的确定模板
    GameObject  sanjiaoxin_zhengfangxin_closest2;
    GameObject  sanjiaoxin_zhengfangxin_closest3;
    GameObject  sanjiaoxin_zhengfangxin_closest4;
    GameObject  sanjiaoxin_zhengfangxin_closest5;
    GameObject  sanjiaoxin_zhengfangxin_closest6;
    GameObject  sanjiaoxin_zhengfangxin_closest7;
    GameObject  sanjiaoxin_zhengfangxin_closest8;

    /// <summary>
    /// Filled by sibianxin_sanjiaoxin_min_distance and read for Destroy in
    /// sibianxing_duobianxin_shili.
    /// </summary>
    GameObject  sibianxin_sanjiaoxin_closest1;   //被确定的一个距离最近的三角形。
    GameObject  sibianxin_sanjiaoxin_closest2;
    GameObject  sibianxin_sanjiaoxin_closest3;
    GameObject  sibianxin_sanjiaoxin_closest4;

    /// <summary>
    /// These scratch values are overwritten for each tagged object in the loops; only the static
    /// minimums carry results out.
    /// </summary>
    float  sanjiaoxin1_sanjiao1_distance = Mathf.Infinity;  //每次求得的对应角之间距离的平方。
    float  sanjiaoxin2_sanjiao2_distance = Mathf.Infinity;
    float  sanjiaoxin3_sanjiao3_distance = Mathf.Infinity;
    float  sanjiaoxin4_sanjiao4_distance = Mathf.Infinity;

    float  sibian1_sanjiao1_distance = Mathf.Infinity;
    float  sibian2_sanjiao2_distance = Mathf.Infinity;
    float  sibian3_sanjiao3_distance = Mathf.Infinity;
    float  sibian4_sanjiao4_distance = Mathf.Infinity;

    float  zhengfang1_sanjiao1_distance = Mathf.Infinity;
    float  zhengfang2_sanjiao2_distance = Mathf.Infinity;
    float  zhengfang3_sanjiao3_distance = Mathf.Infinity;
    float  zhengfang4_sanjiao4_distance = Mathf.Infinity;
    float  zhengfang5_sanjiao5_distance = Mathf.Infinity;
    float  zhengfang6_sanjiao6_distance = Mathf.Infinity;
    float  zhengfang7_sanjiao7_distance = Mathf.Infinity;
    float  zhengfang8_sanjiao8_distance = Mathf.Infinity;

    float  sanjiao1_sibian1_distance = Mathf.Infinity;
    float  sanjiao2_sibian2_distance = Mathf.Infinity;
    float  sanjiao3_sibian3_distance = Mathf.Infinity;
    float  sanjiao4_sibian4_distance = Mathf.Infinity;

    float  sanjiao1_zhengfang1_distance = Mathf.Infinity;
    float  sanjiao2_zhengfang2_distance = Mathf.Infinity;
    float  sanjiao3_zhengfang3_distance = Mathf.Infinity;
    float  sanjiao4_zhengfang4_distance = Mathf.Infinity;
    float  sanjiao5_zhengfang5_distance = Mathf.Infinity;
    float  sanjiao6_zhengfang6_distance = Mathf.Infinity;
    float  sanjiao7_zhengfang7_distance = Mathf.Infinity;
    float  sanjiao8_zhengfang8_distance = Mathf.Infinity;

    /// <summary>
    /// Scans every sanjiaoxin-tagged object and, for each of four pin pairings, keeps the smallest
    /// squared distance to the canvas object and the object that gave it. Both sides are read at
    /// children 2 to 5, so each object needs at least six children or GetChild throws. Example: two
    /// tagged objects at squared distances 0.3 and 0.05 for pairing 1 leave 0.05 and the second
    /// object.
    /// </summary>
    void sanjiaoxin_sanjiaoxin_min_distance(GameObject  sanjiaoxin_wuti) {
        // Reset first so the minimum reflects only objects present now, not those from a previous
        // frame.
        distance_sanjiao1_sanjiaoxin1 = Mathf.Infinity;
        distance_sanjiao2_sanjiaoxin2 = Mathf.Infinity;
        distance_sanjiao3_sanjiaoxin3 = Mathf.Infinity;
        distance_sanjiao4_sanjiaoxin4 = Mathf.Infinity;

        sanjiaoxin_findTag = GameObject.FindGameObjectsWithTag("sanjiaoxin");

        for (int i = 0; i < sanjiaoxin_findTag.Length; i++) {
            // Children are paired in reverse order: 2 with 5, 3 with 4, 4 with 3, and 5 with 2.
            Vector3  vector1 = sanjiaoxin_findTag[i].transform.GetChild(2).position - sanjiaoxin_wuti.transform.GetChild(5).position;  //标志物四角的图钉与第i个canvas_sanjiao中的，包括各自角，两角，三角，的距离长度的量和方向。
            Vector3  vector2 = sanjiaoxin_findTag[i].transform.GetChild(3).position - sanjiaoxin_wuti.transform.GetChild(4).position;
            Vector3  vector3 = sanjiaoxin_findTag[i].transform.GetChild(4).position - sanjiaoxin_wuti.transform.GetChild(3).position;
            Vector3  vector4 = sanjiaoxin_findTag[i].transform.GetChild(5).position - sanjiaoxin_wuti.transform.GetChild(2).position;

            // sqrMagnitude skips the square root; it is compared against 0.1 later, so the real
            // gap limit is about 0.316.
            sanjiaoxin1_sanjiao1_distance = vector1.sqrMagnitude;  //求（各对应）距离的大小。
            sanjiaoxin2_sanjiao2_distance = vector2.sqrMagnitude;
            sanjiaoxin3_sanjiao3_distance = vector3.sqrMagnitude;
            sanjiaoxin4_sanjiao4_distance = vector4.sqrMagnitude;

            // Strict less-than means that on a tie the object earlier in the array stays recorded.
            if (sanjiaoxin1_sanjiao1_distance < distance_sanjiao1_sanjiaoxin1) {   //当（各对应）距离的大小更小时，给予记录，为最近距离。
                sanjiaoxin_sanjiaoxin_closest1 = sanjiaoxin_findTag[i];  //与第i个canvas_sanjiao中的图钉最近的是标志物中的哪一个canvas_sanjiaoxin中的图钉。
                distance_sanjiao1_sanjiaoxin1 = sanjiaoxin1_sanjiao1_distance;
            }
            if (sanjiaoxin2_sanjiao2_distance < distance_sanjiao2_sanjiaoxin2) {
                sanjiaoxin_sanjiaoxin_closest2 = sanjiaoxin_findTag[i];
                distance_sanjiao2_sanjiaoxin2 = sanjiaoxin2_sanjiao2_distance;
            }
            if (sanjiaoxin3_sanjiao3_distance < distance_sanjiao3_sanjiaoxin3) {
                sanjiaoxin_sanjiaoxin_closest3 = sanjiaoxin_findTag[i];
                distance_sanjiao3_sanjiaoxin3 = sanjiaoxin3_sanjiao3_distance;
            }
            if (sanjiaoxin4_sanjiao4_distance < distance_sanjiao4_sanjiaoxin4) {
                sanjiaoxin_sanjiaoxin_closest4 = sanjiaoxin_findTag[i];
                distance_sanjiao4_sanjiaoxin4 = sanjiaoxin4_sanjiao4_distance;
            }
        }
    }

    /// <summary>
    /// Measures the canvas object's children 3 and 2 against children 2 to 5 of every
    /// sibianxin-tagged object. It also clears the distance_sibian statics without refilling them,
    /// so those read Infinity until sibianxin_sanjiaoxin_min_distance runs again.
    /// </summary>
    void sanjiaoxin_sibianxin_min_distance(GameObject  sanjiaoxin_wuti) {
        distance_sanjiao1_sibian1 = Mathf.Infinity;
        distance_sanjiao2_sibian2 = Mathf.Infinity;
        distance_sanjiao3_sibian3 = Mathf.Infinity;
        distance_sanjiao4_sibian4 = Mathf.Infinity;

        distance_sibian1_sanjiao1 = Mathf.Infinity;  
        distance_sibian2_sanjiao2 = Mathf.Infinity;
        distance_sibian3_sanjiao3 = Mathf.Infinity;
        distance_sibian4_sanjiao4 = Mathf.Infinity;

        sibianxin_findTag = GameObject.FindGameObjectsWithTag("sibianxin");

        for (int i = 0; i < sibianxin_findTag.Length; i++) {
            // Canvas child 3 is paired with sibianxin children 2 and 4, and canvas child 2 with
            // children 3 and 5.
            Vector3 vector1 = sibianxin_findTag[i].transform.GetChild(2).position - sanjiaoxin_wuti.transform.GetChild(3).position;
            Vector3 vector2 = sibianxin_findTag[i].transform.GetChild(3).position - sanjiaoxin_wuti.transform.GetChild(2).position;
            Vector3 vector3 = sibianxin_findTag[i].transform.GetChild(4).position - sanjiaoxin_wuti.transform.GetChild(3).position;
            Vector3 vector4 = sibianxin_findTag[i].transform.GetChild(5).position - sanjiaoxin_wuti.transform.GetChild(2).position;

            sibian1_sanjiao1_distance = vector1.sqrMagnitude;
            sibian2_sanjiao2_distance = vector2.sqrMagnitude;
            sibian3_sanjiao3_distance = vector3.sqrMagnitude;
            sibian4_sanjiao4_distance = vector4.sqrMagnitude;

            if (sibian1_sanjiao1_distance < distance_sanjiao1_sibian1) {
                sanjiaoxin_sibianxin_closest1 = sibianxin_findTag[i];
                distance_sanjiao1_sibian1 = sibian1_sanjiao1_distance;
            }
            if (sibian2_sanjiao2_distance < distance_sanjiao2_sibian2) {
                sanjiaoxin_sibianxin_closest2 = sibianxin_findTag[i];
                distance_sanjiao2_sibian2 = sibian2_sanjiao2_distance;
            }
            if (sibian3_sanjiao3_distance < distance_sanjiao3_sibian3) {
                sanjiaoxin_sibianxin_closest3 = sibianxin_findTag[i];
                distance_sanjiao3_sibian3 = sibian3_sanjiao3_distance;
            }
            if (sibian4_sanjiao4_distance < distance_sanjiao4_sibian4) {
                sanjiaoxin_sibianxin_closest4 = sibianxin_findTag[i];
                distance_sanjiao4_sibian4 = sibian4_sanjiao4_distance;
            }
        }
    }

    /// <summary>
    /// Same pattern with eight pairings against zhengfangxin-tagged objects, using only canvas
    /// children 2 and 3; it also clears the distance_zhengfang statics without refilling them.
    /// </summary>
    void sanjiaoxin_zhengfangxin_min_distance(GameObject  sanjiaoxin_wuti) {  //注意图钉的顺序。
        distance_sanjiao1_zhengfang1 = Mathf.Infinity;
        distance_sanjiao2_zhengfang2 = Mathf.Infinity;
        distance_sanjiao3_zhengfang3 = Mathf.Infinity;
        distance_sanjiao4_zhengfang4 = Mathf.Infinity;
        distance_sanjiao5_zhengfang5 = Mathf.Infinity;
        distance_sanjiao6_zhengfang6 = Mathf.Infinity;
        distance_sanjiao7_zhengfang7 = Mathf.Infinity;
        distance_sanjiao8_zhengfang8 = Mathf.Infinity;

        distance_zhengfang1_sanjiao1 = Mathf.Infinity;  
        distance_zhengfang2_sanjiao2 = Mathf.Infinity;
        distance_zhengfang3_sanjiao3 = Mathf.Infinity;
        distance_zhengfang4_sanjiao4 = Mathf.Infinity;
        distance_zhengfang5_sanjiao5 = Mathf.Infinity;
        distance_zhengfang6_sanjiao6 = Mathf.Infinity;
        distance_zhengfang7_sanjiao7 = Mathf.Infinity;
        distance_zhengfang8_sanjiao8 = Mathf.Infinity;

        zhengfangxin_findTag = GameObject.FindGameObjectsWithTag("zhengfangxin");

        for (int i = 0; i < zhengfangxin_findTag.Length; i++) {
            // Vectors 1 to 8 pair canvas children 3,2,3,2,2,3,2,3 with zhengfangxin children
            // 2,3,4,5,4,3,2,5.
            Vector3 vector1 = zhengfangxin_findTag[i].transform.GetChild(2).position - sanjiaoxin_wuti.transform.GetChild(3).position;
            Vector3 vector2 = zhengfangxin_findTag[i].transform.GetChild(3).position - sanjiaoxin_wuti.transform.GetChild(2).position;
            Vector3 vector3 = zhengfangxin_findTag[i].transform.GetChild(4).position - sanjiaoxin_wuti.transform.GetChild(3).position;
            Vector3 vector4 = zhengfangxin_findTag[i].transform.GetChild(5).position - sanjiaoxin_wuti.transform.GetChild(2).position;
            Vector3 vector5 = zhengfangxin_findTag[i].transform.GetChild(4).position - sanjiaoxin_wuti.transform.GetChild(2).position;
            Vector3 vector6 = zhengfangxin_findTag[i].transform.GetChild(3).position - sanjiaoxin_wuti.transform.GetChild(3).position;
            Vector3 vector7 = zhengfangxin_findTag[i].transform.GetChild(2).position - sanjiaoxin_wuti.transform.GetChild(2).position;
            Vector3 vector8 = zhengfangxin_findTag[i].transform.GetChild(5).position - sanjiaoxin_wuti.transform.GetChild(3).position;

            zhengfang1_sanjiao1_distance = vector1.sqrMagnitude;
            zhengfang2_sanjiao2_distance = vector2.sqrMagnitude;
            zhengfang3_sanjiao3_distance = vector3.sqrMagnitude;
            zhengfang4_sanjiao4_distance = vector4.sqrMagnitude;
            zhengfang5_sanjiao5_distance = vector5.sqrMagnitude;
            zhengfang6_sanjiao6_distance = vector6.sqrMagnitude;
            zhengfang7_sanjiao7_distance = vector7.sqrMagnitude;
            zhengfang8_sanjiao8_distance = vector8.sqrMagnitude;

            // Same strict minimum as above; eight closest fields are written, one per pairing.
            if (zhengfang1_sanjiao1_distance < distance_sanjiao1_zhengfang1) {
                sanjiaoxin_zhengfangxin_closest1 = zhengfangxin_findTag[i];
                distance_sanjiao1_zhengfang1 = zhengfang1_sanjiao1_distance;
            }
            if (zhengfang2_sanjiao2_distance < distance_sanjiao2_zhengfang2) {
                sanjiaoxin_zhengfangxin_closest2 = zhengfangxin_findTag[i];
                distance_sanjiao2_zhengfang2 = zhengfang2_sanjiao2_distance;
            }
            if (zhengfang3_sanjiao3_distance < distance_sanjiao3_zhengfang3) {
                sanjiaoxin_zhengfangxin_closest3 = zhengfangxin_findTag[i];
                distance_sanjiao3_zhengfang3 = zhengfang3_sanjiao3_distance;
            }
            if (zhengfang4_sanjiao4_distance < distance_sanjiao4_zhengfang4) {
                sanjiaoxin_zhengfangxin_closest4 = zhengfangxin_findTag[i];
                distance_sanjiao4_zhengfang4 = zhengfang4_sanjiao4_distance;
            }
            if (zhengfang5_sanjiao5_distance < distance_sanjiao5_zhengfang5) {
                sanjiaoxin_zhengfangxin_closest5 = zhengfangxin_findTag[i];
                distance_sanjiao5_zhengfang5 = zhengfang5_sanjiao5_distance;
            }
            if (zhengfang6_sanjiao6_distance < distance_sanjiao6_zhengfang6) {
                sanjiaoxin_zhengfangxin_closest6 = zhengfangxin_findTag[i];
                distance_sanjiao6_zhengfang6 = zhengfang6_sanjiao6_distance;
            }
            if (zhengfang7_sanjiao7_distance < distance_sanjiao7_zhengfang7) {
                sanjiaoxin_zhengfangxin_closest7 = zhengfangxin_findTag[i];
                distance_sanjiao7_zhengfang7 = zhengfang7_sanjiao7_distance;
            }
            if (zhengfang8_sanjiao8_distance < distance_sanjiao8_zhengfang8) {
                sanjiaoxin_zhengfangxin_closest8 = zhengfangxin_findTag[i];
                distance_sanjiao8_zhengfang8 = zhengfang8_sanjiao8_distance;
            }
        }
    }

    /// <summary>
    /// Measures the sibianxin canvas object's children 2 to 5 against children 2 and 3 of every
    /// sanjiaoxin-tagged object, mirroring sanjiaoxin_sibianxin_min_distance, and also clears the
    /// distance_sanjiao_sibian statics.
    /// </summary>
    void sibianxin_sanjiaoxin_min_distance(GameObject  sibianxin_wuti) {
        distance_sibian1_sanjiao1 = Mathf.Infinity;
        distance_sibian2_sanjiao2 = Mathf.Infinity;
        distance_sibian3_sanjiao3 = Mathf.Infinity;
        distance_sibian4_sanjiao4 = Mathf.Infinity;

        distance_sanjiao1_sibian1 = Mathf.Infinity;
        distance_sanjiao2_sibian2 = Mathf.Infinity;
        distance_sanjiao3_sibian3 = Mathf.Infinity;
        distance_sanjiao4_sibian4 = Mathf.Infinity;

        sanjiaoxin_findTag = GameObject.FindGameObjectsWithTag("sanjiaoxin");

        for (int i = 0; i < sanjiaoxin_findTag.Length; i++) {
            // Pairings: sanjiaoxin child 3 with canvas child 2, child 2 with child 3, child 3 with
            // child 4, and child 2 with child 5.
            Vector3  vector1 = sanjiaoxin_findTag[i].transform.GetChild(3).position - sibianxin_wuti.transform.GetChild(2).position;  
            Vector3  vector2 = sanjiaoxin_findTag[i].transform.GetChild(2).position - sibianxin_wuti.transform.GetChild(3).position;
            Vector3  vector3 = sanjiaoxin_findTag[i].transform.GetChild(3).position - sibianxin_wuti.transform.GetChild(4).position;
            Vector3  vector4 = sanjiaoxin_findTag[i].transform.GetChild(2).position - sibianxin_wuti.transform.GetChild(5).position;

            sanjiao1_sibian1_distance = vector1.sqrMagnitude;  //求（各对应）距离的大小。
            sanjiao2_sibian2_distance = vector2.sqrMagnitude;
            sanjiao3_sibian3_distance = vector3.sqrMagnitude;
            sanjiao4_sibian4_distance = vector4.sqrMagnitude;

            if (sanjiao1_sibian1_distance < distance_sibian1_sanjiao1) {   //当（各对应）距离的大小更小时，给予记录，为最近距离。
                sibianxin_sanjiaoxin_closest1 = sanjiaoxin_findTag[i];  //与第i个canvas_sibianxin中的图钉最近的是标志物中的哪一个canvas_sanjiaoxin中的图钉。
                distance_sibian1_sanjiao1 = sanjiao1_sibian1_distance;
            }
            if (sanjiao2_sibian2_distance < distance_sibian2_sanjiao2) {
                sibianxin_sanjiaoxin_closest2 = sanjiaoxin_findTag[i];
                distance_sibian2_sanjiao2 = sanjiao2_sibian2_distance;
            }
            if (sanjiao3_sibian3_distance < distance_sibian3_sanjiao3) {
                sibianxin_sanjiaoxin_closest3 = sanjiaoxin_findTag[i];
                distance_sibian3_sanjiao3 = sanjiao3_sibian3_distance;
            }
            if (sanjiao4_sibian4_distance < distance_sibian4_sanjiao4) {
                sibianxin_sanjiaoxin_closest4 = sanjiaoxin_findTag[i];
                distance_sibian4_sanjiao4 = sanjiao4_sibian4_distance;
            }
        }
    }

    /// <summary>
    /// Measures the zhengfangxin canvas object against every sanjiaoxin-tagged object for eight
    /// pairings and keeps only the minimum squared distances, which Update reads after all events.
    /// No closest objects are recorded here. It clears pairings 1 to 4 of the
    /// distance_sanjiao_zhengfang statics but not 5 to 8.
    /// </summary>
    void zhengfangxin_sanjiaoxin_min_distance(GameObject  zhengfangxin_wuti) {
        distance_zhengfang1_sanjiao1 = Mathf.Infinity;
        distance_zhengfang2_sanjiao2 = Mathf.Infinity;
        distance_zhengfang3_sanjiao3 = Mathf.Infinity;
        distance_zhengfang4_sanjiao4 = Mathf.Infinity;
        distance_zhengfang5_sanjiao5 = Mathf.Infinity;
        distance_zhengfang6_sanjiao6 = Mathf.Infinity;
        distance_zhengfang7_sanjiao7 = Mathf.Infinity;
        distance_zhengfang8_sanjiao8 = Mathf.Infinity;

        distance_sanjiao1_zhengfang1 = Mathf.Infinity;
        distance_sanjiao2_zhengfang2 = Mathf.Infinity;
        distance_sanjiao3_zhengfang3 = Mathf.Infinity;
        distance_sanjiao4_zhengfang4 = Mathf.Infinity;

        sanjiaoxin_findTag = GameObject.FindGameObjectsWithTag("sanjiaoxin");

        for (int i = 0; i < sanjiaoxin_findTag.Length; i++) {
            // Vectors 1 to 8 pair sanjiaoxin children 3,2,3,2,3,2,2,3 with canvas children
            // 2,3,4,5,3,4,2,5, so the pairs tested in Update cover the canvas child sets {2,3},
            // {4,5}, {3,4} and {2,5}.
            Vector3  vector1 = sanjiaoxin_findTag[i].transform.GetChild(3).position - zhengfangxin_wuti.transform.GetChild(2).position;  
            Vector3  vector2 = sanjiaoxin_findTag[i].transform.GetChild(2).position - zhengfangxin_wuti.transform.GetChild(3).position;
            Vector3  vector3 = sanjiaoxin_findTag[i].transform.GetChild(3).position - zhengfangxin_wuti.transform.GetChild(4).position;
            Vector3  vector4 = sanjiaoxin_findTag[i].transform.GetChild(2).position - zhengfangxin_wuti.transform.GetChild(5).position;
            Vector3  vector5 = sanjiaoxin_findTag[i].transform.GetChild(3).position - zhengfangxin_wuti.transform.GetChild(3).position;
            Vector3  vector6 = sanjiaoxin_findTag[i].transform.GetChild(2).position - zhengfangxin_wuti.transform.GetChild(4).position;
            Vector3  vector7 = sanjiaoxin_findTag[i].transform.GetChild(2).position - zhengfangxin_wuti.transform.GetChild(2).position;
            Vector3  vector8 = sanjiaoxin_findTag[i].transform.GetChild(3).position - zhengfangxin_wuti.transform.GetChild(5).position;

            sanjiao1_zhengfang1_distance = vector1.sqrMagnitude;  
            sanjiao2_zhengfang2_distance = vector2.sqrMagnitude;
            sanjiao3_zhengfang3_distance = vector3.sqrMagnitude;
            sanjiao4_zhengfang4_distance = vector4.sqrMagnitude;
            sanjiao5_zhengfang5_distance = vector5.sqrMagnitude;
            sanjiao6_zhengfang6_distance = vector6.sqrMagnitude;
            sanjiao7_zhengfang7_distance = vector7.sqrMagnitude;
            sanjiao8_zhengfang8_distance = vector8.sqrMagnitude;

            // Only the distance is kept; with an empty array all eight stay at Infinity and the
            // check in Update fails.
            if (sanjiao1_zhengfang1_distance < distance_zhengfang1_sanjiao1) {
                distance_zhengfang1_sanjiao1 = sanjiao1_zhengfang1_distance;
            }
            if (sanjiao2_zhengfang2_distance < distance_zhengfang2_sanjiao2) {
                distance_zhengfang2_sanjiao2 = sanjiao2_zhengfang2_distance;
            }
            if (sanjiao3_zhengfang3_distance < distance_zhengfang3_sanjiao3) {
                distance_zhengfang3_sanjiao3 = sanjiao3_zhengfang3_distance;
            }
            if (sanjiao4_zhengfang4_distance < distance_zhengfang4_sanjiao4) {
                distance_zhengfang4_sanjiao4 = sanjiao4_zhengfang4_distance;
            }
            if (sanjiao5_zhengfang5_distance < distance_zhengfang5_sanjiao5) {
                distance_zhengfang5_sanjiao5 = sanjiao5_zhengfang5_distance;
            }
            if (sanjiao6_zhengfang6_distance < distance_zhengfang6_sanjiao6) {
                distance_zhengfang6_sanjiao6 = sanjiao6_zhengfang6_distance;
            }
            if (sanjiao7_zhengfang7_distance < distance_zhengfang7_sanjiao7) {
                distance_zhengfang7_sanjiao7 = sanjiao7_zhengfang7_distance;
            }
            if (sanjiao8_zhengfang8_distance < distance_zhengfang8_sanjiao8) {
                distance_zhengfang8_sanjiao8 = sanjiao8_zhengfang8_distance;
            }
        }
    }
}
