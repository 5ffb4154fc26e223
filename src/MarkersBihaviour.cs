/*
 * Guides the player along a route of markers. Each entry of markers is a parent whose children are
 * the route points in order. SetIterMark picks a route, activates and resets all its points and
 * sets state 1. Update then shows the route and aims Arrow at the current point, and in state 2 it
 * advances when the player is near a plain point or a station point is completed. After the last
 * point the route is hidden and state returns to 0.
 */
using UnityEngine;

public class MarkersBihaviour : MonoBehaviour {
    public static MarkersBihaviour instance;

    public Transform[] markers;
    public Transform tPlayer;

    float lastDist;

    /// <summary>
    /// Child index of the current point within the active route.
    /// </summary>
    int markIter;
    /// <summary>
    /// 0 is idle, 1 is a route just chosen, and 2 is following its points.
    /// </summary>
    int state;

    /// <summary>
    /// Index into markers of the active route.
    /// </summary>
    int currMarker;

    MarkerBihaviour markBih;

    // Use this for initialization
    void Start () {
        instance = this;
    }
	
	// Update is called once per frame
	void Update () {

        if (state == 1)
        {          
            markers[currMarker].gameObject.SetActive(true);
            Arrow.instance.tar = markers[currMarker].GetChild(markIter);
            markBih = markers[currMarker].transform.GetChild(markIter).GetComponent<MarkerBihaviour>();
            state = 2;
        }

        if(state == 2)
        {
            // Distance is measured on the ground plane: both y values are set to 0, so marker
            // height does not matter.
            Vector3 _tPlayer = new Vector3(tPlayer.transform.position.x, 0, tPlayer.transform.position.z);
            Vector3 _currMarker = markers[currMarker].transform.GetChild(markIter).position;
            _currMarker = new Vector3(_currMarker.x, 0, _currMarker.z);

            lastDist = (_currMarker- _tPlayer).magnitude;

            //---------не остановочная точка---------
            if (markBih.flagStation == false)
            {
                // Plain points count as reached within 30 units; a bus 25 units away passes the
                // point.
                if (lastDist < 30)
                {
                    //---------перенаправление стелочки---------
                    if (markIter < markers[currMarker].transform.childCount-1)
                        Arrow.instance.tar = markers[currMarker].GetChild(markIter + 1);
                    
                    //---------выключение Индикации---------
                    markers[currMarker].transform.GetChild(markIter).gameObject.SetActive(false);

                    //---------переключение на новую рельонную точку---------
                    markIter++;

                    // markBih is refreshed only while the index is still valid, so it is never
                    // read past the last child.
                    if (markIter < markers[currMarker].transform.childCount)
                        markBih = markers[currMarker].transform.GetChild(markIter).GetComponent<MarkerBihaviour>();

                    if (markIter >= markers[currMarker].childCount)
                    {
                        print("P1");
                        state = 0;
                        markers[currMarker].gameObject.SetActive(false);
                        markIter = 0;
                    }
                }
            }
            //---------остановочная точка---------
            else
            {
                // Station points are never passed by distance; they wait for flagComplite, which
                // this class only ever clears.
                if (markBih.flagComplite == true)
                {
                    //---------перенаправление стелочки---------
                    if (markIter < markers[currMarker].transform.childCount-1)
                        Arrow.instance.tar = markers[currMarker].GetChild(markIter + 1);
                    
                    //---------выключение Индикации---------
                    markers[currMarker].transform.GetChild(markIter).gameObject.SetActive(false);

                    //---------переключение на новую рельонную точку---------
                    markIter++;

                    if (markIter < markers[currMarker].transform.childCount)
                        markBih = markers[currMarker].transform.GetChild(markIter).GetComponent<MarkerBihaviour>();

                    // Finishing hides the route and resets markIter to 0, ready for the next
                    // route.
                    if (markIter >= markers[currMarker].childCount)
                    {
                        print("P2");
                        state = 0;
                        markers[currMarker].gameObject.SetActive(false);
                        markIter = 0;
                    }
                }
            }
        }
    }

    public void SetIterMark(int i)
    {
        print("SetIterMark(" + i + ")");
        currMarker = i;

        // On the next frame, Update shows the route and aims the arrow at its first point.
        state = 1;

        markIter = 0;

        for (int j = 0; j < markers[currMarker].childCount; j++)
        {
            GameObject tGO = markers[currMarker].GetChild(j).gameObject;
            tGO.SetActive(true);
            tGO.GetComponent<MarkerBihaviour>().flagComplite = false;
        }
    }

    /// <summary>
    /// Hides and resets the points of the active route without changing state or markIter.
    /// </summary>
    public void OffCurrMark()
    {
        for (int i = 0; i < markers[currMarker].childCount; i++)
        {
            GameObject tGO = markers[currMarker].GetChild(i).gameObject;
            tGO.SetActive(false);
            tGO.GetComponent<MarkerBihaviour>().flagComplite = false;
        }
    }
}
