/*
 * Thickens UI text by stacking several copies of its mesh. Pass i, for i from 0 to circleCount,
 * uses effectDistance multiplied by i + firstSample. Example: with effectDistance (1, -1),
 * firstSample 0 and circleCount 1, the passes use (0, 0) and (1, -1).
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class CircleOutline : ModifiedShadow
{
	public int circleCount
	{
		get
		{
			return this.m_circleCount;
		}
		set
		{
			this.m_circleCount = value;
		}
	}

	public int firstSample
	{
		get
		{
			return this.m_firstSample;
		}
		set
		{
			this.m_firstSample = value;
		}
	}

	public int sampleIncrement
	{
		get
		{
			return this.m_sampleIncrement;
		}
		set
		{
			this.m_sampleIncrement = value;
		}
	}

	public override void ModifyVertices(List<UIVertex> verts)
	{
		List<UIVertex> list = ListPool<UIVertex>.Get();
		// The +1 makes circleCount 0 still give one pass.
		int num = this.circleCount + 1;
		List<UIVertex> list2;
		for (int i = 0; i < num; i++)
		{
			float distanceX = base.effectDistance.x * (float)(i + this.firstSample);
			float distanceY = base.effectDistance.y * (float)(i + this.firstSample);
			list2 = this.CloneVerts(verts, distanceX, distanceY);
			// Vertices are copied in groups of six, the two triangles of one quad; the modulo
			// keeps every index inside the clone.
			for (int j = 0; j < list2.Count; j += 6)
			{
				list.Add(list2[j % list2.Count]);
				list.Add(list2[(j + 1) % list2.Count]);
				list.Add(list2[(j + 2) % list2.Count]);
				list.Add(list2[(j + 3) % list2.Count]);
				list.Add(list2[(j + 4) % list2.Count]);
				list.Add(list2[(j + 5) % list2.Count]);
			}
		}
		verts.Clear();
		verts.AddRange(list);
		// AddRange has already copied the vertex structs into verts, so the pooled list can be
		// returned.
		ListPool<UIVertex>.Release(list);
	}

	/// <summary>
	/// A copy of the vertices, each moved by (x, y).
	/// </summary>
	protected List<UIVertex> CloneVerts(List<UIVertex> verts, float x, float y)
	{
		List<UIVertex> list = new List<UIVertex>(verts.Count);
		foreach (UIVertex vertex in verts)
		{
			UIVertex copy = vertex;
			copy.position = new Vector3(vertex.position.x + x, vertex.position.y + y, vertex.position.z);
			list.Add(copy);
		}
		return list;
	}

	[SerializeField]
	private int m_circleCount = 1;

	[SerializeField]
	private int m_firstSample;

	[SerializeField]
	private int m_sampleIncrement = 1;
}
