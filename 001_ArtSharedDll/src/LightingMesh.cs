/*
 * Records the object's path as corner points and redraws it through the LineRenderer as a jagged
 * bolt. Update adds a corner on sharp, long enough turns and otherwise drags the last point; every
 * updateInterval seconds UpdateVertex splits each span into segmentLength steps and jitters the
 * inner points. OnEnable seeds two equal points, so the first stays as an anchor while the second
 * follows the object.
 */
using UnityEngine;
using System.Collections.Generic;  


[RequireComponent(typeof(LineRenderer))]
public class LightingMesh : MonoBehaviour
{

    LineRenderer lineRenerer;
    [Range(0.5f, 3.0f)]
    public float segmentLength = 1.0f;
    [Range(0.1f, 3.0f)]
    public float randomRadius = 1.0f;
    [Range(0.0f, 0.3f)]
    public float updateInterval = 0.02f;
    [Range(10.0f, 90.0f)]
    public float maxAngle = 30.0f;
    private float updateTime;
    private Vector3 lastPos;
    private Vector3 lastDir;
    private List<Vector3> posList = new List<Vector3>();


    void Start()
    {
        lineRenerer = GetComponent<LineRenderer>();
        if (lineRenerer != null)
            lineRenerer.useWorldSpace = true;

    }
    void OnEnable()
    {
        updateTime = 0;
        posList.Clear();
        posList.Add(transform.position);
        posList.Add(transform.position);
        lastPos = transform.position;
        lastDir = transform.forward;
    }

    void OnDisable()
    {
        if (lineRenerer != null)
            lineRenerer.SetVertexCount(0);

    }

    void Update()
    {
        Vector3 currentPos = transform.position;
        Vector3 currentDir = currentPos - lastPos;
        // A corner is kept only when the path both turns by more than maxAngle and has moved
        // beyond segmentLength; squared lengths avoid a square root, so segmentLength 1 needs more
        // than 1 unit.
        if (Vector3.Angle(lastDir, currentDir) > maxAngle && Vector3.SqrMagnitude(currentDir) > segmentLength * segmentLength)
        {
            lastPos = currentPos;
            lastDir = currentDir;

            posList.Add(currentPos);
        }
        else
        {
            // Otherwise the tip just follows the object, so the line always ends at the current
            // position.
            posList[posList.Count - 1] = currentPos;
        }

        updateTime += Time.deltaTime;
        if (updateTime > updateInterval)
        {
            updateTime = 0;
            UpdateVertex();
        }
    }

    void UpdateVertex()
    {

        List<Vector3> currentPosList = new List<Vector3>();
        currentPosList.Add(posList[0]);
        for (int i = 1; i < posList.Count; i++)
        {
            Vector3 lastV3 = posList[i - 1];
            Vector3 currentV3 = posList[i];
            Vector3 CalcV3 = lastV3;
            // MoveTowards lands exactly on the target once within one step, which ends the loop; a
            // 2.5-unit span with segmentLength 1 adds jittered points at 1 and 2, then the exact
            // end. Identical neighbours add nothing.
            while (!CalcV3.Equals(currentV3))
            {
                CalcV3 = Vector3.MoveTowards(CalcV3, currentV3, segmentLength);
                if (CalcV3.Equals(currentV3))
                    currentPosList.Add(CalcV3);
                else
                    currentPosList.Add(CalcV3 + Random.insideUnitSphere * randomRadius);
            }
        }
        lineRenerer.SetVertexCount(currentPosList.Count);
        for(int i=0;i<currentPosList.Count;i++)
        {
            lineRenerer.SetPosition(i, currentPosList[i]);
        }

    }

}
