/*
 * Sets up three lane positions and turns the stadium floor and banner slightly every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class StadiumManager : MonoBehaviour
{
    public LaneList listLane = new LaneList();
    public float laneSpace = 0f;
    public int minLane = 0;
    public int maxLane = 0;

    private GameObject floor;
    private GameObject banner;
    private List<GameObject> listRunGO = new List<GameObject>();

    public void Init()
    {
        listLane.AddLane(-3.592294f);//left
        listLane.AddLane(0);//center
        listLane.AddLane(3.592294f);//right

        minLane = 0;
        // maxLane holds the lane count rather than the last index.
        maxLane = listLane.Count;
        // Objects are found by name here; Update turns every entry in listRunGO.
        floor = GameObject.Find("EVR_Stadium_Floor");
        banner = GameObject.Find("EVR_Stadium_Baner");
        listRunGO.Add(banner);
        listRunGO.Add(floor);


    }

    public void Start()
    {

    }

    public void Update()
    {
        foreach (var go in listRunGO)
        {
            // Turns -0.03 degrees about x each frame, so the rate depends on frame rate.
            go.transform.Rotate(-0.03f,0,0);           
        }
    }
}
