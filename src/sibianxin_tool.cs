/*
 * Quadrilateral counterpart of the triangle tool: sibianxin_fangfa spends 5 points to spawn a
 * canvas named "sibianxin_canvas_True", which every enabled instance's Update moves to the pointer
 * until sibianxin_fangfaend renames it with a counter. sibianxin_move and sibianxin_endmove reuse
 * the same name swap to drag an existing shape, and two toggles control editing and touch
 * rotation. destorythis refunds the 5 points and clears the triangle/quadrilateral distance pairs
 * kept in tool.
 */
using UnityEngine;
using UnityEngine.UI;
public class sibianxin_tool : MonoBehaviour
{
    public GameObject sibianxin_canvas;

    //指定生成位置的物体
    public GameObject Instantiate_position;

    int number = 0; //克隆物数量
    /// <summary>
    /// Only read, so the name built from it is always "sibianxin_canvas_True".
    /// </summary>
    private static bool isopen = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        #region 物体的右键跟随效果

        if (GameObject.Find("sibianxin_canvas_True") != null)
        {
            if (GameObject.Find("sibianxin_canvas_True").name == "sibianxin_canvas_" + isopen)
            {
                // z is fixed at 0 so the shape stays on the z = 0 plane.
                Vector3 P = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x,
                    Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
                GameObject.Find("sibianxin_canvas_True").transform.position = P;
            }
        }

        #endregion

        //更改旋转角度
        if (GameObject.FindGameObjectsWithTag("sibianxin") != null)
            if (isrotate)
                if (Input.touchCount != 0)
                    if (Input.GetTouch(0).phase == TouchPhase.Moved)
                        transform.Rotate(transform.forward, Input.GetAxis("Mouse Y") * 3);
    }
    
    //canvas生成的函数
    public void sibianxin_fangfa()
    {
        // Needs a score above zero and no running force animation; with 2 points left the spawn
        // still happens and the score becomes -3.
        if (UIScreen.shengyufenshu > 0 && !Force_Anima.isStart_Force)
        {
            UIScreen.shengyufenshu -= 5;
            // Placed at the marker's position and rotation.
            var Instantiate_obj = Instantiate(sibianxin_canvas, Instantiate_position.transform.position,
                Instantiate_position.transform.rotation);
            Instantiate_obj.name = "sibianxin_canvas_" + isopen;
        }
    }

    public void sibianxin_fangfaend()
    {
        //更新编号
        if (number >= 0)
        {
            // The first call turns the following object into "sibianxin_canvas1", the second into
            // "sibianxin_canvas2"; the count is kept per instance of this script.
            number++;
            //重名无妨
            if (GameObject.Find("sibianxin_canvas_True") != null)
            {
                GameObject.Find("sibianxin_canvas_True").name = "sibianxin_canvas" + number;
            }
        }
    }

    //移动本物体
    string sibianxin_canvas_name;

    //物体跟随鼠标移动:改名即可（Update方法中有改变局部位置到鼠标位置的方法）
    public void sibianxin_move()
    {
        if (!Force_Anima.isStart_Force)
        {
            // Kept so sibianxin_endmove can put it back.
            sibianxin_canvas_name = gameObject.name;
            gameObject.name = "sibianxin_canvas_True";
        }
    }

    public void sibianxin_endmove()
    {
        // Only undoes the name while the drag name is still set.
        if (gameObject.name == "sibianxin_canvas_True")
        {
            gameObject.name = sibianxin_canvas_name;
        }
    }


    bool isrotate = false;

    //选中旋转
    public void sibianxin_rotate()
    {
        isrotate = transform.GetChild(0).transform.GetChild(2).GetComponent<Toggle>().isOn;
    }

    bool isbianji = false;

    //选中编辑
    public void sibianxin_bianji()
    {
        if (!Force_Anima.isStart_Force)
        {
            // The edit toggle shows or hides the third and fourth children, so the rotate toggle
            // read by sibianxin_rotate can only be reached while editing.
            isbianji = transform.GetChild(0).transform.GetChild(1).GetComponent<Toggle>().isOn;
            transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(isbianji);
            transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(isbianji);
        }
    }

    //销毁物体
    public void destorythis()
    {
        // Destroy is deferred, so the refund and resets below still run.
        Destroy(gameObject);
        UIScreen.shengyufenshu += 5;
        // Only the eight triangle/quadrilateral pairs are cleared; the square pairs stay as they
        // are.
        tool.distance_sibian1_sanjiao1 = float.PositiveInfinity;
        tool.distance_sibian2_sanjiao2 = float.PositiveInfinity;
        tool.distance_sibian3_sanjiao3 = float.PositiveInfinity;
        tool.distance_sibian4_sanjiao4 = float.PositiveInfinity;
        tool.distance_sanjiao1_sibian1 = float.PositiveInfinity;
        tool.distance_sanjiao2_sibian2 = float.PositiveInfinity;
        tool.distance_sanjiao3_sibian3 = float.PositiveInfinity;
        tool.distance_sanjiao4_sibian4 = float.PositiveInfinity;
    }
}
