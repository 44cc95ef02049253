/*
 * Lets the player place, drag, rotate, edit and remove a square. Placing spends 5 from
 * UIScreen.shengyufenshu and creates a copy named zhengfangxin_canvas_True. While any object
 * carries that name, Update moves it to the mouse, and zhengfangxin_fangfaend gives it a numbered
 * name so it stops following. Dragging uses the same name swap, saving and restoring the old name,
 * and removing refunds 5 and resets the shared distances in tool.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class zhengfangxin_tool : MonoBehaviour
{
    public GameObject zhengfangxin_canvas;
    /// <summary>
    /// Counts renames in zhengfangxin_fangfaend, so the first placed square becomes
    /// zhengfangxin_canvas1.
    /// </summary>
    int number = 0;
    public GameObject Instantiate_position;
    string zhengfangxin_canvas_name;
    bool isrotate = false;
    bool isbianji = false;
    void Start()
    {
 
    }


    void Update()
    {
        // 不旋转状态下物体位置的变换
        if (GameObject.Find("zhengfangxin_canvas_True") != null && GameObject.Find("zhengfangxin_canvas_True").name == "zhengfangxin_canvas_" + isopen)
        {
            // Mouse position in world space with z set to 0, so the dragged square stays on the 2D
            // plane.
            Vector3 bianhuawei = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
            GameObject.Find("zhengfangxin_canvas_True").transform.position = bianhuawei;
        }

        if(GameObject.FindGameObjectsWithTag("zhengfangxin") !=null && isrotate && Input.touchCount!=0)
        {
            // Only a moving first touch turns the square, by the Mouse Y axis times 3 around its
            // own forward axis, and only while the rotate toggle was on.
            if(Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                transform.Rotate(transform.forward, Input.GetAxis("Mouse Y") * 3f);

            }
        }
    }


    // 放置正方形，实例化一个正方形
    static bool isopen = true;
    public void zhengfangxin_fangfa()
    {
        // isopen is static and true, so the name built below is zhengfangxin_canvas_True, the name
        // Update looks for to follow the mouse.
        if(UIScreen.shengyufenshu >0 && !Force_Anima.isStart_Force)
        {
            UIScreen.shengyufenshu -= 5;
            GameObject zhengfangxin = Instantiate(zhengfangxin_canvas, Instantiate_position.transform.position, Instantiate_position.transform.rotation);
            zhengfangxin.name = "zhengfangxin_canvas_"+ isopen;
        }


    }

    // 放置那一刻，对新正方形改名字
    public void zhengfangxin_fangfaend()
    {
        if (number >= 0)
        {
            number++;
            // 如果存在名为 “zhengfangxin_canvas_True”的物体，则返回那个物体。
            if (GameObject.Find("zhengfangxin_canvas_True") != null)
            {
                GameObject.Find("zhengfangxin_canvas_True").name = "zhengfangxin_canvas" + number;
            }

        }
    }

    // 移动正方形之前，对正方形改名字
    public void zhengfangxin_move()
    {
        if (!Force_Anima.isStart_Force)
        {
            zhengfangxin_canvas_name = gameObject.name;
            // Taking the shared name makes Update drag this square; zhengfangxin_endmove restores
            // the saved name only if it still holds that name.
            gameObject.name = "zhengfangxin_canvas_True";
        }

    }


    // 移动正方形之后，正方形改回名字
    public void zhengfangxin_endmove()
    {
        if (gameObject.name == "zhengfangxin_canvas_True")
        {
            gameObject.name = zhengfangxin_canvas_name;
        }
    }

  // 旋转正方形，打开旋转的开关
    public void zhengfangxin_rotate()
    {
        isrotate = transform.GetChild(0).transform.GetChild(2).GetComponent<Toggle>().isOn;
    }


   // 编辑正方形
    public void zhengfang_bianji()
    {
        if (!Force_Anima.isStart_Force)
        {
            // The edit toggle, child 1, shows or hides children 2 and 3, and child 2 holds the
            // toggle that zhengfangxin_rotate reads.
            isbianji = transform.GetChild(0).transform.GetChild(1).GetComponent<Toggle>().isOn;
            transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(isbianji);
            transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(isbianji);
        }
    }

    // 移除正方形，退回分数
    public void destorythis()
    {
        Destroy(gameObject);
        UIScreen.shengyufenshu += 5;
        // Each paired distance in tool goes back to infinity when a square is removed; Destroy
        // takes effect at the end of the frame, so these lines still run.
        tool.distance_sanjiao1_zhengfang1 = float.PositiveInfinity;
        tool.distance_sanjiao2_zhengfang2 = float.PositiveInfinity;
        tool.distance_sanjiao3_zhengfang3 = float.PositiveInfinity;
        tool.distance_sanjiao4_zhengfang4 = float.PositiveInfinity;
        tool.distance_sanjiao5_zhengfang5 = float.PositiveInfinity;
        tool.distance_sanjiao6_zhengfang6 = float.PositiveInfinity;
        tool.distance_sanjiao7_zhengfang7 = float.PositiveInfinity;
        tool.distance_sanjiao8_zhengfang8 = float.PositiveInfinity;

        tool.distance_zhengfang1_sanjiao1 = float.PositiveInfinity;
        tool.distance_zhengfang2_sanjiao2 = float.PositiveInfinity;
        tool.distance_zhengfang3_sanjiao3 = float.PositiveInfinity;
        tool.distance_zhengfang4_sanjiao4 = float.PositiveInfinity;
        tool.distance_zhengfang5_sanjiao5 = float.PositiveInfinity;
        tool.distance_zhengfang6_sanjiao6 = float.PositiveInfinity;
        tool.distance_zhengfang7_sanjiao7 = float.PositiveInfinity;
        tool.distance_zhengfang8_sanjiao8 = float.PositiveInfinity;

    }



}
