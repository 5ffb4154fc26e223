/*
 * Draws a line from this route marker to the next one with its LineRenderer, one unit below both,
 * and holds flags for whether the marker is a station and whether it is completed. Start collapses
 * the line to a point when there is no next marker or that marker is inactive. OnDrawGizmos keeps
 * the line updated in the editor.
 */
using UnityEngine;

public class MarkerBihaviour : MonoBehaviour {
    public Transform tNext;

    LineRenderer line;

    public bool flagStation;
    public bool flagComplite;

    // Use this for initialization
    void Start () {
        line = GetComponent<LineRenderer>();

        if (tNext != null)
        {
            line.SetPosition(0, transform.position + Vector3.down);
            line.SetPosition(1, tNext.position + Vector3.down);
        }
        else
            line.SetPosition(1, transform.position + Vector3.down);

        if (tNext == null || !tNext.gameObject.activeSelf)
        {
            line.SetPosition(0, transform.position + Vector3.down);
            line.SetPosition(1, transform.position + Vector3.down);
        }
    }
	
	// Update is called once per frame
	void Update () {

    }

    private void OnDrawGizmos()
    {
        // The first gizmo pass only caches the renderer; drawing starts on the next pass.
        if (line == null)
        {
            line = GetComponent<LineRenderer>();
        }
        else//-------отрисовка стрелки
        {
            if (tNext != null)
            {
                line.SetPosition(0, transform.position + Vector3.down);
                line.SetPosition(1, tNext.position + Vector3.down);
            }
        }
    }
}
