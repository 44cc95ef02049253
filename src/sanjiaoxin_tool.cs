/*
 * Lets a player spawn a triangle canvas, drag it with the pointer, rotate it by touch and delete
 * it, spending and refunding points in UIScreen.shengyufenshu. Dragging works by name: whichever
 * object is named "sanjiaoxin_canvas_True" is moved to the mouse each frame by the Update of every
 * enabled instance of this script. Spawning and sanjiaoxin_move give an object that name, and
 * sanjiaoxin_fangfaend and sanjiaoxin_endmove take it away again. An edit toggle shows or hides
 * the rotate controls, and the rotate toggle turns touch rotation on.
 */
using UnityEngine;
using UnityEngine.UI;

public class sanjiaoxin_tool : MonoBehaviour
{
    /// <summary>
    /// isopen is only read here, so "sanjiaoxin_canvas_" + isopen always gives
    /// "sanjiaoxin_canvas_True", the name the drag logic searches for.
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

        if (GameObject.Find("sanjiaoxin_canvas_True") != null)
        {
            // The object was found by that exact name, so this comparison holds whenever the outer
            // check does.
            if (GameObject.Find("sanjiaoxin_canvas_True").name == "sanjiaoxin_canvas_" + isopen)
            {
                // Only x and y of the pointer's world position are used; z is forced to 0 so the
                // object stays on the z = 0 plane.
                Vector3 P = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
                    Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
                GameObject.Find("sanjiaoxin_canvas_True").transform.position = P;
            }
        }

        #endregion

        //更改旋转角度
        if (GameObject.FindGameObjectsWithTag("sanjiaoxin") != null)
            if (isrotate)
                if (Input.touchCount != 0)
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                        transform.Rotate(transform.forward, Input.GetAxis("Mouse Y") * 3);
    }

    //canvas生成的函数
    public GameObject sanjiaoxin_canvas;

    //指定生成位置的物体
    public GameObject Instantiate_position;
    /// <summary>
    /// Read and changed only by sanjiaoxin_fangfaend on this instance; it starts at 0 and only goes
    /// up, so the &gt;= 0 check there passes.
    /// </summary>
    int number = 0; //克隆物数量

    public void sanjiaoxin_fangfa()
    {
        // Spawning needs a positive score and no running force animation; the check is only > 0,
        // so a score of 3 still spawns and drops to -2.
        if (UIScreen.shengyufenshu > 0 && !Force_Anima.isStart_Force)
        {
            UIScreen.shengyufenshu -= 5;
            // Placed at the marker object's position and rotation, then given the drag name so it
            // follows the pointer from the next Update on.
            var Instantiate_obj = Instantiate(sanjiaoxin_canvas, Instantiate_position.transform.position,
                Instantiate_position.transform.rotation);
            Instantiate_obj.name = "sanjiaoxin_canvas_" + isopen;
        }
    }

    /// <summary>
    /// Ends the drag begun by spawning: on the first call the counter goes from 0 to 1 and the
    /// following object becomes "sanjiaoxin_canvas1", which no longer matches the drag name. If
    /// nothing is following, only the counter changes.
    /// </summary>
    public void sanjiaoxin_fangfaend()
    {
        //更新编号
        if (number >= 0)
        {
            number++;
            //重名无妨
            if (GameObject.Find("sanjiaoxin_canvas_True") != null)
            {
                GameObject.Find("sanjiaoxin_canvas_True").name = "sanjiaoxin_canvas" + number;
            }
        }
    }

    //移动本物体
    string sanjiaoxin_canvas_name;

    //物体跟随鼠标移动:改名即可（Update方法中有改变局部位置到鼠标位置的方法）
    public void sanjiaoxin_move()
    {
        if (!Force_Anima.isStart_Force)
        {
            // The previous name is kept so sanjiaoxin_endmove can put it back.
            sanjiaoxin_canvas_name = gameObject.name;
            gameObject.name = "sanjiaoxin_canvas_True";
        }
    }

    public void sanjiaoxin_endmove()
    {
        // Restores only while this object still holds the drag name, so a call without an earlier
        // sanjiaoxin_move leaves the name alone.
        if (gameObject.name == "sanjiaoxin_canvas_True")
        {
            gameObject.name = sanjiaoxin_canvas_name;
        }
    }


    /// <summary>
    /// When true, Update turns this object about its forward axis by 3 times the vertical
    /// mouse-axis input while the first touch is moving.
    /// </summary>
    bool isrotate = false;

    //选中旋转
    public void sanjiaoxin_rotate()
    {
        // Reads the rotate toggle, the third child under the first child.
        isrotate = transform.GetChild(0).transform.GetChild(2).GetComponent<Toggle>().isOn;
    }

    bool isbianji = false;

    //选中编辑
    public void sanjiaoxin_bianji()
    {
        if (!Force_Anima.isStart_Force)
        {
            // The edit toggle, the second child, shows or hides the third and fourth children
            // together, and the third is the rotate toggle.
            isbianji = transform.GetChild(0).transform.GetChild(1).GetComponent<Toggle>().isOn;
            transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(isbianji);
            transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(isbianji);
        }
    }

    //销毁物体
    public void destorythis()
    {
        // Destroy takes effect at the end of the frame, so the lines below still run.
        Destroy(gameObject);

        // Gives back the 5 points taken in sanjiaoxin_fangfa.
        UIScreen.shengyufenshu += 5;

        #region 距离归零

        // Every triangle/quadrilateral and triangle/square distance pair in tool is reset,
        // whichever pair this object was part of; any comparison of these against a finite limit
        // is false until they are written again.
        tool.distance_sanjiao1_sibian1 = float.PositiveInfinity;
        tool.distance_sanjiao2_sibian2 = float.PositiveInfinity;
        tool.distance_sanjiao3_sibian3 = float.PositiveInfinity;
        tool.distance_sanjiao4_sibian4 = float.PositiveInfinity;

        tool.distance_sibian1_sanjiao1 = float.PositiveInfinity;
        tool.distance_sibian2_sanjiao2 = float.PositiveInfinity;
        tool.distance_sibian3_sanjiao3 = float.PositiveInfinity;
        tool.distance_sibian4_sanjiao4 = float.PositiveInfinity;

        tool.distance_zhengfang1_sanjiao1 = float.PositiveInfinity;
        tool.distance_zhengfang2_sanjiao2 = float.PositiveInfinity;
        tool.distance_zhengfang3_sanjiao3 = float.PositiveInfinity;
        tool.distance_zhengfang4_sanjiao4 = float.PositiveInfinity;
        tool.distance_zhengfang5_sanjiao5 = float.PositiveInfinity;
        tool.distance_zhengfang6_sanjiao6 = float.PositiveInfinity;
        tool.distance_zhengfang7_sanjiao7 = float.PositiveInfinity;
        tool.distance_zhengfang8_sanjiao8 = float.PositiveInfinity;

        tool.distance_sanjiao1_zhengfang1 = float.PositiveInfinity;
        tool.distance_sanjiao2_zhengfang2 = float.PositiveInfinity;
        tool.distance_sanjiao3_zhengfang3 = float.PositiveInfinity;
        tool.distance_sanjiao4_zhengfang4 = float.PositiveInfinity;
        tool.distance_sanjiao5_zhengfang5 = float.PositiveInfinity;
        tool.distance_sanjiao6_zhengfang6 = float.PositiveInfinity;
        tool.distance_sanjiao7_zhengfang7 = float.PositiveInfinity;
        tool.distance_sanjiao8_zhengfang8 = float.PositiveInfinity;

        #endregion
    }
}
