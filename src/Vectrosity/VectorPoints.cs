/*
 * VectorLine subclass with four constructors, for 2D or 3D points in arrays or lists. Each one
 * forwards the given name, material and width to the base, with true as the first argument.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Vectrosity
{
	public class VectorPoints : VectorLine
	{
		public VectorPoints (string name, Vector2[] points, Material material, float width) : base (true, name, points, material, width) {}
		public VectorPoints (string name, List<Vector2> points, Material material, float width) : base (true, name, points, material, width) {}
		public VectorPoints (string name, Vector3[] points, Material material, float width) : base (true, name, points, material, width) {}
		public VectorPoints (string name, List<Vector3> points, Material material, float width) : base (true, name, points, material, width) {}
	}
}
