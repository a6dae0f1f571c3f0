/*
 * Builds and caches meshes holding one degenerate triangle per cell of a totalWidth by totalHeight
 * grid, split into chunks of at most 21666 triangles. GetMeshes reuses the cached array while
 * every mesh still exists and the cell count is unchanged; otherwise Cleanup destroys the old
 * meshes and GetMesh builds each chunk. The cache lives in static fields, so all callers share it.
 */
using UnityEngine;

[System.Serializable]
public class Triangles: MonoBehaviour {

	[System.NonSerialized]
	public static Mesh[] meshes = null;

	[System.NonSerialized]
	public static int currentTris = 0;
	
	/// <summary>
	/// Returns false when any slot is null, for example after Cleanup or after a mesh was destroyed
	/// elsewhere.
	/// </summary>
	public static bool HasMeshes ()
	{
		if (meshes == null) return false;
		
		foreach (Mesh mesh in meshes)
		{
			if (null == mesh) return false;
		}
		
		return true;
	}

	public static void Cleanup () 
	{
		if (null == meshes) return;
		
		for (int i = 0; i < meshes.Length; i++)
		{
			if (null != meshes[i])
			{
				// Sets each slot to null after destroying it, so HasMeshes stops returning true
				// for a released array.
				DestroyImmediate(meshes[i]);
				meshes[i] = null;
			}
		}
		
		meshes = null;
	}
	
	public static Mesh[] GetMeshes (int totalWidth, int totalHeight)
	{	
		// if we have the right meshes there's nothing to do
		if (HasMeshes() && currentTris == totalWidth * totalHeight) return meshes;
			
		// sorry, need to create meshes		
		int maxCountPerMesh = 21666;
		Cleanup();
		currentTris = totalWidth * totalHeight;		
		// Example: a 200 by 200 grid gives 40000 triangles and 2 meshes, the second holding 40000
		// - 21666 = 18334.
		int meshCount = Mathf.CeilToInt( (1.0f * currentTris) / (1.0f * maxCountPerMesh));
		meshes = new Mesh[meshCount];
			
		for (int i = 0, c = 0; i < currentTris; i += maxCountPerMesh, c++)
		{
			// Each chunk takes a full 21666 triangles except the last, which gets the remainder.
			int limit = Mathf.FloorToInt(Mathf.Clamp(currentTris - i, 0, maxCountPerMesh));
			
			meshes[c] = GetMesh(limit, i, totalWidth, totalHeight) ;
		}

		return meshes;
	}
	
	/// <summary>
	/// Puts all three vertices of a triangle at the same grid position; uv gives its corners, and
	/// uv2 carries the cell coordinate.
	/// </summary>
	public static Mesh GetMesh (int triCount, int triOffset, int totalWidth, int totalHeight) {
		Mesh mesh = new Mesh();	
		mesh.hideFlags = HideFlags.DontSave;
		
		Vector3[] vertices = new Vector3[triCount * 3];
		Vector2[] uvs      = new Vector2[triCount * 3];
		Vector2[] uv2s     = new Vector2[triCount * 3];
		int[] triangles    = new int[triCount * 3];
		
		const float szd = 0.03f * 0.25f;
		for (int i = 0; i < triCount; i++) {
			int i3 = i * 3;
			int id = triOffset + i;
			// Integer division picks the row; for example, with totalWidth 200, id 250 gives xh
			// 0.25 and row 1.
			float xh = Mathf.Floor(id % totalWidth) / totalWidth;
			float yh = Mathf.Floor(id / totalWidth) / totalHeight;
			
			// Multiplying by 2 and subtracting 1 maps grid fractions 0 to 1 onto -1 to 1.
			Vector3 pos = new Vector3((xh)*2-1, (yh)*2-1, 1.0f);
			vertices[i3 + 0] = pos;
			vertices[i3 + 1] = pos;
			vertices[i3 + 2] = pos;

			uvs[i3 + 0] = new Vector2(0.0f, 0.0f);
			uvs[i3 + 1] = new Vector2(1, 0.0f);
			uvs[i3 + 2] = new Vector2(0.0f, 1);

			uv2s[i3 + 0] = new Vector2(xh, yh);
			uv2s[i3 + 1] = new Vector2(xh, yh);
			uv2s[i3 + 2] = new Vector2(xh, yh);

			triangles[i3 + 0] = i3 + 0;
			triangles[i3 + 1] = i3 + 1;
			triangles[i3 + 2] = i3 + 2;
		}

		mesh.vertices = vertices;
		mesh.triangles = triangles;
		mesh.uv = uvs;
		mesh.uv2 = uv2s;
		
		return mesh;
	}
}
