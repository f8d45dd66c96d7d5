/*
 * Lays menu panels out in a row and pans this RectTransform so one panel sits at the origin. Start
 * places the panels and fills panpos with each panel's centring offset, so it must run before
 * move; ScrollLeft and ScrollRight step a clamped index, whose return value move uses.
 */
using UnityEngine;

public class Scrool : MonoBehaviour
{
    public GameObject[] ScrollMenus;
    public GameObject[] WideMenus;
    public Vector2[] panpos;

    public GameObject menu;

    public int numof;
    public int SelectedId;

    public Vector2 temppops;

    public int i;


    public bool left;
    public bool right;

    RectTransform MyRectTransform;

    public bool Isscrooling;

    [Range(0f, 500f)]
    public float offset;

    [Range(0f, 20f)]
    public float snapspeed;


    // Use this for initialization
    void Start()
    {
        numof = ScrollMenus.Length;

        MyRectTransform = GetComponent<RectTransform>();

        panpos = new Vector2[numof];

        for (int i = 0; i < numof; i++)
        {
            if (i == 0) continue;
            else
            {
                // Each panel after the first goes half the menu's width plus offset to the right
                // of the previous one; with width 400 and offset 50, panels step 250 apart.
                ScrollMenus[i].transform.localPosition = new Vector2(ScrollMenus[i - 1].transform.localPosition.x + ((menu.GetComponent<RectTransform>().sizeDelta).x/2) + offset, ScrollMenus[i].transform.localPosition.y);
                // Negating the position gives the pan that brings this panel to the origin;
                // panpos[0] stays zero.
                panpos[i] = -ScrollMenus[i].transform.localPosition;
            }
        }
    }


    void FixedUpdate()
    {
            if (left)
        {
        }

      if (right)
      {
        }

    }

    /// <summary>
    /// This steps the index down and returns it for move(). It stops at 0.
    /// </summary>
    public int ScrollLeft()
    {

        if (i <= 0)
                 {
                     i = 0;
                 } 
            else
                {
                    i--;
                }
                    Debug.Log("left " + i.ToString());
                       if (i > 0)
                         {
                            left = true;
                         }
        return i;
        
        
    }

    /// <summary>
    /// This steps the index up and returns it. It stops at numof - 1.
    /// </summary>
    public int ScrollRight()
    {
      
            // With numof 3, i runs 0, 1, 2 and then stays at 2.
            if (i >= numof - 1)
                {
                   i = numof - 1;
                }
            else
                {
                    i++;
                }
    Debug.Log("Right " + i.ToString());
                    if (i < numof - 1)
                        {
                            right = true;
                        }
      return i;



    }

    public void move(int k)
    {
        // k must lie between 0 and numof - 1, as the scroll methods return, or the array index
        // throws.
        MyRectTransform.anchoredPosition = panpos[k];
    }

  


}
