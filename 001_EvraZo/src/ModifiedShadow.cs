/*
 * Reads a graphic's triangle list into a pooled list, lets subclasses edit it in ModifyVertices,
 * then rebuilds the mesh from it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ModifiedShadow : Shadow
{
	public override void ModifyMesh(VertexHelper vh)
	{
		// An inactive effect leaves the mesh exactly as the graphic built it.
		if (!this.IsActive())
		{
			return;
		}
		List<UIVertex> list = ListPool<UIVertex>.Get();
		vh.GetUIVertexStream(list);
		this.ModifyVertices(list);
		vh.Clear();
		vh.AddUIVertexTriangleStream(list);
		ListPool<UIVertex>.Release(list);
	}

	/// <summary>
	/// The base does nothing, so the mesh is rebuilt unchanged.
	/// </summary>
	public virtual void ModifyVertices(List<UIVertex> verts)
	{
	}
}
