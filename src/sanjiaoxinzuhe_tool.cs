/*
 * Handles a combined-triangle canvas the same way as the single triangle: the object named
 * "sanjiaoxinzuhe_canvas_True" follows the pointer in Update, and sanjiaoxinzuhe_move and
 * sanjiaoxinzuhe_endmove swap that name in and out. Two toggles switch editing and touch rotation,
 * and destorythis removes the object. There is no spawn method here, and removal refunds 10 points
 * without touching the distance fields in tool.
 */
using UnityEngine;
using UnityEngine.UI;

public class sanjiaoxinzuhe_tool : MonoBehaviour
{
    /// <summary>
    /// Only read, so the compared name is always "sanjiaoxinzuhe_canvas_True".
    /// </summary>
    private static bool isopen = true;

    //初始化
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        #region 物体的右键跟随效果

        if (GameObject.Find("sanjiaoxinzuhe_canvas_True") != null)
        {
            if (GameObject.Find("sanjiaoxinzuhe_canvas_True").name == "sanjiaoxinzuhe_canvas_" + isopen)
            {
                Vector3 P = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
                    Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
                GameObject.Find("sanjiaoxinzuhe_canvas_True").transform.position = P;
            }
        }

        #endregion

        //更改旋转角度
        if (GameObject.FindGameObjectsWithTag("sanjiaoxinzuhe") != null)
            if (isrotate)
                if (Input.touchCount != 0)
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                        transform.Rotate(transform.forward, Input.GetAxis("Mouse Y") * 3);
    }


    int number = 0; //克隆物数量

    /// <summary>
    /// Renames the following object to "sanjiaoxinzuhe_canvas" plus the raised counter, e.g.
    /// "sanjiaoxinzuhe_canvas1" on the first call, which stops it following the pointer. The
    /// counter belongs to this instance.
    /// </summary>
    public void sanjiaoxinzuhe_InstantiateEnd()
    {
        //更新编号
        if (number >= 0)
        {
            number++;
            //重名无妨
            if (GameObject.Find("sanjiaoxinzuhe_canvas_True") != null)
            {
                GameObject.Find("sanjiaoxinzuhe_canvas_True").name = "sanjiaoxinzuhe_canvas" + number;
            }
        }
    }

    //移动本物体
    string sanjiaoxinzuhe_canvas_name;

    //物体跟随鼠标移动:改名即可（Update方法中有改变局部位置到鼠标位置的方法）
    public void sanjiaoxinzuhe_move()
    {
        if (!Force_Anima.isStart_Force)
        {
            // Kept so sanjiaoxinzuhe_endmove can restore it.
            sanjiaoxinzuhe_canvas_name = gameObject.name;
            gameObject.name = "sanjiaoxinzuhe_canvas_True";
        }
    }

    public void sanjiaoxinzuhe_endmove()
    {
        if (gameObject.name == "sanjiaoxinzuhe_canvas_True")
        {
            gameObject.name = sanjiaoxinzuhe_canvas_name;
        }
    }


    bool isrotate = false;

    //选中旋转
    public void sanjiaoxinzuhe_rotate()
    {
        // Update rotates by touch only while this is true.
        isrotate = transform.GetChild(0).transform.GetChild(2).GetComponent<Toggle>().isOn;
    }

    bool isbianji = false;

    //选中编辑
    public void sanjiaoxinzuhe_bianji()
    {
        if (!Force_Anima.isStart_Force)
        {
            // The third child, the rotate toggle, is reachable only while editing is on.
            isbianji = transform.GetChild(0).transform.GetChild(1).GetComponent<Toggle>().isOn;
            transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(isbianji);
            transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(isbianji);
        }
    }

    //销毁物体
    public void destorythis()
    {
        // Destroy is deferred to the end of the frame, so the refund below still runs.
        Destroy(gameObject);
        // Refunds 10 points, twice what the single shapes return.
        UIScreen.shengyufenshu += 10;
    }
}
