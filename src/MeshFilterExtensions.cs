/*
 * Finds the mesh vertex nearest a point in the mesh's local space by comparing squared distances;
 * a mesh without vertices gives Vector3.zero.
 */
using UnityEngine;

public static class MeshFilterExtensions 
{
	public static Vector3 NearestVertexToLocal(this MeshFilter meshFilter, Vector3 pos)
	{
		Mesh mesh = meshFilter.mesh;
		float dis = float.PositiveInfinity;
		Vector3 nearestVertex = Vector3.zero;
		foreach(Vector3 v in mesh.vertices)
		{
			Vector3 temp = pos - v;
			float tDis = temp.sqrMagnitude;
			if(tDis < dis)
			{
				dis = tDis;
				nearestVertex = v;
			}
		}
		return nearestVertex;			
	}
}
