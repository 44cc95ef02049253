/*
 * Drags, rotates and deletes a combined shape. No spawn method or point cost appears here, but
 * deleting adds 10 points. Update moves the object named sanjiaoxin_sibianxinzuhe_canvas_True to
 * the mouse. The move handler gives the shape that name, and the end handlers rename it so it
 * stops following. closetips finds this shape by its tag to hide the jump tip.
 */
using UnityEngine;
using UnityEngine.UI;

public class sanjiaoxin_sibianxinzuhe_tool : MonoBehaviour {
    private int number;
    private static bool isopen = true;
    private string sanjiaoxin_sibianxinzuhe_canvas_name;
    private bool isrotate;
    private bool isbianji;

    // Use this for initialization
    void Start () {		
	}	

    // Update is called once per frame
    void Update () {

        // The string plus the always-true static isopen gives the drag name, so the check matches
        // the same object that Find returned.
        if (GameObject.Find("sanjiaoxin_sibianxinzuhe_canvas_True") !=null && GameObject.Find("sanjiaoxin_sibianxinzuhe_canvas_True").name == "sanjiaoxin_sibianxinzuhe_canvas_" + isopen)
        {

            Vector3 mouPos = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
            GameObject.Find("sanjiaoxin_sibianxinzuhe_canvas_True").transform.position = mouPos;
        }

        if (GameObject.FindGameObjectsWithTag("sanjiaoxin_sibianxinzuhe") != null && isrotate)
        {
            if (Input.touchCount != 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    transform.Rotate(transform.forward, Input.GetAxis("Mouse Y") * 3F);
                }
            }
        }
    }

    public void sanjiaoxin_sibianxinzuhe_InstantiateEnd() {
        if (number >= 0)
        {
            number++;
            if (GameObject.Find("sanjiaoxin_sibianxinzuhe_canvas_True") != null)
            {
                GameObject.Find("sanjiaoxin_sibianxinzuhe_canvas_True").name = "sanjiaoxin_sibianxinzuhe_canvas" + number;
            }
        }
    }
    public void sanjiaoxin_sibianxinzuhe_move() {
        if (!Force_Anima.isStart_Force)
        {
            // Saving the name first lets sanjiaoxin_sibianxinzuhe_endmove restore it. After launch
            // the rename is skipped, so the shape cannot be dragged.
            sanjiaoxin_sibianxinzuhe_canvas_name = gameObject.name;
            gameObject.name = "sanjiaoxin_sibianxinzuhe_canvas_True";
        }
    }
    public void sanjiaoxin_sibianxinzuhe_endmove() {
        if (gameObject.name == "sanjiaoxin_sibianxinzuhe_canvas_True")
        {
            gameObject.name = sanjiaoxin_sibianxinzuhe_canvas_name ;
        }
    }
    public void sanjiaoxin_sibianxinzuhe_rotate() {
        isrotate = transform.GetChild(0).transform.GetChild(2).GetComponent<Toggle>().isOn;

    }

    public void sanjiaoxin_sibianxinzuhe_bianji() {
        if (!Force_Anima.isStart_Force)
        {
            // The edit toggle on child 1 shows or hides children 2 and 3 together. Child 2 holds
            // the toggle that the rotate handler reads.
            isbianji = transform.GetChild(0).transform.GetChild(1).GetComponent<Toggle>().isOn;
            transform.GetChild(0).transform.GetChild(2).gameObject.SetActive(isbianji);
            transform.GetChild(0).transform.GetChild(3).gameObject.SetActive(isbianji);
        }
    }

    public void destorythis() {
        Destroy(gameObject);
        UIScreen.shengyufenshu += 10;
    }
}
